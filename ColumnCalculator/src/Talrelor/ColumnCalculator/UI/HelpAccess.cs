using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// Opens the help page shipped beside the exe in the user's browser.
    /// </summary>
    public static class HelpAccess
    {
        private const string HELP_FILE = @"Help\ColumnCalculatorHelp.html";

        public static void ShowHelp()
        {
            try
            {
                Process.Start(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), HELP_FILE));
            }
            catch (Exception exception)
            {
                Logger.Error(exception, "HelpAccess::ShowHelp");
            }
        }
    }
}
