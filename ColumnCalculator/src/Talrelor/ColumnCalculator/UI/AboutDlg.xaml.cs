/*
 * Builds the about window and, once InitializeComponent has created versionText, fills it by
 * formatting the About_Version resource with the executing assembly's version.
 */
using System;
using System.Reflection;
using System.Windows;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public partial class AboutDlg : Window
    {
        public AboutDlg()
        {
            InitializeComponent();
            this.versionText.Text = String.Format(Properties.Resources.About_Version, Assembly.GetExecutingAssembly().GetName().Version);
        }
    }
}
