/*
 * Holds one gradient row as bindable properties. Each setter passes its own name to
 * ViewModelBase.SetProperty, so the owning ObservableCollectionEx and any bindings hear of the
 * change. The first seven values are the user's program. DoCompensate and the four segment values
 * travel to and from the service's GradientEntry through CalculatorServiceDataAdapter. The copy
 * constructor creates a separate row with the same values.
 */
namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// One gradient row: the program (time, flow rate, compositions A-D in percent, curve) and the
    /// segment values the service computes for it.
    /// </summary>
    public class GradientEntryViewModel : ViewModelBase
    {
        /// <summary>
        /// Curve 6 is the linear curve.
        /// </summary>
        private const int LINEAR_CURVE = 6;

        private double time;
        private double flowRate;
        private double compositionA;
        private double compositionB;
        private double compositionC;
        private double compositionD;
        /// <summary>
        /// This is the only field that does not start at zero or false. A new row starts at time 0,
        /// with all compositions 0 and the linear curve.
        /// </summary>
        private int curve = LINEAR_CURVE;
        private bool doCompensate;
        private double columnVolumes;
        private double dwellVolume;
        private double slope;
        private double deliveredSlope;

        public GradientEntryViewModel()
        {
        }

        /// <summary>
        /// The values go into the backing fields, not through the setters, so building the copy
        /// raises no change notifications. A null entry throws on its first property read.
        /// </summary>
        public GradientEntryViewModel(GradientEntryViewModel entry)
        {
            this.time = entry.Time;
            this.flowRate = entry.FlowRate;
            this.compositionA = entry.CompositionA;
            this.compositionB = entry.CompositionB;
            this.compositionC = entry.CompositionC;
            this.compositionD = entry.CompositionD;
            this.curve = entry.Curve;
            this.doCompensate = entry.DoCompensate;
            this.columnVolumes = entry.ColumnVolumes;
            this.dwellVolume = entry.DwellVolume;
            this.slope = entry.Slope;
            this.deliveredSlope = entry.DeliveredSlope;
        }

        public double Time
        {
            get { return time; }
            // The name string must match the property name exactly, or bindings and
            // ChildElementPropertyChanged listeners will see the wrong property.
            set { this.SetProperty(ref time, value, "Time"); }
        }

        public double FlowRate
        {
            get { return flowRate; }
            set { this.SetProperty(ref flowRate, value, "FlowRate"); }
        }

        public double CompositionA
        {
            get { return compositionA; }
            set { this.SetProperty(ref compositionA, value, "CompositionA"); }
        }

        public double CompositionB
        {
            get { return compositionB; }
            set { this.SetProperty(ref compositionB, value, "CompositionB"); }
        }

        public double CompositionC
        {
            get { return compositionC; }
            set { this.SetProperty(ref compositionC, value, "CompositionC"); }
        }

        public double CompositionD
        {
            get { return compositionD; }
            set { this.SetProperty(ref compositionD, value, "CompositionD"); }
        }

        /// <summary>
        /// Curve is written to and read from the clipboard table, but CalculatorServiceDataAdapter
        /// does not send it to the service.
        /// </summary>
        public int Curve
        {
            get { return curve; }
            set { this.SetProperty(ref curve, value, "Curve"); }
        }

        /// <summary>
        /// Asks the service to compensate this segment's slope (GradientEntry.DoCompensate).
        /// </summary>
        public bool DoCompensate
        {
            get { return doCompensate; }
            set { this.SetProperty(ref doCompensate, value, "DoCompensate"); }
        }

        /// <summary>
        /// This value and the three after it are filled from the service's GradientEntry segment
        /// fields, and they are sent back unchanged on the next request.
        /// </summary>
        public double ColumnVolumes
        {
            get { return columnVolumes; }
            set { this.SetProperty(ref columnVolumes, value, "ColumnVolumes"); }
        }

        public double DwellVolume
        {
            get { return dwellVolume; }
            set { this.SetProperty(ref dwellVolume, value, "DwellVolume"); }
        }

        public double Slope
        {
            get { return slope; }
            set { this.SetProperty(ref slope, value, "Slope"); }
        }

        public double DeliveredSlope
        {
            get { return deliveredSlope; }
            set { this.SetProperty(ref deliveredSlope, value, "DeliveredSlope"); }
        }
    }
}
