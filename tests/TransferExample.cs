using System.Collections.Generic;
using Client = Talrelor.ColumnCalculator.UI.CalculatorServiceRef;
using Service = Talrelor.ColumnCalculator.Services.Models;

namespace ColumnCalculator.Tests
{
    /// <summary>
    /// One method transfer: a 4.6 x 150 mm, 5 µm column at 1 mL/min with a 5-95 % acetonitrile
    /// gradient in 10 min, onto a 2.1 x 50 mm, 1.7 µm column. Lengths in cm, volumes in mL.
    /// The expected values are FormulaHelper's formulas worked by hand:
    /// void volume V = 0.66 π (ID/2)² L gives 1.645283 mL (original) and 0.114299 mL (target).
    /// </summary>
    internal static class TransferExample
    {
        // Injection volume 0.02 × Vt/Vo.
        internal const double InjectionVolume = 0.0013894140;
        // Flow 1.0 × (dp/ID²)original / (dp/ID²)target.
        internal const double ScaledFlowRate = 0.6129767597;
        // Run time 20 × (Vt/F) / (Vo/1.0).
        internal const double RunTime = 2.2666666667;
        // The 10 min segment is 10 / Vo = 6.077980 column volumes, which take 6.077980 × Vt / F on the target.
        internal const double SegmentColumnVolumes = 6.0779799161;
        internal const double TargetSegmentTime = 1.1333333333;
        // Target dwell 0.1 less the original's 1.0 × Vt/Vo: the injection is delayed by that volume.
        internal const double PreInjectorDelay = 0.0305293006;

        internal static Service.OriginalSeparation ServiceOriginal()
        {
            return new Service.OriginalSeparation
            {
                Column = new Service.ColumnDefinition { ID = 0.46, Length = 15, ParticleSize = 0.0005, PorosityFactor = 0.66 },
                InjectionVolume = 0.02,
                Temperature = 30,
                RunTime = 20,
                DwellVolume = 1.0,
                GradientProfile = new Service.GradientParameters
                {
                    SolventLine_A = "Water",
                    SolventLine_B = "Acetonitrile",
                    Entries = new List<Service.GradientEntry>
                    {
                        new Service.GradientEntry { Time = 0, FlowRate = 1.0, CompositionA = 95, CompositionB = 5 },
                        new Service.GradientEntry { Time = 10, FlowRate = 1.0, CompositionA = 5, CompositionB = 95 }
                    }
                }
            };
        }

        internal static Service.TargetSeparation ServiceTarget()
        {
            return new Service.TargetSeparation
            {
                Column = new Service.ColumnDefinition { ID = 0.21, Length = 5, ParticleSize = 0.00017, PorosityFactor = 0.66 },
                DwellVolume = 0.1
            };
        }

        internal static Client.OriginalSeparation ClientOriginal()
        {
            return new Client.OriginalSeparation
            {
                Column = new Client.ColumnDefinition { ID = 0.46, Length = 15, ParticleSize = 0.0005, PorosityFactor = 0.66 },
                InjectionVolume = 0.02,
                Temperature = 30,
                RunTime = 20,
                DwellVolume = 1.0,
                FlowRate = 1.0,
                GradientProfile = new Client.GradientParameters
                {
                    SolventLine_A = "Water",
                    SolventLine_B = "Acetonitrile",
                    Entries = new List<Client.GradientEntry>
                    {
                        new Client.GradientEntry { Time = 0, FlowRate = 1.0, CompositionA = 95, CompositionB = 5 },
                        new Client.GradientEntry { Time = 10, FlowRate = 1.0, CompositionA = 5, CompositionB = 95 }
                    }
                }
            };
        }

        internal static Client.TargetSeparation ClientTarget()
        {
            return new Client.TargetSeparation
            {
                Column = new Client.ColumnDefinition { ID = 0.21, Length = 5, ParticleSize = 0.00017, PorosityFactor = 0.66 },
                IsFlowCalculated = true,
                DwellVolume = 0.1
            };
        }
    }
}
