using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Control.Extentions;
using System.Windows.Documents;
using System.Windows.Input;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// ColumnCalculatorMain used as the Desktop App Main Window.
    /// </summary>
    public partial class ColumnCalculatorMain : Window
    {
        /// <summary>
        /// The same file name is used to load on start and to save on close, so renaming it leaves
        /// earlier saved entries unread.
        /// </summary>
        private const string VIEWMODEL_STORAGE_FILE = "data.json";

        private MethodTransferViewModel viewModel;
        private ServiceAccess serviceAccess;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnCalculatorMain" /> class.
        /// </summary>
        public ColumnCalculatorMain()
        {
            this.InitializeComponent();

            // The busy cursor covers only the ServiceAccess construction, and the finally block
            // restores the default cursor even when construction throws.
            Mouse.OverrideCursor = Cursors.AppStarting;
            try
            {
                this.serviceAccess = new ServiceAccess();
            }
            catch(Exception e)
            {
                // The error is logged and startup goes on, with serviceAccess left as it is and
                // passed on to LoadViewModel.
                Logger.Error(e,"ColumnCalculatorMain - Failed to create serviceaccess");
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            bool firstUse = false;
            // firstUse turns true only when no saved entries could be read, whether the file is
            // missing, the content is bad or the result is null.
            this.viewModel = LoadViewModel(this.serviceAccess, GetStoragePath() + VIEWMODEL_STORAGE_FILE, ref firstUse);
            if(firstUse)
            {
                // The overlay spans both grid rows at ZIndex 1, so it covers the whole window.
                this.Overlay.Visibility = Visibility.Visible;
            }

            // The DataContext is set after loading so the bindings start from the restored values.
            this.DataContext = this.viewModel;
            this.mainGrid.PreviewKeyDown += this.mainGrid_PreviewKeyDown;

            // Make the column calculator auto select all the contents of a textbox when it gets focus.
            EventManager.RegisterClassHandler(typeof(TextBox), TextBox.GotFocusEvent, new RoutedEventHandler(this.TextBox_GotFocus));
        }

        /// <summary>
        /// This is registered as a class handler for every TextBox, so it also runs for text boxes
        /// in the dialogs, and each new window instance adds another registration.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

        //This function should only go in mainGrid preview keydown to stop unexpected proop up window.
        private void mainGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // When user pressed enter and focused on a text box, move the focus to next control.
            var keyboardFocusedControl = e.OriginalSource as UIElement;
            // Keys pressed inside a GradientControl are left alone, so Enter and F1 keep their own
            // meaning there. This check must come before the Enter handling.
            var gradientControl = keyboardFocusedControl.TryFindParent<GradientControl>();
            if (gradientControl != null)
            {
                return;
            }
            if(e.Key == Key.Return && keyboardFocusedControl is TextBox)
            {
                // Marking the key handled stops Enter from going on to other handlers after focus
                // moves.
                e.Handled = true;
                keyboardFocusedControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
            else if (e.Key == Key.F1)
            {
                HelpAccess.ShowHelp();
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Window.Closing" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.ComponentModel.CancelEventArgs" /> that contains the event data.</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The entries are saved before the view model is disposed so the saved state is
            // complete. serviceAccess is disposed last because the view model was built on it;
            // it is null when its construction failed.
            SaveViewModel(this.viewModel);
            this.viewModel.Dispose();
            Properties.Settings.Default.Save();
            if (this.serviceAccess != null)
            {
                this.serviceAccess.Dispose();
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Loads the view model from the storage file.
        /// If the serializaed data class do not exist or deserialization error, it will create the new instance of the view model.
        /// </summary>
        /// <param name="fromFile">From file to load viewmodel.</param>
        /// <param name="isFirstUse">If set to true, indecate that the application is first run on this machine.</param>
        /// <returns>The view model.</returns>
        private static MethodTransferViewModel LoadViewModel(ServiceAccess serviceAccess, string fromFile, ref bool isFirstUse)
        {
            MethodTransferViewModel viewModel = null;
            try
            {
                // A deserialized model gets its service link only through Initialize. An exception
                // from reading or from Initialize is logged, and a new model is used instead.
                viewModel = Serializer.Deserialize<MethodTransferViewModel>(fromFile);
                if(viewModel != null)
                {
                    viewModel.Initialize(serviceAccess, true);
                }
            }
            catch(Exception e)
            {
                Logger.Error(e,"ColumnCalculatorMain::LoadViewModel");
            }
            finally
            {
                // This runs after success or after a caught exception, so the method never returns
                // null. isFirstUse is only ever set to true, never cleared.
                if(viewModel == null)
                {
                    viewModel = new MethodTransferViewModel(serviceAccess, new OriginalViewModel(), new TargetViewModel());
                    isFirstUse = true;
                }
            }
            return viewModel;
        }

        /// <summary>
        /// Saves the view model into the storage folder.
        /// </summary>
        /// <param name="vm">The view model instance to serialize.</param>
        private static void SaveViewModel(MethodTransferViewModel vm)
        {
            try
            {
                Serializer.Serialize(vm, GetStoragePath(), VIEWMODEL_STORAGE_FILE);
            }
            catch(Exception e)
            {
                Logger.Error(e,"ColumnCalculatorMain::SaveViewModel");
            }
        }

        /// <summary>
        /// Get Current Path
        /// </summary>
        /// <returns>Path to be used to save view model</returns>
        private static string GetStoragePath()
        {
            // This is a Temp folder beside the executable's folder. For example, an exe in
            // C:\App\bin gives C:\App\bin\..\Temp\. The trailing backslash is needed because
            // callers append the file name directly.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\..\Temp\";
        }

        /// <summary>
        /// Closes the first-use overlay.
        /// </summary>
        private void Overlay_Click(object sender, RoutedEventArgs e)
        {
            this.Overlay.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Settings_s the click. When user press on Settings button open SettingsControl dialog
        /// to allow the user to change the settings
        /// </summary>
        /// <param name="sender">Button pressed.</param>
        /// <param name="e">Event args.</param>
        private void Settings_Click(object sender, RoutedEventArgs e)
        {
            SettingsControl uc = new SettingsControl
                {
                    DataContext = this.viewModel,
                    Owner = this
                };

            // set ShowDialog so that the user changes things and then closes it
            uc.ShowDialog();
        }

        /// <summary>
        /// Pressures the click. When user press on Pressure info button a popup window open showing the important target pressure info
        /// </summary>
        /// <param name="sender">Button pressed.</param>
        /// <param name="e">Event args.</param>
        private void Pressure_Click(object sender, RoutedEventArgs e)
        {
            PressurePopup.IsEnabled = true;
            PressurePopup.AllowsTransparency = true;
            // The popup opens below whichever button raised the click.
            PressurePopup.PlacementTarget = sender as Button;
            PressurePopup.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            PressurePopup.IsOpen = true;
        }

        /// <summary>
        /// Popups the click.When user press on the popup window close the pressure info popup window
        /// </summary>
        /// <param name="sender">Popup pressed.</param>
        /// <param name="e">Event args.</param>
        private void popup_Click(object sender, RoutedEventArgs e)
        {
            PressurePopup.IsOpen = false;
        }

        /// <summary>
        /// Click event handler for About menu button
        /// </summary>
        /// <param name="sender">source of event</param>
        /// <param name="e">button click event</param>
        private void About_Click(object sender, RoutedEventArgs e)
        {
            AboutDlg uc = new AboutDlg
            {
                Owner = this
            };

            // set ShowDialog so that the user changes things and then closes it
            uc.ShowDialog();
        }

        /// <summary>
        /// Click event handler for popup About button in Main window
        /// </summary>
        /// <param name="sender">source of event</param>
        /// <param name="e">button click event</param>
        private void aboutpopup_Click(object sender, RoutedEventArgs e)
        {
            AboutPopup.IsOpen = false;
        }

        private void AboutButton_Click(object sender, RoutedEventArgs e)
        {
            AboutPopup.IsEnabled = true;
            AboutPopup.AllowsTransparency = true;
            AboutPopup.PlacementTarget = sender as Button;
            AboutPopup.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            AboutPopup.IsOpen = true;
        }

        /// <summary>
        /// Click event handler for Help menu button
        /// </summary>
        /// <param name="sender">source of event</param>
        /// <param name="e">button click event</param>
        private void Help_Click(object sender, RoutedEventArgs e)
        {
            HelpAccess.ShowHelp();
        }

        /// <summary>
        /// Create a clean Method Transfer viewmodel and initialize data context with new model.
        /// </summary>
        /// <param name="sender">button sender</param>
        /// <param name="e">event args</param>
        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            // Both parameter sets start empty. The DataContext is reassigned so the bindings
            // switch to the new model, which is the one saved on close. The old model is
            // disposed, so its handlers are detached.
            this.viewModel.Dispose();
            this.viewModel = new MethodTransferViewModel(this.serviceAccess, new OriginalViewModel(), new TargetViewModel());
            this.DataContext = this.viewModel;
        }

        /// <summary>
        /// Handles the Click event of the Print_Print_Control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PrintDialog printDialog = new PrintDialog();
                IDocumentPaginatorSource dps = this.CreatePrintable();
                DocumentPaginator paginator = dps.DocumentPaginator;
                // ShowDialog returns a nullable bool, so cancel or null prints nothing.
                if (printDialog.ShowDialog().GetValueOrDefault() == true)
                {
                    Size pageSize = new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight);
                    // The wrapper adds a 30 by 30 margin, the title header and today's short date
                    // to each page.
                    paginator = new DocumentPaginatorWrapper(paginator, pageSize, new Size(30, 30), Properties.Resources.Print_Title, DateTime.Now.ToShortDateString());
                    printDialog.PrintDocument(paginator, Properties.Resources.Print_Title);
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception, "ColumnCalculatorMain::Print_Click");
            }
        }

        /// <summary>
        /// Creates a printable.
        /// </summary>
        /// <returns>A print able version of window.</returns>
        private FlowDocument CreatePrintable()
        {
            FlowDocument displayDoc = new FlowDocument();
            // An infinite column width keeps the FlowDocument in one column across the page
            // instead of splitting it into several.
            displayDoc.ColumnWidth = Double.PositiveInfinity;
            Section docSection = new Section();

            // An empty paragraph acts as a spacer above the printed parameters.
            docSection.Blocks.Add(new Paragraph(new LineBreak()));

            // The original parameters print before the target ones. The as cast yields null when
            // the returned object is not a Block.
            docSection.Blocks.Add(this.originalParametersControl.GetPrintableObject() as Block);

            docSection.Blocks.Add(this.targetParametersControl.GetPrintableObject() as Block);

            displayDoc.Blocks.Add(docSection);
            return displayDoc;
        }

        /// <summary>
        /// Handles the Drop event of the Window control.
        /// Load the view model via json file.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void Window_Drop(object sender, DragEventArgs e)
        {
            string[] fileNames = e.Data.GetData(DataFormats.FileDrop) as string[];

            if (fileNames != null && fileNames.Length > 0)
            {
                bool firstUse = false;
                // Only the first dropped file is loaded. A file that cannot be read replaces the
                // current entries with a new empty model, and the first-use overlay is not shown.
                this.viewModel.Dispose();
                this.viewModel = LoadViewModel(this.serviceAccess, fileNames[0], ref firstUse);
                this.DataContext = this.viewModel;
            }
        }

        /// <summary>
        /// Handles the DragEnter event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void Window_DragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
            }
            else
            {
                // The Copy effect tells the source that the drop is accepted.
                e.Effects = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Handles the PreviewMouseWheel event of the ScrollViewer control.
        /// We want to take control of the PreviewMouseWheel event because the ScrollViewers in our UI contain combobox,
        /// and the default scroll action cause a strange behaviour - the combobox items got changed.
        /// We also don't support the horizontal scroll as it was support when mouse combine with ctrl key event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseWheelEventArgs"/> instance containing the event data.</param>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = (ScrollViewer)sender;
            // Delta is positive when the wheel rolls away from the user, so subtracting it scrolls
            // up. One 120-unit notch moves the offset by 120. Handling the event keeps it from
            // reaching combo boxes, which would otherwise change their selection.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }
    }
}
