/*
 * Finds row and cell containers of a WPF DataGrid whose rows may not have been generated yet.
 * GetRow and GetCell first ask the item container generator; if it returns nothing, they scroll
 * the item into view and ask again. GetCell then searches the row's visual tree for the
 * DataGridCellsPresenter and takes the cell from that presenter's generator. SelectRowByIndex
 * selects an item by its position and scrolls it into view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// Reaches a DataGrid's cells and selects its rows by index.
    /// </summary>
    public static class DataGridExtensions
    {
        /// <summary>
        /// The cell at a row and column index, scrolled into view when it is not yet generated.
        /// </summary>
        public static DataGridCell GetCell(DataGrid grid, int row, int column)
        {
            // GetCell returns null, without throwing, when the row container or its cells
            // presenter cannot be found.
            DataGridRow rowContainer = GetRow(grid, row);
            if (rowContainer == null)
            {
                return null;
            }

            DataGridCellsPresenter presenter = FindVisualChild<DataGridCellsPresenter>(rowContainer);
            if (presenter == null)
            {
                return null;
            }

            // The column index is a position among the presenter's generated cells.
            DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
            if (cell == null)
            {
                grid.ScrollIntoView(rowContainer.Item, grid.Columns[column]);
                cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
            }
            return cell;
        }

        public static void SelectRowByIndex(this DataGrid grid, int rowIndex)
        {
            // An index of -1 or of Items.Count or more leaves the selection as it is.
            if (rowIndex < 0 || rowIndex >= grid.Items.Count)
            {
                return;
            }

            object item = grid.Items[rowIndex];
            grid.SelectedItem = item;
            grid.ScrollIntoView(item);
        }

        private static DataGridRow GetRow(DataGrid grid, int index)
        {
            DataGridRow row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
            if (row == null)
            {
                grid.ScrollIntoView(grid.Items[index]);
                // UpdateLayout makes the grid generate the row it has just scrolled to, so the
                // second ContainerFromIndex call can find it.
                grid.UpdateLayout();
                row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
            }
            return row;
        }

        private static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                // The search is depth-first in child order: a child's own subtree is searched
                // before its next sibling, and the first match is returned.
                T found = (child as T) ?? FindVisualChild<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
