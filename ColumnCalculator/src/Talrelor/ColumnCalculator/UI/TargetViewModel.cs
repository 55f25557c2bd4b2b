namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// The target separation: the column and system the user enters, and the method the service
    /// scales onto them. The target runs at the scaled flow rate unless the user sets a custom one.
    /// </summary>
    public class TargetViewModel : OriginalViewModel
    {
        private double scaledFlowRate;
        private bool useCalculatedFlowRate = true;
        private double customFlowRate;

        public double ScaledFlowRate
        {
            get { return scaledFlowRate; }
            set { this.SetProperty(ref scaledFlowRate, value, "ScaledFlowRate"); }
        }

        public bool UseCalculatedFlowRate
        {
            get { return useCalculatedFlowRate; }
            set { this.SetProperty(ref useCalculatedFlowRate, value, "UseCalculatedFlowRate"); }
        }

        public double CustomFlowRate
        {
            get { return customFlowRate; }
            set { this.SetProperty(ref customFlowRate, value, "CustomFlowRate"); }
        }
    }
}
