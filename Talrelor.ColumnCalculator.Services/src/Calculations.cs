/*
 * Scales a separation method from an original column to a target column, covering injection
 * volume, flow rate, run time, pressures and the gradient program. The constructor stores both
 * inputs and loads the solvent library. It also wraps the original gradient in a GradientNavigator
 * and records MULTIPLE_ORGANICS when more than one organic line is in use. DoCalculate then fills
 * Results step by step, and the flow rate it picks drives run time, pressures and the scaled
 * gradient. The original profile's entries are changed in place: their calculated fields are
 * filled, and compensation can move their times. The navigator reads that same profile object, so
 * it sees those changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using Talrelor.ColumnCalculator.Solvents;
using Talrelor.ColumnCalculator.Services.Models;

namespace Talrelor.ColumnCalculator.Services
{
    class Calculations
    {
        SolventLibrary SolventLib;
        /// <summary>
        /// Holds the original profile object itself, so its composition lookups follow any in-place
        /// changes. Null when the profile or the solvent library is null.
        /// </summary>
        GradientNavigator originalGradientNavigator;

        internal OriginalSeparation originalInput
        {
            private get;
            set;
        }

        internal TargetSeparation targetInput
        {
            private get;
            set;
        }

        /// <summary>
        /// results is written here only when the original gradient uses more than one organic line.
        /// DoPressureCalculations later reads that Error to skip pressure calculation.
        /// </summary>
        internal Calculations(OriginalSeparation original,
                                TargetSeparation target,
                                ref Results results)
        {
            originalInput = original;
            targetInput = target;

            SolventLib = SolventFactory.GetSolventLibrary();

            if (originalInput.GradientProfile != null && SolventLib != null)
            {
                originalGradientNavigator = new GradientNavigator(originalInput.GradientProfile, SolventLib);
                if (!originalGradientNavigator.Initialize())
                    results.Error = ErrorType.MULTIPLE_ORGANICS;
            }
        }

        /// <summary>
        /// Returns false without touching results for a gradient run with fewer than two entries,
        /// since there is no segment to scale. Otherwise it fills results and returns true.
        /// </summary>
        internal Boolean DoCalculate(Boolean isGradient,
                                        ref Results results)
        {
            //Nothing to scale
            if (isGradient)
            {
                if (originalInput.GradientProfile == null ||
                    originalInput.GradientProfile.Entries == null ||
                    originalInput.GradientProfile.Entries.Count <= 1)
                {
                    return false;
                }
            }

            results.InjectionVolume = FormulaHelper.CalculateInjectionVolume(
                originalInput.InjectionVolume, originalInput.Column, targetInput.Column);

            results.ScaledFlowRate = FormulaHelper.CalculateScaledFlowRate(
                originalInput.FlowRate, targetInput.Column, originalInput.Column);

            // IsFlowCalculated selects the geometrically scaled flow. Otherwise the user's target
            // flow is used, and run time, target pressure and gradient times all follow it.
            Double targetFlowRate = (targetInput.IsFlowCalculated)
                                        ? results.ScaledFlowRate
                                        : targetInput.FlowRate;

            // Example: with equal column length and particle size, void volume and scaled flow
            // both grow with the square of the inner diameter. Their ratio stays the same, so run
            // time comes out unchanged.
            results.RunTime = FormulaHelper.Calculate_ScaledRunTime(
                targetFlowRate, originalInput.FlowRate,
                targetInput.Column, originalInput.Column, originalInput.RunTime);

            DoPressureCalculations(isGradient, results, targetFlowRate);

            // Fills column volumes, dwell volumes and slopes for each original entry from its
            // times. It must run before extraction and before compensation, because compensation
            // reads SegmentDeliveredSlope.
            DoCalculateOriginalGradient();

            // Captured before compensation, so these values describe the gradient as entered, not
            // as shifted.
            results.CalculatedSegmentsForOriginal = ExtractCalculatedSegmentsFromOriginalGradient();

            if (originalInput.GradientProfile.Entries.Any(ge => ge.DoCompensate))
            {
                DoCompensateOriginalGradient();
                // The target is scaled from the segments' column volumes, so they follow the
                // compensated times.
                DoCalculateOriginalGradient();
            }

            //Scale gradient program
            var targetGp =
                ScaleGradientProfile(originalInput.GradientProfile, targetFlowRate, isGradient);

            // Null only when the original profile has null or no entries; results.GradientProfile
            // then keeps its earlier value.
            if (targetGp != null)
                results.GradientProfile = targetGp;

            return true;
        }

        /// <summary>
        /// Column pressure uses the highest viscosity over the gradient at the method temperature,
        /// and system pressure uses the highest at room temperature. The target reuses both
        /// original viscosities.
        /// </summary>
        private void DoPressureCalculations(Boolean isGradient,
                                        Results results,
                                        Double targetFlowRate)
        {
            //If there are multiple organics, return NaN values.
            if (results.Error == ErrorType.MULTIPLE_ORGANICS)
            {
                results.OriginalColumnPressure = Double.NaN;
                results.TargetColumnPressure = Double.NaN;

                return;
            }


            //Do pressure calculations
            var originalMaxViscosity =
                            originalGradientNavigator.FindMaxViscosity(originalInput.Temperature, isGradient);

            var systemMaxViscosity =
                            originalGradientNavigator.FindMaxViscosity(Constants.ROOM_TEMPERATURE, isGradient);

            //ORIGINAL:
            results.OriginalColumnPressure =
                FormulaHelper.CalculateColumnPressure(originalInput.FlowRate, originalMaxViscosity,
                                                        originalInput.Column);

            results.OriginalSystemPressure =
                FormulaHelper.CalculateSystemPressure(originalInput.FlowRate, systemMaxViscosity,
                                                            results.OriginalColumnPressure,
                                                            originalInput.SystemOnlyPressure);

            //TARGET:
            results.TargetColumnPressure =
                FormulaHelper.CalculateColumnPressure(targetFlowRate, originalMaxViscosity,
                                                        targetInput.Column);
            results.TargetSystemPressure =
                FormulaHelper.CalculateSystemPressure(targetFlowRate, systemMaxViscosity,
                                                            results.TargetColumnPressure,
                                                            targetInput.SystemOnlyPressure);
        }

        /// <summary>
        /// Copies only the four calculated fields into new objects, so later changes to the entries
        /// do not reach results.
        /// </summary>
        private List<CalculatedSegment> ExtractCalculatedSegmentsFromOriginalGradient()
        {
            var listReturn = new List<CalculatedSegment>();
            foreach (var entry in originalInput.GradientProfile.Entries)
            {
                var clone = new CalculatedSegment();

                clone.ColumnVolumes = entry.ColumnVolumes;
                clone.SegmentDwellVolume = entry.SegmentDwellVolume;
                clone.SegmentSlope = entry.SegmentSlope;
                clone.SegmentDeliveredSlope = entry.SegmentDeliveredSlope;

                listReturn.Add(clone);
            }
            return listReturn;
        }

        /// <summary>
        /// For each flagged entry after the first, finds the programmed slope that would deliver
        /// this entry's current delivered slope under the target coefficient. It then resizes that
        /// segment so the same organic change is reached at that slope. Later entries move to keep
        /// their original durations.
        /// </summary>
        private void DoCompensateOriginalGradient()
        {
            var origGp = originalInput.GradientProfile;
            if (origGp == null || origGp.Entries == null || origGp.Entries.Count <= 1)
                return;

            //Copy the original list's times to a separate list, because we will modify the original list.
            var origTimes = new List<GradientEntry>();
            foreach (var ge in origGp.Entries)
                origTimes.Add(new GradientEntry(ge));


            for (int i = 1; i < origGp.Entries.Count(); i++)
            {
                var ge = origGp.Entries[i];
                if (ge.DoCompensate)
                {
                    var programmedSlope = origGp.Entries[i].SegmentSlope;   //For now, needed value is always the segment slope.

                    double firstRoot, secondRoot;
                    // Solves k·x² + x − delivered = 0, the inverse of
                    // Calculate_DeliveredGradientSlope with the target coefficient. A negative
                    // discriminant gives NaN roots, which fail every check below and leave the
                    // time unchanged.
                    FormulaHelper.SolveQuadratic(Constants.TargetMethodSlopeCoefficient, 1.0, -ge.SegmentDeliveredSlope, out firstRoot, out secondRoot);
                    var solvedRoot = firstRoot;
                    // A root is accepted only between the delivered and the programmed slope. When
                    // the first root falls outside that range, the second is tried.
                    if (solvedRoot < ge.SegmentDeliveredSlope || solvedRoot > programmedSlope)
                        solvedRoot = secondRoot;

                    // A flat segment (root 0) has no slope to compensate and keeps its time.
                    if (solvedRoot >= ge.SegmentDeliveredSlope && solvedRoot <= programmedSlope && solvedRoot != 0.0)
                    {
                        var deltaOrganic = originalGradientNavigator.GetDeltaOrganic(i);
                        // Example: a 30-point organic rise at a root of 10 per unit time gives a
                        // segment duration of 3.
                        var newSegmentTime = deltaOrganic / solvedRoot;
                        ge.Time = origGp.Entries[i - 1].Time + newSegmentTime;
                        // Example: times 0, 2, 10, 12 with entry 1 reset to 3 become 0, 3, 11, 13.
                        // Durations come from origTimes because the live list is already shifted.
                        for (int j = i + 1; j < origGp.Entries.Count(); j++)
                        {
                            var origSegmentTime = origTimes[j].Time - origTimes[j - 1].Time;
                            origGp.Entries[j].Time = origGp.Entries[j - 1].Time + origSegmentTime;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// The first entry's duration is its own time from zero, with no organic change. Each later
        /// entry uses the gap to its predecessor and the composition change reported by the
        /// navigator.
        /// </summary>
        private void DoCalculateOriginalGradient()
        {
            var gp = originalInput.GradientProfile;
            if (gp == null || gp.Entries == null || gp.Entries.Count <= 0)
                return;

            GradientEntry entry = null;

            foreach (var ge in gp.Entries)
            {
                var segmentDuration = ge.Time;
                var deltaOrganic = 0.0;
                if (entry != null)
                {
                    segmentDuration = ge.Time - entry.Time;
                    // IndexOf matches by reference, because GradientEntry does not override
                    // Equals. This gives the same index the navigator reads.
                    deltaOrganic = originalGradientNavigator.GetDeltaOrganic(gp.Entries.IndexOf(ge));
                }

                ge.CalculateSegment(originalInput.Column.VoidVolume, originalInput.DwellVolume, deltaOrganic, segmentDuration, Constants.OriginalMethodSlopeCoefficient);
                entry = ge;
            }
        }

        /// <summary>
        /// Builds a new profile in which each segment keeps the original's column volumes: duration
        /// = ColumnVolumes × target void volume / target flow. Example: 5 column volumes, void 0.1
        /// and flow 0.2 give 2.5, and CalculateSegment then recomputes 0.2 × 2.5 / 0.1 = 5. Times
        /// accumulate from segment to segment. Compositions are copied; DoCompensate is not.
        /// </summary>
        private GradientParameters ScaleGradientProfile(GradientParameters origGradient,
                                                        Double targetFlowRate,
                                                        Boolean isGradient)
        {
            if (origGradient == null || origGradient.Entries == null || origGradient.Entries.Count <= 0)
                return null;

            var gp = new GradientParameters();
            gp.Entries = new List<GradientEntry>();

            if (isGradient)
            {
                //gradientHoldTime:
                //zero:  If gradient, run time changes but there's no hold at start, so set to zero.
                //others:  When there IS a hold, increase run time by hold time.
                gp.PreInjectorDelay = GetPreInjectorDelay();
                var gradientHoldTime = originalGradientNavigator.GetGradientHoldTime();

                gp.SuggestedHold = (gradientHoldTime == 0.0) ? GetSuggestedHold() : 0;
            }

            GradientEntry prevGradEntry = null;
            for (Int32 i = 0; i < origGradient.Entries.Count; i++)
            {
                var newGradEntry = new GradientEntry();

                var segmentDuration = origGradient.Entries[i].ColumnVolumes * targetInput.Column.VoidVolume
                                        / targetFlowRate;
                //Set the time:
                //  1)  Time the very first step describes time from start to time stamp.
                //      The following steps describe time from PREVIOUS time stamp to time stamp.
                //  2)  Gradient time includes dwell delay.
                newGradEntry.Time = (prevGradEntry == null) ? segmentDuration : (segmentDuration + prevGradEntry.Time);
                // Must be set before CalculateSegment, which reads FlowRate.
                newGradEntry.FlowRate = targetFlowRate;
                newGradEntry.CompositionA = origGradient.Entries[i].CompositionA;
                newGradEntry.CompositionB = origGradient.Entries[i].CompositionB;
                newGradEntry.CompositionC = origGradient.Entries[i].CompositionC;
                newGradEntry.CompositionD = origGradient.Entries[i].CompositionD;

                // Index i reads the original profile through the navigator; the compositions here
                // are copies of it, so the change matches.
                var deltaOrganic = 0.0;
                if (prevGradEntry != null)
                    deltaOrganic = originalGradientNavigator.GetDeltaOrganic(i);

                newGradEntry.CalculateSegment(targetInput.Column.VoidVolume, targetInput.DwellVolume, deltaOrganic, segmentDuration, Constants.TargetMethodSlopeCoefficient);
                prevGradEntry = newGradEntry;

                gp.Entries.Add(newGradEntry);
            }

            return gp;
        }

        /// <summary>
        /// A positive dwell offset above 0.01 becomes a pre-injector delay, and anything smaller
        /// gives 0. Example: original dwell 1.0, original void 2.0 and target void 0.5 scale the
        /// dwell to 0.25, so a target dwell of 0.4 gives a delay of 0.15.
        /// </summary>
        private Double GetPreInjectorDelay()
        {
            var deltaDwellVolumes = GetDwellVolumeOffset();

            if (deltaDwellVolumes > 0.01)
                return deltaDwellVolumes;

            return 0.0;
        }

        /// <summary>
        /// Scales the original dwell by the ratio of void volumes and subtracts it from the target
        /// dwell. A positive result means the target system has more dwell than the scaled
        /// original.
        /// </summary>
        private Double GetDwellVolumeOffset()
        {
            var origInScaleDwellVolume = originalInput.DwellVolume * targetInput.Column.VoidVolume / originalInput.Column.VoidVolume;
            return targetInput.DwellVolume - origInScaleDwellVolume;
        }

        //If the delta dwell is negative, we need a hold.
        private Double GetSuggestedHold()
        {
            // Example: target dwell 0.1 against a scaled 0.25 gives an offset of −0.15 and a hold
            // of 0.15. Offsets within ±0.01 produce neither a delay nor a hold.
            var deltaDwellVolumes = GetDwellVolumeOffset();
            if (deltaDwellVolumes < -0.01)
                return -deltaDwellVolumes;

            return 0.0;
        }
    }
}
