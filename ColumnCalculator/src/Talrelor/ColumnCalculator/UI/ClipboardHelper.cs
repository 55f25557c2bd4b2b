using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// Puts a gradient on the clipboard as a tab-separated table, one row a line (time, flow rate,
    /// compositions A to D, curve), and reads such a table back as gradient rows.
    /// </summary>
    public static class ClipboardHelper
    {
        public static void SetDataToClipboard(GradientParametersViewModel gradient)
        {
            StringBuilder table = new StringBuilder();
            foreach (GradientEntryViewModel entry in gradient.Entries)
            {
                table.AppendLine(String.Join("\t", entry.Time, entry.FlowRate,
                    entry.CompositionA, entry.CompositionB, entry.CompositionC, entry.CompositionD, entry.Curve));
            }
            Clipboard.SetText(table.ToString());
        }

        /// <summary>
        /// Throws when a line is not such a row.
        /// </summary>
        public static IEnumerable<GradientEntryViewModel> GetDataFromClipboard()
        {
            List<GradientEntryViewModel> entries = new List<GradientEntryViewModel>();
            foreach (string line in Clipboard.GetText().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] cells = line.Split('\t');
                entries.Add(new GradientEntryViewModel
                {
                    Time = Double.Parse(cells[0], CultureInfo.CurrentCulture),
                    FlowRate = Double.Parse(cells[1], CultureInfo.CurrentCulture),
                    CompositionA = Double.Parse(cells[2], CultureInfo.CurrentCulture),
                    CompositionB = Double.Parse(cells[3], CultureInfo.CurrentCulture),
                    CompositionC = Double.Parse(cells[4], CultureInfo.CurrentCulture),
                    CompositionD = Double.Parse(cells[5], CultureInfo.CurrentCulture),
                    Curve = Int32.Parse(cells[6], CultureInfo.CurrentCulture)
                });
            }
            return entries;
        }
    }
}
