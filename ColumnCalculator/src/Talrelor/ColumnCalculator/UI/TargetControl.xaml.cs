/*
 * Shows the target method's gradient profile in a grid, prints the target column, system and
 * method values, and lets the user drag the profile out of the grid. When the data context
 * changes, the control unsubscribes from the previous view model's method, subscribes to the new
 * one, and re-points the grid whenever the method reports a new GradientProfile. Printing builds a
 * flow-document Section with a shaded heading, a column paragraph, a system-and-method paragraph,
 * and then the grid's own printable block. Dragging copies the profile to the clipboard and uses
 * the clipboard's text as the drag payload.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Talrelor.ColumnCalculator.UI
{
    public partial class TargetControl : UserControl, IPrintable
    {
        /// <summary>
        /// Holds the current DataContext when it is a MethodTransferViewModel, and null otherwise;
        /// the print and drag methods assume it is set.
        /// </summary>
        MethodTransferViewModel viewModel;

        /// <summary>
        /// Screen point where the left button went down outside cell editing; PreviewMouseMove
        /// measures the drag distance from it.
        /// </summary>
        Point mouseDragStartPoint;
        /// <summary>
        /// True only while DoDragDrop runs, so mouse moves during a drag do not start another one.
        /// </summary>
        bool IsDragging = false;

        public TargetControl()
        {
            InitializeComponent();

            this.DataContextChanged += new DependencyPropertyChangedEventHandler(TargetControl_DataContextChanged);
        }

        void TargetControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The previous view model's method no longer rebinds the grid.
            if (viewModel != null)
            {
                viewModel.TargetViewModel.Method.PropertyChanged -= Method_PropertyChanged;
            }
            // The `as` cast yields null for any other context type, which leaves the control
            // unsubscribed and the grid untouched.
            viewModel = DataContext as MethodTransferViewModel;
            if (viewModel != null)
            {
                viewModel.TargetViewModel.Method.PropertyChanged += new PropertyChangedEventHandler(Method_PropertyChanged);
                // The grid gets its own context because the method's profile object can be
                // replaced; Method_PropertyChanged keeps the grid pointed at the current one.
                gradientGrid.DataContext = viewModel.TargetViewModel.Method.GradientProfile;
            }
        }

        void Method_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a replaced profile needs rebinding here; other property changes are ignored.
            if (e.PropertyName == "GradientProfile")
            {
                gradientGrid.DataContext = viewModel.TargetViewModel.Method.GradientProfile;
            }
        }

        #region IPrintable Members

        public object GetPrintableObject()
        {
            Section section = new Section();

            // Heading
            Paragraph p = new Paragraph();
            p.Background = System.Windows.Media.Brushes.LightGray;
            p.FontSize = 16;
            p.Padding = new Thickness(10);
            Bold boldHeader = new Bold();
            boldHeader.Inlines.Add(Properties.Resources.Print_TargetHeading);
            p.Inlines.Add(boldHeader);
            section.Blocks.Add(p);

            section.Blocks.Add(GetPrintableColumn());
            section.Blocks.Add(GetPrintableSystemAndMethod());
            // The grid supplies its own printable object; the `as` cast yields null if that object
            // is not a Block.
            section.Blocks.Add(gradientGrid.GetPrintableObject() as Block);

            return section;
        }

        Paragraph GetPrintableColumn()
        {
            Paragraph p = new Paragraph();
            // Column ID, length and particle size are run through MathHelper conversions before
            // being placed into the localized format string.
            p.Inlines.Add(string.Format(Properties.Resources.Print_ColumnDimensions,
                MathHelper.CMtoMM(viewModel.TargetViewModel.Column.ID),
                MathHelper.CMtoMM(viewModel.TargetViewModel.Column.Length),
                MathHelper.CMtoUM(viewModel.TargetViewModel.Column.ParticleSize)));
            return p;
        }

        Paragraph GetPrintableSystemAndMethod()
        {
            Paragraph p = new Paragraph();
            p.Inlines.Add(string.Format(Properties.Resources.Print_InjectionVolume,
                MathHelper.MLtoUL(viewModel.TargetViewModel.Method.InjectionVolume)));
            p.Inlines.Add(new LineBreak());

            p.Inlines.Add(string.Format(Properties.Resources.Print_DwellVolume,
                      viewModel.TargetViewModel.System.DwellVolume));
            p.Inlines.Add(new LineBreak());

            // Pressure is held in bar; the switch converts it to the unit chosen in the options
            // and appends that unit's label. N0 drops decimals and adds group separators, so
            // 1234.6 bar prints as "1,235" under en-US. A unit outside the three cases leaves only
            // the label.
            string pressure = Properties.Resources.Print_Pressure + " ";
            switch (viewModel.OptionsViewModel.PUnits)
            {
                case UnitsOfPressure.psi:
                    pressure = pressure +
                        MathHelper.BarToPsi(viewModel.TargetViewModel.System.Pressure).ToString("N0") +
                        " " + Properties.Resources.PressureUnit_psi;
                    break;
                case UnitsOfPressure.bar:
                    pressure = pressure +
                        viewModel.TargetViewModel.System.Pressure.ToString("N0") +
                        " " + Properties.Resources.PressureUnit_bar;
                    break;
                case UnitsOfPressure.kPa:
                    pressure = pressure +
                        MathHelper.BarTokPa(viewModel.TargetViewModel.System.Pressure).ToString("N0") +
                        " " + Properties.Resources.PressureUnit_kPa;
                    break;
            }
            p.Inlines.Add(pressure);
            p.Inlines.Add(new LineBreak());

            p.Inlines.Add(string.Format(Properties.Resources.Print_RunTime,
                viewModel.TargetViewModel.Method.RunTime));
            p.Inlines.Add(new LineBreak());

            p.Inlines.Add(string.Format(Properties.Resources.Print_SuggestedHold,
                MathHelper.MLtoUL(viewModel.TargetViewModel.Method.GradientProfile.SuggestedHold)));
            p.Inlines.Add(new LineBreak());

            p.Inlines.Add(string.Format(Properties.Resources.Print_PreInjectorDelay,
                MathHelper.MLtoUL(viewModel.TargetViewModel.Method.GradientProfile.PreInjectorDelay)));


            return p;
        }
        #endregion

        #region Drag and drop

        private void gradientGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Presses made while a cell is being edited are ignored, so selecting text inside an
            // edited cell is not taken as the start of a drag.
            if (!gradientGrid.IsInCellEdit)
                mouseDragStartPoint = e.GetPosition(null);
        }

        private void gradientGrid_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && IsDragging == false && !gradientGrid.IsInCellEdit)
            {
                // Get the current mouse position
                Point mousePos = e.GetPosition(null);
                Vector diff = mousePos - mouseDragStartPoint;

                // A drag begins once either axis exceeds the system minimum drag distance, so
                // small jitter after a click does not start one.
                if ((Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                  (Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    StartDrag(e);
                }
            }
        }


        private void StartDrag(MouseEventArgs e)
        {
            IsDragging = true;

            // Use Clipboard for drag and drop
            ClipboardHelper.SetDataToClipboard(viewModel.TargetViewModel.Method.GradientProfile);

            // use clipboard as the drag data
            string data = Clipboard.GetData(DataFormats.Text) as string;
            // DoDragDrop blocks until the drop completes or is cancelled, so IsDragging is cleared
            // only after the drag has ended.
            DragDrop.DoDragDrop(this, data, DragDropEffects.Move);

            IsDragging = false;
        }

        #endregion
    }
}
