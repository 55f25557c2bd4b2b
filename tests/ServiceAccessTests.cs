/*
 * Checks the client's ServiceAccess end to end against the service process that ServiceHostFixture
 * runs, which every class in the "Calculator service" collection shares. Expected values come from
 * calling CalculatorService directly in this process with the service's own models.
 * TransferExample builds those models from the same inputs as the client models, so the client's
 * result must match the service's field by field. The last test stops the shared host and starts
 * it again before it returns.
 */
using System.IO;
using Talrelor.ColumnCalculator.UI;
using Talrelor.ColumnCalculator.UI.CalculatorServiceRef;
using Xunit;
using Service = Talrelor.ColumnCalculator.Services;

namespace ColumnCalculator.Tests
{
    /// <summary>
    /// The client's ServiceAccess against the service host.
    /// </summary>
    [Collection("Calculator service")]
    public class ServiceAccessTests
    {
        private readonly ServiceHostFixture host;

        /// <summary>
        /// xUnit passes in the one fixture instance created for the collection, and its Start and
        /// Stop let a test take the service down.
        /// </summary>
        public ServiceAccessTests(ServiceHostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void KnownSolventsAreTheServiceLibrary()
        {
            using (ServiceAccess access = new ServiceAccess())
            {
                // Assert.Equal compares the two sequences in order, so the service must list the
                // solvents in exactly this order.
                Assert.Equal(new[] { "Water", "Acetonitrile", "Methanol" }, access.GetKnownSolvents());
            }
        }

        [Fact]
        public void CalculateReturnsEveryFieldTheServiceComputed()
        {
            Service.Models.Results expected = new Service.CalculatorService().Calculate(true,
                TransferExample.ServiceOriginal(), TransferExample.ServiceTarget());

            Results results;
            using (ServiceAccess access = new ServiceAccess())
            {
                results = ((IServiceAccess)access).DoCalculate(true, TransferExample.ClientOriginal(), TransferExample.ClientTarget());
            }

            // Error has different types in the service and the generated client namespace, so the
            // two are compared by their string form. The doubles that follow are compared exactly,
            // so any rounding on the way through the service fails the test.
            Assert.Equal(expected.Error.ToString(), results.Error.ToString());
            Assert.Equal(expected.InjectionVolume, results.InjectionVolume);
            Assert.Equal(expected.ScaledFlowRate, results.ScaledFlowRate);
            Assert.Equal(expected.RunTime, results.RunTime);
            Assert.Equal(expected.OriginalColumnPressure, results.OriginalColumnPressure);
            Assert.Equal(expected.OriginalSystemPressure, results.OriginalSystemPressure);
            Assert.Equal(expected.TargetColumnPressure, results.TargetColumnPressure);
            Assert.Equal(expected.TargetSystemPressure, results.TargetSystemPressure);
            Assert.Equal(expected.GradientProfile.PreInjectorDelay, results.GradientProfile.PreInjectorDelay);
            Assert.Equal(expected.GradientProfile.SuggestedHold, results.GradientProfile.SuggestedHold);
            Assert.Equal(expected.GradientProfile.Entries.Count, results.GradientProfile.Entries.Count);
            for (int i = 0; i < expected.GradientProfile.Entries.Count; i++)
            {
                Service.Models.GradientEntry want = expected.GradientProfile.Entries[i];
                GradientEntry got = results.GradientProfile.Entries[i];
                Assert.Equal(new[] { want.Time, want.FlowRate, want.CompositionA, want.CompositionB, want.CompositionC, want.CompositionD,
                                     want.ColumnVolumes, want.SegmentDwellVolume, want.SegmentSlope, want.SegmentDeliveredSlope },
                             new[] { got.Time, got.FlowRate, got.CompositionA, got.CompositionB, got.CompositionC, got.CompositionD,
                                     got.ColumnVolumes, got.SegmentDwellVolume, got.SegmentSlope, got.SegmentDeliveredSlope });

                // Segments are read with the entry index, so CalculatedSegmentsForOriginal must
                // hold at least as many items as the gradient entries, or the indexer throws.
                Service.Models.CalculatedSegment wantSegment = expected.CalculatedSegmentsForOriginal[i];
                CalculatedSegment gotSegment = results.CalculatedSegmentsForOriginal[i];
                Assert.Equal(new[] { wantSegment.ColumnVolumes, wantSegment.SegmentDwellVolume, wantSegment.SegmentSlope, wantSegment.SegmentDeliveredSlope },
                             new[] { gotSegment.ColumnVolumes, gotSegment.SegmentDwellVolume, gotSegment.SegmentSlope, gotSegment.SegmentDeliveredSlope });
            }
        }

        [Fact]
        public void CalculateWithNoServiceListeningLogsAndReturnsNull()
        {
            string log = Path.Combine(Path.GetTempPath(), "ColumnCalculator.log");
            // Only text written after this length is checked, so lines left by earlier runs cannot
            // satisfy the assertion; a missing log counts as empty.
            long logLength = File.Exists(log) ? new FileInfo(log).Length : 0;
            host.Stop();
            try
            {
                using (ServiceAccess access = new ServiceAccess())
                {
                    Assert.Null(((IServiceAccess)access).DoCalculate(true, TransferExample.ClientOriginal(), TransferExample.ClientTarget()));
                }
            }
            finally
            {
                // Starting the host again in finally keeps it up for later tests in the
                // collection, even when the assertion above fails.
                host.Start();
            }

            using (FileStream stream = File.OpenRead(log))
            {
                // Skips the log content that was there before the call, so only this call's output
                // is searched.
                stream.Seek(logLength, SeekOrigin.Begin);
                Assert.Contains("ServiceAccess::DoCalculate - communication exception", new StreamReader(stream).ReadToEnd());
            }
        }
    }
}
