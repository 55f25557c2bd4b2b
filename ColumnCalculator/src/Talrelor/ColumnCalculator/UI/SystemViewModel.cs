namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// An LC system: its dwell volume in mL, the pressure it adds per flow and viscosity
    /// (SystemOnlyPressure), and the computed pressure in bar.
    /// </summary>
    public class SystemViewModel : ViewModelBase
    {
        private double pressure = double.NaN;
        private double dwellVolume;
        private double systemOnlyPressure;

        public double Pressure
        {
            get { return pressure; }
            set { this.SetProperty(ref pressure, value, "Pressure"); }
        }

        public double DwellVolume
        {
            get { return dwellVolume; }
            set { this.SetProperty(ref dwellVolume, value, "DwellVolume"); }
        }

        public double SystemOnlyPressure
        {
            get { return systemOnlyPressure; }
            set { this.SetProperty(ref systemOnlyPressure, value, "SystemOnlyPressure"); }
        }
    }
}
