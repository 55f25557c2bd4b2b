using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace ColumnCalculator.Tests
{
    /// <summary>
    /// Runs the Calculator Services exe under mono-service, as the README starts it, on the
    /// loopback endpoint of its App.config.
    /// </summary>
    public sealed class ServiceHostFixture : IDisposable
    {
        internal const int PORT = 8731;

        /// <summary>
        /// Each fixture instance gets its own lock file name, so separate runs do not share one.
        /// </summary>
        private readonly string lockFile = Path.Combine(Path.GetTempPath(), "ColumnCalculator.Tests." + Guid.NewGuid() + ".lock");
        private Process process;

        public ServiceHostFixture()
        {
            Start();
        }

        public void Start()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Talrelor.ColumnCalculator.Services.exe");
            // --no-daemon keeps mono-service in the foreground, so the returned Process stays the
            // one that Kill ends.
            process = Process.Start(new ProcessStartInfo("mono-service", "--no-daemon -l:" + lockFile + " \"" + exe + "\"") { UseShellExecute = false });
            WaitFor(true);
        }

        public void Stop()
        {
            process.Kill();
            process.WaitForExit();
            File.Delete(lockFile);
            WaitFor(false);
        }

        public void Dispose()
        {
            Stop();
        }

        private static void WaitFor(bool listening)
        {
            // Tries up to 150 times, 200 ms apart, which is about 30 s plus connect time, before
            // throwing TimeoutException.
            for (int attempt = 0; attempt < 150; attempt++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", PORT))
                    {
                        if (listening) return;
                    }
                }
                catch (SocketException)
                {
                    if (!listening) return;
                }
                Thread.Sleep(200);
            }
            throw new TimeoutException("The calculator service did not " + (listening ? "start" : "stop"));
        }
    }

    [CollectionDefinition("Calculator service")]
    public class CalculatorServiceCollection : ICollectionFixture<ServiceHostFixture>
    {
    }
}
