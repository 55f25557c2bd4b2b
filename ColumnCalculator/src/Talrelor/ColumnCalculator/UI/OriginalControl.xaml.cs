/*
 * A WPF control that shows the original method of a MethodTransferViewModel taken from its
 * DataContext and hands that method's gradient profile to the embedded gradientGrid. The print
 * methods build a Section from the view model's column, method and system values and append the
 * gradient table that gradientGrid produces. The view model field is null until the DataContext is
 * set, and the print and paste methods dereference it. Pasting reads gradient rows from the
 * clipboard and imports them at the selected row.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using Talrelor.ColumnCalculator.UI.Properties;

namespace Talrelor.ColumnCalculator.UI
{
    public partial class OriginalControl : UserControl, IPrintable
    {
        public OriginalControl()
        {
            InitializeComponent();
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(OriginalControl_DataContextChanged);
        }

        #region OriginalControl_DataContextChanged
        void OriginalControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            viewModel = this.DataContext as MethodTransferViewModel;
            if (viewModel != null)
            {
                // This makes the GradientControl's DataContext a GradientParametersViewModel, the
                // type it caches for its row commands.
                gradientGrid.DataContext = viewModel.OriginalViewModel.Method.GradientProfile;
            }
        }
        #endregion OriginalControl_DataContextChanged

        MethodTransferViewModel viewModel;

        #region public object GetPrintableObject()
        /// <summary>
        /// Blocks go in a fixed order: the shaded bold heading, column dimensions, system and
        /// method values, then the gradient table.
        /// </summary>
        public object GetPrintableObject()
        {
            Section section = new Section();

            Paragraph header = new Paragraph();
            Bold bold        = new Bold();
            header.Background = Brushes.LightGray;
            header.FontSize   = 16;
            header.Padding    = new Thickness(10);
            bold.Inlines.Add(Properties.Resources.Print_OriginalHeading);
            header.Inlines.Add(bold);
            section.Blocks.Add(header);

            section.Blocks.Add(GetPrintableColumn());
            section.Blocks.Add(GetPrintableSystemAndMethod());

            // The table is read from the grid's displayed cells, not from the view model.
            section.Blocks.Add(this.gradientGrid.GetPrintableObject() as Block);

            return section;
        }
        #endregion public object GetPrintableObject()

        #region private Paragraph GetPrintableColumn()
        /// <summary>
        /// ID and length are converted from cm to mm and particle size from cm to µm before being
        /// formatted into the resource string.
        /// </summary>
        private Paragraph GetPrintableColumn()
        {
            Paragraph paragraph = new Paragraph()
            {
                Inlines = {
                            String.Format(Properties.Resources.Print_ColumnDimensions, 
                                          MathHelper.CMtoMM(viewModel.OriginalViewModel.Column.ID),
                                          MathHelper.CMtoMM(viewModel.OriginalViewModel.Column.Length),                        
                                          MathHelper.CMtoUM(viewModel.OriginalViewModel.Column.ParticleSize))
                         }
            };

            return paragraph;
        }
        #endregion private Paragraph GetPrintableColumn()

        #region private Paragraph GetPrintableSystemAndMethod()
        private Paragraph GetPrintableSystemAndMethod()
        {
            Paragraph paragraph = new Paragraph();

            // Injection volume is converted from mL to µL; temperature, run time and dwell volume
            // are printed as stored.
            paragraph.Inlines.Add(string.Format(Properties.Resources.Print_InjectionVolume, MathHelper.MLtoUL(viewModel.OriginalViewModel.Method.InjectionVolume)));
            paragraph.Inlines.Add(new LineBreak());
            paragraph.Inlines.Add(string.Format(Properties.Resources.Print_Temperature, viewModel.OriginalViewModel.Method.Temperature));
            paragraph.Inlines.Add(new LineBreak());
            paragraph.Inlines.Add(string.Format(Properties.Resources.Print_RunTime, viewModel.OriginalViewModel.Method.RunTime));
            paragraph.Inlines.Add(new LineBreak());
            paragraph.Inlines.Add(String.Format(Properties.Resources.Print_DwellVolume, viewModel.OriginalViewModel.System.DwellVolume));
            paragraph.Inlines.Add(new LineBreak());


            // Pressure is stored in bar and converted to the unit chosen in the options. "N0"
            // rounds to a whole number with group separators of the current culture, so 400.6 bar
            // prints as "401" in en-US. A PUnits value outside the three cases leaves only the
            // label and a space.
            string pressure = Properties.Resources.Print_Pressure + " ";
            switch (viewModel.OptionsViewModel.PUnits)
            {
                case UnitsOfPressure.psi:
                    pressure += MathHelper.BarToPsi(viewModel.OriginalViewModel.System.Pressure).ToString("N0") + " " + Properties.Resources.PressureUnit_psi;
                    break;
                case UnitsOfPressure.bar:
                    pressure += viewModel.OriginalViewModel.System.Pressure.ToString("N0") + " " + Properties.Resources.PressureUnit_bar;
                    break;
                case UnitsOfPressure.kPa:
                    pressure += MathHelper.BarTokPa(viewModel.OriginalViewModel.System.Pressure).ToString("N0") + " " + Properties.Resources.PressureUnit_kPa;
                    break;
            }
            paragraph.Inlines.Add(pressure);

            return paragraph;
        }
        #endregion private Paragraph GetPrintableSystemAndMethod()

        private void PasteRows_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                IEnumerable<GradientEntryViewModel> vms = ClipboardHelper.GetDataFromClipboard();
                GradientParametersViewModel gradient = this.viewModel.OriginalViewModel.Method.GradientProfile;
                // IndexOf gives -1 when nothing is selected or the selection is not a
                // GradientEntryViewModel; that value is passed on to ImportGradient as is.
                int selectedRow = gradient.Entries.IndexOf(this.gradientGrid.grid.SelectedItem as GradientEntryViewModel);

                this.viewModel.ImportGradient(vms, selectedRow);
            }
            catch (Exception)
            {

            }

        }

        private void Paste_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled, so the clipboard content is checked only when the paste runs.
            e.CanExecute = true;
        }
    }
}
