/*
 * Groups the method inputs of a separation as bindable properties. CalculatorServiceDataAdapter
 * copies InjectionVolume, Temperature and RunTime into OriginalSeparation and takes the flow rate
 * from the first row of GradientProfile.
 */
namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// A method: injection volume in mL, column temperature in °C, run time in minutes and the gradient.
    /// </summary>
    public class MethodViewModel : ViewModelBase
    {
        private double injectionVolume;
        /// <summary>
        /// A new method starts at 30 °C, with injection volume and run time at 0.
        /// </summary>
        private double temperature = 30.0;
        private double runTime;
        /// <summary>
        /// The gradient is created with the method, so callers can read
        /// Method.GradientProfile.Entries without a null check.
        /// </summary>
        private GradientParametersViewModel gradientProfile = new GradientParametersViewModel();

        public double InjectionVolume
        {
            get { return injectionVolume; }
            set { this.SetProperty(ref injectionVolume, value, "InjectionVolume"); }
        }

        public double Temperature
        {
            get { return temperature; }
            set { this.SetProperty(ref temperature, value, "Temperature"); }
        }

        public double RunTime
        {
            get { return runTime; }
            set { this.SetProperty(ref runTime, value, "RunTime"); }
        }

        public GradientParametersViewModel GradientProfile
        {
            get { return gradientProfile; }
            set { this.SetProperty(ref gradientProfile, value, "GradientProfile"); }
        }
    }
}
