/*
 * Holds the display switches and the pressure unit as bindable properties. Each setter passes its
 * own property name to SetProperty. PUnits is a UnitsOfPressure, the kind of value that
 * PressureConverter takes as its second input.
 */
namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// The user's settings (SettingsControl).
    /// </summary>
    public class OptionsViewModel : ViewModelBase
    {
        private bool isPorosityVisible;
        private bool showGradientCompensation;
        private bool isSystemOnlyPressureVisible;
        /// <summary>
        /// Pressures start in psi. Every visibility switch above starts off, because bool fields
        /// default to false.
        /// </summary>
        private UnitsOfPressure pUnits = UnitsOfPressure.psi;

        /// <summary>
        /// Shows the porosity choice of the original column.
        /// </summary>
        public bool IsPorosityVisible
        {
            get { return isPorosityVisible; }
            set { this.SetProperty(ref isPorosityVisible, value, "IsPorosityVisible"); }
        }

        /// <summary>
        /// The name string must match the property name for bindings to update.
        /// </summary>
        public bool ShowGradientCompensation
        {
            get { return showGradientCompensation; }
            set { this.SetProperty(ref showGradientCompensation, value, "ShowGradientCompensation"); }
        }

        /// <summary>
        /// Shows the systems' SystemOnlyPressure inputs.
        /// </summary>
        public bool IsSystemOnlyPressureVisible
        {
            get { return isSystemOnlyPressureVisible; }
            set { this.SetProperty(ref isSystemOnlyPressureVisible, value, "IsSystemOnlyPressureVisible"); }
        }

        /// <summary>
        /// A value outside psi and kPa makes PressureConverter fall back to bar.
        /// </summary>
        public UnitsOfPressure PUnits
        {
            get { return pUnits; }
            set { this.SetProperty(ref pUnits, value, "PUnits"); }
        }
    }
}
