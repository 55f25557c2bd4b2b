/*
 * A WPF user control that shows a gradient table in a DataGrid and edits the
 * GradientParametersViewModel taken from its DataContext. The view model is cached when the
 * DataContext changes, and the Delete, Insert and CopyTable handlers work on that cached
 * reference, so they assume the DataContext is of that type. IsReadOnly blocks cell edits and
 * disables Delete and Insert, while IsInCellEdit is true from the start of a cell edit until it
 * ends. The control also exports the grid as CSV through the clipboard and builds a printable
 * FlowDocument table from the cells as they are displayed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using Talrelor.ColumnCalculator.UI.Properties;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// Interaction logic for GradientControl.xaml
    /// </summary>
    public partial class GradientControl : UserControl, IPrintable
    {

        // Commands
        static public readonly RoutedUICommand ExportCSVCommand   = new RoutedUICommand(Properties.Resources.ExportToCSV, "ExportToExcel", typeof(GradientControl));

        /// <summary>
        /// Insert and CopyTable are routed commands; the delete handlers below are bound to
        /// ApplicationCommands.Delete in the XAML.
        /// </summary>
        static public readonly RoutedUICommand InsertCommand = new RoutedUICommand(Properties.Resources.InsertRow, "Insert", typeof(GradientControl));
        static public readonly RoutedUICommand CopyTableCommand = new RoutedUICommand(Properties.Resources.CopyTable, "CopyTable", typeof(GradientControl));

        // UseCompensation
        public bool UseCompensation
        {
            get { return (bool)GetValue(UseCompensationProperty); }
            set { SetValue(UseCompensationProperty, value); }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static readonly DependencyProperty UseCompensationProperty =
            DependencyProperty.Register("UseCompensation", typeof(bool), typeof(GradientControl), new UIPropertyMetadata(false));

        /// <summary>
        /// The metadata holds only a change callback, so the bool default is false; in this file
        /// the value is read by grid_BeginningEdit and the Delete and Insert CanExecute handlers.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(GradientControl), new PropertyMetadata(OnIsReadOnlyChanged));

        

        /// <summary>
        /// Set from the DataContext with an "as" cast, so it is null until a
        /// GradientParametersViewModel is assigned; the delete, insert and copy handlers
        /// dereference it.
        /// </summary>
        private GradientParametersViewModel gradientParameters = null;

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Defaults to null until a list is assigned.
        /// </summary>
        public static readonly DependencyProperty AvailableSolventsProperty =
            DependencyProperty.Register("AvailableSolvents", typeof (List<SolventViewModel>), typeof (GradientControl),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Set true when a cell edit begins and false when it ends, in the two grid handlers below.
        /// </summary>
        public static readonly DependencyProperty IsInCellEditProperty = DependencyProperty.Register("IsInCellEdit", typeof(bool), typeof(GradientControl), new PropertyMetadata(false));

        private bool isEditEnding = false;

        private static void OnIsReadOnlyChanged(DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
        }


        public List<SolventViewModel> AvailableSolvents
        {
            get { return (List<SolventViewModel>) GetValue(AvailableSolventsProperty); }
            set { SetValue(AvailableSolventsProperty, value); }
        }

        public bool IsInCellEdit
        {
            get { return (bool)GetValue(IsInCellEditProperty); }
            set { SetValue(IsInCellEditProperty, value); }
        }

        public GradientControl()
        {
            InitializeComponent();
            this.DataContextChanged    += new DependencyPropertyChangedEventHandler(GradientControl_DataContextChanged);
            this.MouseRightButtonDown += new MouseButtonEventHandler(GradientControl_MouseRightButtonDown);
            // Full-row selection makes SelectedItems and SelectedIndex refer to whole entries,
            // which the Delete and Insert handlers rely on.
            this.grid.SelectionUnit = DataGridSelectionUnit.FullRow;
        }

        // Give focus to the grid, otherwise right-click won't actually set the focus on our
        // datagrid as we might expect.
        void GradientControl_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            grid.Focus();
        }

        void GradientControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any other DataContext type yields null here.
            this.gradientParameters = this.DataContext as GradientParametersViewModel;
        }

        /// <summary>
        /// Cancelling the event keeps the cell out of edit mode, so IsInCellEdit stays false for a
        /// read-only control.
        /// </summary>
        private void grid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            if (IsReadOnly)
            {
                e.Cancel = true;
                return;
            }

            IsInCellEdit = true;
        }
        private void grid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // CellEditEnding fires on both commit and cancel, so the flag is cleared either way.
            IsInCellEdit = false;
        }

        private void export_Click(object sender, RoutedEventArgs e)
        {
            this.popupExport.IsOpen = true;
        }

        private void changeSolvents_Click(object sender, RoutedEventArgs e)
        {
            this.popupSolvents.IsOpen = true;
        }

        #region Printable Table
        /// <summary>
        /// Builds a Table with one auto-width column per visible grid column, a header row and one
        /// row per grid item. Each cell's text comes from the realized DataGridCell: the TextBlock
        /// text for text columns, the IsChecked value as a string for check box columns, and empty
        /// text for other column types or when no cell is found.
        /// </summary>
        public object GetPrintableObject()
        {
            Table table = new Table();
            table.BorderBrush     = Brushes.SteelBlue;
            table.BorderThickness = new Thickness(1);
            table.Padding         = new Thickness(2);
            table.CellSpacing     = 0;

            TableRowGroup rowgroup = new TableRowGroup();
            table.RowGroups.Add(rowgroup);

            TableRow header = new TableRow();
            rowgroup.Rows.Add(header);

            // Iterate through the subset of columns defined.
            foreach (DataGridColumn column in this.grid.Columns)
            {
                // Only process visible columns
                if (column.Visibility == System.Windows.Visibility.Visible)
                {
                    TableColumn col = new TableColumn();
                    col.Width = new GridLength(0, GridUnitType.Auto);
                    table.Columns.Add(col);
              
                    // Is there a header for this column?
                    if (column.Header != null)
                    {
                        // A column with a null header adds no header cell.
                        TableCell cell = new TableCell(new Paragraph(new Run(column.Header.ToString())));
                        cell.Padding = new Thickness(0, 0, 12, 0);
                        header.Cells.Add(cell);
                    }
                    header.Background = Brushes.AliceBlue;

                }
            }

            // Start writing actual data.
            for (int row = 0; row < this.grid.Items.Count; row++)
            {
                TableRow tableRow = new TableRow();
                rowgroup.Rows.Add(tableRow);
                // col counts every grid column, hidden ones included, so GetCell gets the same
                // index as grid.Columns. Example: columns A visible, B hidden, C visible; cells
                // are read at col 0 and col 2.
                int col = 0;
                foreach (DataGridColumn column in this.grid.Columns)
                {
                    if (column.Visibility != System.Windows.Visibility.Visible)
                    {
                        col++;
                        continue;
                    }

                    DataGridCell c = DataGridExtensions.GetCell(
                    grid, row, col);


                    string val = string.Empty;
                    if (c == null)
                    {
                        val = string.Empty;
                    }
                    else if (column is DataGridTextColumn)
                    {
                        val = (c.Content as TextBlock).Text;
                    }
                    else if (column is DataGridCheckBoxColumn)
                    {
                        val = (c.Content as CheckBox).IsChecked.ToString();
                    }

                    var tableCell = new TableCell(new Paragraph(new Run(val)));
                    tableCell.BorderBrush = System.Windows.Media.Brushes.AliceBlue;
                    tableCell.BorderThickness = new Thickness(1);
                    tableRow.Cells.Add(tableCell);
                    col++;                   
                }
            }

            return table;
        }
        #endregion Printable Table

        /// <summary>
        /// Selects every cell and runs Copy on the grid so the DataGrid puts its CSV form on the
        /// clipboard, reads that text back, then writes it to the file the user picks. The grid is
        /// left with all cells selected.
        /// </summary>
        private void ExportCSV_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            grid.SelectAllCells();
            System.Windows.Input.ApplicationCommands.Copy.Execute(null, grid);

            String result = (string)System.Windows.Clipboard.GetData(DataFormats.CommaSeparatedValue);
            // Clearing removes the copied table, and with it whatever the clipboard held before
            // the export.
            Clipboard.Clear();

            // Create SaveFileDialog 
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            // Set filter for file extension and default file extension 
            dlg.DefaultExt = ".csv";
            dlg.FileName = Properties.Resources.Export_File_Name_Default;
            dlg.Filter = "All Files|*.*";

            // Display SaveFileDialog by calling ShowDialog method 
            Nullable<bool> saved = dlg.ShowDialog();

            // Write the copied table to the selected file 
            if (saved == true && saved != null)
            {
                // The writer uses UTF-8 and replaces an existing file; WriteLine adds a line break
                // after the text.
                StreamWriter sw = new StreamWriter(dlg.FileName);
                sw.WriteLine(result);
                sw.Close();
            }
        }
        /// <summary>
        /// Delete is disabled when read-only, when the grid has 2 or fewer items, when the single
        /// selected row is the first, or when nothing is selected. Example: 3 items with only row 0
        /// selected gives false; rows 0 and 1 selected gives true, and Delete_Executed then stops
        /// at row 0.
        /// </summary>
        private void Delete_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Ignore this if it comes from a designer (such as the new Expression designer)
            if (this.grid == null)
            {
                // Returning without setting CanExecute leaves it at its default of false.
                return;
            }

            if (IsReadOnly ||
                grid.Items.Count <= 2 ||
                (grid.SelectedItems.Count == 1 && grid.SelectedIndex == 0) ||
                grid.SelectedIndex == -1)
            {
                e.CanExecute = false;
            }
            else
            {
                e.CanExecute = true;
            }
            e.Handled = true;
        }
        private void Delete_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            int minDeleteRow = -1;
            // Items.Refresh below is not allowed while an edit transaction is open, so any pending
            // cell edit is cancelled first.
            grid.CancelEdit();

            // Entries are visited from the largest Time down; the loop stops at the first one
            // found at index 0, so that entry and any visited after it stay.
            var gradientEntryViewModels = grid.SelectedItems.OfType<GradientEntryViewModel>().OrderByDescending(g => g.Time).ToList();
            foreach (var g in gradientEntryViewModels)
            {
                // After the loop this holds the index of the last entry visited, which picks the
                // row to reselect.
                minDeleteRow = gradientParameters.Entries.IndexOf(g);
                if (minDeleteRow == 0) // Reject attempts to delete the first row.
                    break;

                gradientParameters.Entries.Remove(g);
            }
            grid.Items.Refresh();
            if (minDeleteRow != -1)
            {
                // After removal the same index holds the row that followed, so it is reselected.
                // At the end of the grid, the previous row is selected instead. Example: 5 rows,
                // delete index 4; 4 rows are left, 4 < 4 fails, so index 3 is selected. The
                // entries are counted, as the grid's items also hold the new-row placeholder.
                if (minDeleteRow < gradientParameters.Entries.Count)
                {
                    grid.SelectRowByIndex(minDeleteRow);
                }
                else
                {
                    grid.SelectRowByIndex(minDeleteRow - 1);
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Uses the same conditions as Delete_CanExecute, so a single selection on the first row
        /// also disables insertion.
        /// </summary>
        private void Insert_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Ignore this if it comes from a designer (such as the new Expression designer)
            if (this.grid == null)
            {
                return;
            }

            if (IsReadOnly || 
                grid.Items.Count <= 2 ||
                (grid.SelectedItems.Count == 1 && grid.SelectedIndex == 0) ||
                grid.SelectedIndex == -1)
            {
                e.CanExecute = false;
            }
            else
            {
                e.CanExecute = true;
            }
            e.Handled = true;
        }

        private void Insert_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The new default entry goes in before the selected row. Example: selected index 2;
            // the new entry takes index 2 and the old one moves to 3.
            gradientParameters.Entries.Insert(grid.SelectedIndex, new GradientEntryViewModel());
        }

        private void CopyTable_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The whole view model is passed, not just the selected rows.
            ClipboardHelper.SetDataToClipboard(gradientParameters);
        }
    }
}
