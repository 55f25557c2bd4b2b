/*
 * A settings window that writes its check box values back to their sources only when OK is pressed
 * and then closes; closing it any other way skips these writes.
 */
using System.Windows;

namespace Talrelor.ColumnCalculator.UI
{
    public partial class SettingsControl : Window
    {
        public SettingsControl()
        {
            InitializeComponent();
        }

        #region OnOK
        private void OnOK(object sender, RoutedEventArgs e)
        {
            System.Windows.Data.BindingExpression binding;
            binding = this.PorosityCheckBox.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty);
            binding.UpdateSource();
            binding = this.GradientCompCheckBox.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty);
            binding.UpdateSource();

            binding = this.SystemOnlyPressureCheckBox.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty);
            MethodTransferViewModel vm = ((MethodTransferViewModel)this.DataContext);
            // Both systems' SystemOnlyPressure are set to 0.0 before the check box value is
            // written back.
            vm.TargetViewModel.System.SystemOnlyPressure = 0.0;
            vm.OriginalViewModel.System.SystemOnlyPressure = 0.0;
            binding.UpdateSource();

            Close();
        }
        #endregion
    }
}
