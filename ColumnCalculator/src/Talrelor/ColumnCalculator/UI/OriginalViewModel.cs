/*
 * Bundles the column, method and system of the original separation. Each part is created with the
 * object, so CalculatorServiceDataAdapter can read original.Method.GradientProfile and
 * original.System without null checks. Replacing a part raises a change for that property only.
 */
namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// The original separation the user enters.
    /// </summary>
    public class OriginalViewModel : ViewModelBase
    {
        private ColumnViewModel column = new ColumnViewModel();
        private MethodViewModel method = new MethodViewModel();
        private SystemViewModel system = new SystemViewModel();

        public ColumnViewModel Column
        {
            get { return column; }
            set { this.SetProperty(ref column, value, "Column"); }
        }

        public MethodViewModel Method
        {
            get { return method; }
            set { this.SetProperty(ref method, value, "Method"); }
        }

        public SystemViewModel System
        {
            get { return system; }
            set { this.SetProperty(ref system, value, "System"); }
        }
    }
}
