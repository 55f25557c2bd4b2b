using System;
using System.IO;

namespace Talrelor.ColumnCalculator
{
    /// <summary>
    /// Appends errors to ColumnCalculator.log in the user's temp folder, where a user can find the
    /// file and send it on. A failure to write is dropped, so logging never throws.
    /// </summary>
    public static class Logger
    {
        private static readonly string logFile = Path.Combine(Path.GetTempPath(), "ColumnCalculator.log");
        private static readonly object logLock = new object();

        public static void Error(Exception exception, string source)
        {
            Error(exception.ToString(), source);
        }

        public static void Error(string message, string source)
        {
            try
            {
                lock (logLock)
                {
                    File.AppendAllText(logFile, String.Format("{0:u} ERROR {1}: {2}{3}", DateTime.Now, source, message, Environment.NewLine));
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
