/*
 * Converts between the view models and the calculator service's data contracts. The public ToModel
 * overloads build an OriginalSeparation or TargetSeparation from the user's input, and each passes
 * the column and gradient through the private ToModel overloads. FromModel turns a returned
 * GradientParameters into a new GradientParametersViewModel. Gradient rows are copied field by
 * field in both directions, and the segment fields are renamed on the way (SegmentDwellVolume to
 * DwellVolume, SegmentSlope to Slope). The row's Curve and the gradient's Pump are not carried to
 * the service.
 */
using System.Linq;
using Talrelor.ColumnCalculator.UI.CalculatorServiceRef;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// Maps the view models to the service's data contracts and back. Solvent lines travel by name.
    /// </summary>
    public static class CalculatorServiceDataAdapter
    {
        public static OriginalSeparation ToModel(OriginalViewModel original)
        {
            // With no rows, FlowRate becomes 0.0 instead of reading Entries[0], which would throw
            // on an empty collection.
            GradientParametersViewModel gradient = original.Method.GradientProfile;
            return new OriginalSeparation
            {
                Column = ToModel(original.Column),
                InjectionVolume = original.Method.InjectionVolume,
                Temperature = original.Method.Temperature,
                RunTime = original.Method.RunTime,
                GradientProfile = ToModel(gradient),
                // The service reads the flow rate from the first row.
                FlowRate = gradient.Entries.Count > 0 ? gradient.Entries[0].FlowRate : 0.0,
                DwellVolume = original.System.DwellVolume,
                SystemOnlyPressure = original.System.SystemOnlyPressure
            };
        }

        /// <summary>
        /// Unlike the original, the target sends no method or gradient; only the column, the flow
        /// choice and the system go across.
        /// </summary>
        public static TargetSeparation ToModel(TargetViewModel target)
        {
            TargetSeparation model = new TargetSeparation();
            model.Column = ToModel(target.Column);
            // The service's IsFlowCalculated setter clears FlowRate, so the flag goes first.
            model.IsFlowCalculated = target.UseCalculatedFlowRate;
            // CustomFlowRate is sent even when UseCalculatedFlowRate is true; because the flag is
            // set first, this value is what the model keeps.
            model.FlowRate = target.CustomFlowRate;
            model.DwellVolume = target.System.DwellVolume;
            model.SystemOnlyPressure = target.System.SystemOnlyPressure;
            return model;
        }

        /// <summary>
        /// A new view model is returned on both paths, so callers never get null; a null model
        /// gives the defaults (no rows, no solvents, binary pump, zero hold and delay).
        /// </summary>
        public static GradientParametersViewModel FromModel(GradientParameters model)
        {
            GradientParametersViewModel gradient = new GradientParametersViewModel();
            if (model == null)
            {
                return gradient;
            }

            gradient.SolventLineA = FromModel(model.SolventLine_A);
            gradient.SolventLineB = FromModel(model.SolventLine_B);
            gradient.SolventLineC = FromModel(model.SolventLine_C);
            gradient.SolventLineD = FromModel(model.SolventLine_D);
            gradient.PreInjectorDelay = model.PreInjectorDelay;
            gradient.SuggestedHold = model.SuggestedHold;
            // Each Add goes through ObservableCollectionEx.InsertItem, which attaches the row's
            // change handler. Curve is not in the contract, so every row built here keeps the
            // linear curve that GradientEntryViewModel starts with.
            foreach (GradientEntry entry in model.Entries)
            {
                gradient.Entries.Add(new GradientEntryViewModel
                {
                    Time = entry.Time,
                    FlowRate = entry.FlowRate,
                    CompositionA = entry.CompositionA,
                    CompositionB = entry.CompositionB,
                    CompositionC = entry.CompositionC,
                    CompositionD = entry.CompositionD,
                    DoCompensate = entry.DoCompensate,
                    ColumnVolumes = entry.ColumnVolumes,
                    DwellVolume = entry.SegmentDwellVolume,
                    Slope = entry.SegmentSlope,
                    DeliveredSlope = entry.SegmentDeliveredSlope
                });
            }
            return gradient;
        }

        private static ColumnDefinition ToModel(ColumnViewModel column)
        {
            return new ColumnDefinition
            {
                ID = column.ID,
                Length = column.Length,
                ParticleSize = column.ParticleSize,
                PorosityFactor = column.PorosityFactor
            };
        }

        /// <summary>
        /// ToList copies the rows at call time, so later edits to the view model do not reach a
        /// model that has already been sent.
        /// </summary>
        private static GradientParameters ToModel(GradientParametersViewModel gradient)
        {
            return new GradientParameters
            {
                SolventLine_A = ToModel(gradient.SolventLineA),
                SolventLine_B = ToModel(gradient.SolventLineB),
                SolventLine_C = ToModel(gradient.SolventLineC),
                SolventLine_D = ToModel(gradient.SolventLineD),
                PreInjectorDelay = gradient.PreInjectorDelay,
                SuggestedHold = gradient.SuggestedHold,
                Entries = gradient.Entries.Select(entry => new GradientEntry
                {
                    Time = entry.Time,
                    FlowRate = entry.FlowRate,
                    CompositionA = entry.CompositionA,
                    CompositionB = entry.CompositionB,
                    CompositionC = entry.CompositionC,
                    CompositionD = entry.CompositionD,
                    DoCompensate = entry.DoCompensate,
                    ColumnVolumes = entry.ColumnVolumes,
                    SegmentDwellVolume = entry.DwellVolume,
                    SegmentSlope = entry.Slope,
                    SegmentDeliveredSlope = entry.DeliveredSlope
                }).ToList()
            };
        }

        /// <summary>
        /// A null view model becomes a null name. Together with FromModel, this lets an unused line
        /// go to the service and back as null.
        /// </summary>
        private static string ToModel(SolventViewModel solvent)
        {
            return solvent == null ? null : solvent.Name;
        }

        /// <summary>
        /// Null or empty names map to no solvent; any other name is rebuilt through
        /// SolventFactory.Create, not looked up from an existing instance.
        /// </summary>
        private static SolventViewModel FromModel(string solventName)
        {
            return string.IsNullOrEmpty(solventName) ? null : SolventFactory.Create(solventName);
        }
    }
}
