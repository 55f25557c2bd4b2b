using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;

using Talrelor.ColumnCalculator;
using Talrelor.ColumnCalculator.UI;
using Microsoft.Win32;


namespace ColumnCalculator
{
	public partial class App : Application
	{

        #region OnStartup
        /// <summary>
        /// The handler is attached first, so failures during culture setup are logged too. Logging
        /// does not stop the process from terminating.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

	        base.OnStartup(e);

			// An installed data system decides the language, and arguments are read only when its
			// key is absent. A missing SetupVersion, or a suffix other than the four listed,
			// leaves the culture as it is.
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Empower"))
			{
				if (key != null)
				{
					var setupVersion = (string)key.GetValue("SetupVersion") ?? string.Empty;
					if (setupVersion.EndsWith("-J"))
					{
						ConfigureCulture("ja");
					}
					else if (setupVersion.EndsWith("-K"))
					{
						ConfigureCulture("ko");
					}
					else if (setupVersion.EndsWith("-C"))
					{
						ConfigureCulture("zh-CHS");
					}
					else if (setupVersion.EndsWith("-X"))
					{
						ConfigureCulture("en-US");
					}
				}
				//Elseif use the arguments in the args property.
				else if (e.Args.Count() > 0)
				{
					// Takes the text after the first "culture=" in the first argument containing
					// it. Example: "/culture=ja" gives "ja".
					var cultureArg = e.Args.Where(x => x.Contains("culture=")).FirstOrDefault();
					if (!string.IsNullOrEmpty(cultureArg))
						ConfigureCulture(cultureArg.Substring(cultureArg.IndexOf("culture=") + "culture=".Length));
				}
				else
				{
					// WPF bindings format with the current culture here, and with the chosen one
					// after ConfigureCulture.
					FrameworkElement.LanguageProperty.OverrideMetadata(typeof (FrameworkElement),
					                                                   new FrameworkPropertyMetadata(
					                                                       System.Windows.Markup.XmlLanguage.GetLanguage(
					                                                           CultureInfo.CurrentCulture.IetfLanguageTag)));
				}
			}
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Logger.Error(e.ExceptionObject.ToString(), "App UNHANDLED");
        }
        #endregion

		#region ConfigureCulture
		/// <summary>
		/// CreateSpecificCulture turns a neutral name such as "ja" into a specific culture. The NaN
		/// symbol is replaced with the invariant one, so NaN formats the same in every language.
		/// The element language follows, so WPF bindings format with the culture too.
		/// </summary>
		private static void ConfigureCulture( string cultureName )
		{
			var culture = CultureInfo.CreateSpecificCulture( cultureName );
			culture.NumberFormat.NaNSymbol = CultureInfo.InvariantCulture.NumberFormat.NaNSymbol;
			System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
			FrameworkElement.LanguageProperty.OverrideMetadata(typeof (FrameworkElement),
			                                                   new FrameworkPropertyMetadata(
			                                                       System.Windows.Markup.XmlLanguage.GetLanguage(culture.IetfLanguageTag)));
		}
		#endregion

	}
}
