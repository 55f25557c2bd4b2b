using System;
using System.Linq;
using System.Web.Script.Serialization;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// A gradient: its rows, the solvent on each of the lines A-D, the pump, and the hold and delay
    /// the service suggests for a target gradient.
    /// </summary>
    public class GradientParametersViewModel : ViewModelBase
    {
        private ObservableCollectionEx<GradientEntryViewModel> entries = new ObservableCollectionEx<GradientEntryViewModel>();
        private SolventViewModel solventLineA;
        private SolventViewModel solventLineB;
        private SolventViewModel solventLineC;
        private SolventViewModel solventLineD;
        private PumpType pump = PumpType.Binary;
        private double suggestedHold;
        private double preInjectorDelay;

        public ObservableCollectionEx<GradientEntryViewModel> Entries
        {
            get { return entries; }
            set { this.SetProperty(ref entries, value, "Entries"); }
        }

        public SolventViewModel SolventLineA
        {
            get { return solventLineA; }
            set { this.SetProperty(ref solventLineA, value, "SolventLineA"); }
        }

        public SolventViewModel SolventLineB
        {
            get { return solventLineB; }
            set { this.SetProperty(ref solventLineB, value, "SolventLineB"); }
        }

        public SolventViewModel SolventLineC
        {
            get { return solventLineC; }
            set { this.SetProperty(ref solventLineC, value, "SolventLineC"); }
        }

        public SolventViewModel SolventLineD
        {
            get { return solventLineD; }
            set { this.SetProperty(ref solventLineD, value, "SolventLineD"); }
        }

        public PumpType Pump
        {
            get { return pump; }
            set { this.SetProperty(ref pump, value, "Pump"); }
        }

        /// <summary>
        /// Volume (mL) to hold at the start so the target matches the original's dwell.
        /// </summary>
        public double SuggestedHold
        {
            get { return suggestedHold; }
            set { this.SetProperty(ref suggestedHold, value, "SuggestedHold"); }
        }

        /// <summary>
        /// Volume (mL) to delay the injection by on the target system.
        /// </summary>
        public double PreInjectorDelay
        {
            get { return preInjectorDelay; }
            set { this.SetProperty(ref preInjectorDelay, value, "PreInjectorDelay"); }
        }

        /// <summary>
        /// True when there is a row and each row's compositions lie within 0 to 100 and add up to 100.
        /// </summary>
        [ScriptIgnore]
        public bool IsCompositionValid
        {
            get
            {
                return entries.Count > 0 && entries.All(e =>
                    IsPercent(e.CompositionA) && IsPercent(e.CompositionB) &&
                    IsPercent(e.CompositionC) && IsPercent(e.CompositionD) &&
                    Math.Abs(e.CompositionA + e.CompositionB + e.CompositionC + e.CompositionD - 100.0) < 1e-6);
            }
        }

        /// <summary>
        /// True when every row has the first row's composition.
        /// </summary>
        [ScriptIgnore]
        public bool IsIsocratic
        {
            get
            {
                return entries.All(e =>
                    e.CompositionA == entries[0].CompositionA && e.CompositionB == entries[0].CompositionB &&
                    e.CompositionC == entries[0].CompositionC && e.CompositionD == entries[0].CompositionD);
            }
        }

        private static bool IsPercent(double value)
        {
            return value >= 0.0 && value <= 100.0;
        }
    }
}
