/*
 * Calls the calculator service over WCF, with a basic HTTP binding on localhost at
 * ServiceHostFixture.PORT, and checks the Results it returns for a scaled gradient, a compensated
 * row, two organic lines in use and a one-row gradient. Each test builds its request from
 * TransferExample's service original and target, or from edits of them, and sends it through
 * Calculate, which opens a fresh channel factory for every call. The Collection attribute places
 * these tests in the same xUnit collection as the view model tests, so xUnit never runs them in
 * parallel against the one shared host.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Talrelor.ColumnCalculator.Services;
using Talrelor.ColumnCalculator.Services.Models;
using Xunit;

namespace ColumnCalculator.Tests
{
    /// <summary>
    /// The calculator service over WCF, on the host that mono-service starts.
    /// </summary>
    [Collection("Calculator service")]
    public class CalculatorServiceTests
    {
        /// <summary>
        /// Sends one Calculate request and returns the service's Results. The factory is aborted in
        /// finally whether the call returns or throws, so no factory or channel outlives the call
        /// into the next test.
        /// </summary>
        private static Results Calculate(bool isGradient, OriginalSeparation original, TargetSeparation target)
        {
            ChannelFactory<ICalculatorService> factory = new ChannelFactory<ICalculatorService>(new BasicHttpBinding(),
                "http://localhost:" + ServiceHostFixture.PORT + "/CalculatorServices/CalculatorService");
            try
            {
                return factory.CreateChannel().Calculate(isGradient, original, target);
            }
            finally
            {
                factory.Abort();
            }
        }

        /// <summary>
        /// The unedited example must succeed and match TransferExample's expected injection volume,
        /// flow, run time and pre-injector delay to nine decimal places.
        /// </summary>
        [Fact]
        public void GradientIsScaledOntoTheTargetColumn()
        {
            Results results = Calculate(true, TransferExample.ServiceOriginal(), TransferExample.ServiceTarget());

            Assert.Equal(ErrorType.NONE, results.Error);
            Assert.Equal(TransferExample.InjectionVolume, results.InjectionVolume, 9);
            Assert.Equal(TransferExample.ScaledFlowRate, results.ScaledFlowRate, 9);
            Assert.Equal(TransferExample.RunTime, results.RunTime, 9);
            Assert.Equal(TransferExample.PreInjectorDelay, results.GradientProfile.PreInjectorDelay, 9);
            // SuggestedHold must be exactly zero for the example's target, so no hold row is
            // proposed.
            Assert.Equal(0.0, results.GradientProfile.SuggestedHold);

            List<GradientEntry> entries = results.GradientProfile.Entries;
            // The target profile keeps the two rows: time 0, then the end of the ramp at the
            // scaled segment time, where the composition reaches 5 % A and 95 % B at the scaled
            // flow.
            Assert.Equal(2, entries.Count);
            Assert.Equal(0.0, entries[0].Time);
            Assert.Equal(TransferExample.TargetSegmentTime, entries[1].Time, 9);
            Assert.Equal(TransferExample.ScaledFlowRate, entries[1].FlowRate, 9);
            Assert.Equal(5.0, entries[1].CompositionA);
            Assert.Equal(95.0, entries[1].CompositionB);
            // The original's second segment is also reported back in column volumes, through
            // CalculatedSegmentsForOriginal.
            Assert.Equal(TransferExample.SegmentColumnVolumes, results.CalculatedSegmentsForOriginal[1].ColumnVolumes, 9);
            // 90 % over the segment's time.
            Assert.Equal(90.0 / TransferExample.TargetSegmentTime, entries[1].SegmentSlope, 6);

            // Viscosities from the solvent data make finite, positive pressures, higher on the smaller particles.
            Assert.True(results.OriginalColumnPressure > 0 && !double.IsInfinity(results.OriginalColumnPressure));
            Assert.True(results.TargetColumnPressure > results.OriginalColumnPressure && !double.IsInfinity(results.TargetColumnPressure));
            // For this request the target system pressure must come out equal to the target column
            // pressure.
            Assert.Equal(results.TargetColumnPressure, results.TargetSystemPressure);
        }

        [Fact]
        public void CompensatedSlopedRowMovesTheTargetTimesAndAFlatRowKeepsThem()
        {
            // Builds a three-row original, a ramp from 5 % to 95 % B over 10 min (9 %/min) and
            // then a flat hold to 12 min, and marks only the given row with DoCompensate.
            Func<int, Results> calculateCompensating = row =>
            {
                OriginalSeparation original = TransferExample.ServiceOriginal();
                original.GradientProfile.Entries = new List<GradientEntry>
                {
                    new GradientEntry { Time = 0, FlowRate = 0.5, CompositionA = 95, CompositionB = 5 },
                    new GradientEntry { Time = 10, FlowRate = 0.5, CompositionA = 5, CompositionB = 95 },
                    new GradientEntry { Time = 12, FlowRate = 0.5, CompositionA = 5, CompositionB = 95 }
                };
                original.GradientProfile.Entries[row].DoCompensate = true;
                // The target keeps the original's column and sets only a 0.02 mL dwell volume, so
                // the flat case still reads 10 and 12 min.
                TargetSeparation target = new TargetSeparation { Column = original.Column, DwellVolume = 0.02 };
                return Calculate(true, original, target);
            };

            // 9 %/min delivers 9 - 0.00118 × 9² on the original; the target programs the slope that
            // delivers as much: 90 % over 10.077 min.
            List<GradientEntry> sloped = calculateCompensating(1).GradientProfile.Entries;
            // The 0.077 min the sloped row gains is carried on to the hold row, which moves from
            // 12 to 12.077 min.
            Assert.Equal(10.077, sloped[1].Time, 3);
            Assert.Equal(12.077, sloped[2].Time, 3);

            // A flat row marked for compensation leaves both times exactly as programmed.
            List<GradientEntry> flat = calculateCompensating(2).GradientProfile.Entries;
            Assert.Equal(10.0, flat[1].Time, 9);
            Assert.Equal(12.0, flat[2].Time, 9);
        }

        [Fact]
        public void TwoOrganicLinesInUseGiveAnError()
        {
            OriginalSeparation original = TransferExample.ServiceOriginal();
            // Line C gets methanol, and row 1 splits its organic share as 45 % B and 50 % C, so
            // two organic lines are in use at once.
            original.GradientProfile.SolventLine_C = "Methanol";
            original.GradientProfile.Entries[1].CompositionB = 45;
            original.GradientProfile.Entries[1].CompositionC = 50;

            Results results = Calculate(true, original, TransferExample.ServiceTarget());

            // The service answers with MULTIPLE_ORGANICS and leaves both column pressures NaN
            // instead of computing them.
            Assert.Equal(ErrorType.MULTIPLE_ORGANICS, results.Error);
            Assert.True(double.IsNaN(results.OriginalColumnPressure));
            Assert.True(double.IsNaN(results.TargetColumnPressure));
        }

        [Fact]
        public void GradientOfOneRowLeavesTheResultsUntouched()
        {
            OriginalSeparation original = TransferExample.ServiceOriginal();
            // Removing the second row leaves only the starting row, so there is no segment to
            // scale.
            original.GradientProfile.Entries.RemoveAt(1);

            Results results = Calculate(true, original, TransferExample.ServiceTarget());

            Assert.Equal(ErrorType.NONE, results.Error);
            // No error is reported, yet the values stay at zero and the profile is null: a one-row
            // gradient is not calculated.
            Assert.Equal(0.0, results.InjectionVolume);
            Assert.Equal(0.0, results.RunTime);
            Assert.Null(results.GradientProfile);
        }
    }
}
