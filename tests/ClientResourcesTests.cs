using System.Collections;
using System.Linq;
using System.Reflection;
using System.Resources;
using Talrelor.ColumnCalculator.UI;
using Talrelor.ColumnCalculator.UI.Properties;
using Xunit;

namespace ColumnCalculator.Tests
{
    /// <summary>
    /// What the client exe must carry for WPF to start it: the compiled main window where App's
    /// StartupUri ("ColumnCalculatorMain.xaml") points, and every string the code names.
    /// </summary>
    public class ClientResourcesTests
    {
        [Fact]
        public void MainWindowPageAndStringsAreInTheExe()
        {
            Assembly client = typeof(MethodTransferViewModel).Assembly;
            using (ResourceReader pages = new ResourceReader(client.GetManifestResourceStream("ColumnCalculator.g.resources")))
            {
                Assert.Contains("columncalculatormain.baml", pages.Cast<DictionaryEntry>().Select(page => (string)page.Key));
            }

            Assert.All(typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)),
                       text => Assert.False(string.IsNullOrEmpty((string)text.GetValue(null)), text.Name));
        }
    }
}
