/*
 * Drives the client's MethodTransferViewModel the way the main window does, with a real
 * ServiceAccess that talks to the host shared through the collection's ServiceHostFixture.
 * EnterTransfer types the example in field by field. Edits reach the service without any explicit
 * calculate call, so each assertion reads the result right after the setter that should have
 * caused it. The tests then cover a custom flow, invalid compositions, service failures, saving
 * and loading, row rules, a pump change, import, the suggested hold and the options, each starting
 * from a fresh view model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrelor.ColumnCalculator.UI;
using Talrelor.ColumnCalculator.UI.CalculatorServiceRef;
using Xunit;

namespace ColumnCalculator.Tests
{
    /// <summary>
    /// The client's view model as the main window creates it, with the real ServiceAccess and the
    /// service host.
    /// </summary>
    [Collection("Calculator service")]
    public sealed class MethodTransferViewModelTests : IDisposable
    {
        /// <summary>
        /// Kept so that ServiceErrorsAreFlagged can stop the host and start it again.
        /// </summary>
        private readonly ServiceHostFixture host;
        /// <summary>
        /// xUnit makes one instance of the class for each test, so each test gets its own
        /// ServiceAccess, which Dispose releases.
        /// </summary>
        private readonly ServiceAccess serviceAccess = new ServiceAccess();

        public MethodTransferViewModelTests(ServiceHostFixture host)
        {
            this.host = host;
        }

        public void Dispose()
        {
            serviceAccess.Dispose();
        }

        /// <summary>
        /// As ColumnCalculatorMain creates it on first use and on Reset.
        /// </summary>
        private static MethodTransferViewModel NewViewModel(IServiceAccess serviceAccess)
        {
            return new MethodTransferViewModel(serviceAccess, new OriginalViewModel(), new TargetViewModel());
        }

        /// <summary>
        /// The TransferExample, entered field by field as a user does.
        /// </summary>
        private static ObservableCollectionEx<GradientEntryViewModel> EnterTransfer(MethodTransferViewModel viewModel)
        {
            OriginalViewModel original = viewModel.OriginalViewModel;
            original.Column.ID = 0.46;
            original.Column.Length = 15;
            original.Column.ParticleSize = 0.0005;
            original.Method.InjectionVolume = 0.02;
            original.Method.Temperature = 30;
            original.Method.RunTime = 20;
            original.System.DwellVolume = 1.0;
            // Only the target's column and dwell volume are entered; the target's method and flow
            // come back as results.
            viewModel.TargetViewModel.Column.ID = 0.21;
            viewModel.TargetViewModel.Column.Length = 5;
            viewModel.TargetViewModel.Column.ParticleSize = 0.00017;
            viewModel.TargetViewModel.System.DwellVolume = 0.1;

            ObservableCollectionEx<GradientEntryViewModel> rows = original.Method.GradientProfile.Entries;
            // Rows are added empty and then filled, so every field edit passes through the rows'
            // change notifications.
            rows.Add(new GradientEntryViewModel());
            rows[0].FlowRate = 1.0;
            rows[0].CompositionA = 95;
            rows[0].CompositionB = 5;
            rows.Add(new GradientEntryViewModel());
            // Row 1 is given no FlowRate of its own; an added row takes the flow of the row before
            // it, as RowEditsFollowTheGradientRules checks.
            rows[1].Time = 10;
            rows[1].CompositionA = 5;
            rows[1].CompositionB = 95;
            return rows;
        }

        private static double[] Times(GradientParametersViewModel gradient)
        {
            // Times are rounded to nine places so the arrays compare exactly despite
            // floating-point error.
            return gradient.Entries.Select(e => Math.Round(e.Time, 9)).ToArray();
        }

        [Fact]
        public void TransferScalesTheMethodOntoTheTargetColumn()
        {
            MethodTransferViewModel viewModel = NewViewModel(serviceAccess);
            // Before any input, the target pressure keeps its NaN default.
            Assert.True(double.IsNaN(viewModel.TargetViewModel.System.Pressure));

            ObservableCollectionEx<GradientEntryViewModel> rows = EnterTransfer(viewModel);

            TargetViewModel target = viewModel.TargetViewModel;
            Assert.False(viewModel.HasCalculationError);
            Assert.False(viewModel.HasSolventCountError);
            Assert.Equal(TransferExample.InjectionVolume, target.Method.InjectionVolume, 9);
            Assert.Equal(TransferExample.ScaledFlowRate, target.ScaledFlowRate, 9);
            Assert.Equal(TransferExample.RunTime, target.Method.RunTime, 9);
            // The target's smaller particles (0.00017 against 0.0005) must give a higher pressure
            // than the original's.
            Assert.True(target.System.Pressure > viewModel.OriginalViewModel.System.Pressure);
            Assert.True(viewModel.OriginalViewModel.System.Pressure > 0);
            Assert.Equal(new[] { 0.0, Math.Round(TransferExample.TargetSegmentTime, 9) }, Times(target.Method.GradientProfile));
            Assert.Equal(95.0, target.Method.GradientProfile.Entries[1].CompositionB);
            Assert.Equal(TransferExample.PreInjectorDelay, target.Method.GradientProfile.PreInjectorDelay, 9);
            // Line B reads Acetonitrile even though EnterTransfer names no solvent.
            Assert.Equal("Acetonitrile", target.Method.GradientProfile.SolventLineB.Name);
            // The segment's ColumnVolumes is written back onto the original's row 1.
            Assert.Equal(TransferExample.SegmentColumnVolumes, rows[1].ColumnVolumes, 9);
        }

        [Fact]
        public void CustomFlowRateDrivesTheTarget()
        {
            MethodTransferViewModel viewModel = NewViewModel(serviceAccess);
            EnterTransfer(viewModel);

            // With a custom 0.5 flow, the run time scales by ScaledFlowRate / 0.5, and the target
            // rows run at 0.5.
            viewModel.TargetViewModel.UseCalculatedFlowRate = false;
            viewModel.TargetViewModel.CustomFlowRate = 0.5;

            Assert.Equal(TransferExample.RunTime * TransferExample.ScaledFlowRate / 0.5, viewModel.TargetViewModel.Method.RunTime, 9);
            Assert.Equal(0.5, viewModel.TargetViewModel.Method.GradientProfile.Entries[1].FlowRate);
        }

        /// <summary>
        /// Wraps another IServiceAccess and counts its DoCalculate calls, so a test can tell
        /// whether an edit reached the service.
        /// </summary>
        private sealed class CountingServiceAccess : IServiceAccess
        {
            private readonly IServiceAccess serviceAccess;

            internal CountingServiceAccess(IServiceAccess serviceAccess)
            {
                this.serviceAccess = serviceAccess;
            }

            internal int Calls { get; private set; }

            public Results DoCalculate(bool isGradient, OriginalSeparation original, TargetSeparation target)
            {
                Calls++;
                return serviceAccess.DoCalculate(isGradient, original, target);
            }

            public List<string> GetKnownSolvents()
            {
                return serviceAccess.GetKnownSolvents();
            }
        }

        [Fact]
        public void InvalidCompositionShowsNaNPressuresWithoutCallingTheService()
        {
            CountingServiceAccess counting = new CountingServiceAccess(serviceAccess);
            MethodTransferViewModel viewModel = NewViewModel(counting);
            ObservableCollectionEx<GradientEntryViewModel> rows = EnterTransfer(viewModel);
            // The calls made while entering the example serve as the baseline.
            int calls = counting.Calls;

            // With A at 5, setting B to 90 makes row 1 add up to 95, an invalid composition.
            rows[1].CompositionB = 90;

            // The count does not move, and both pressures fall back to NaN.
            Assert.Equal(calls, counting.Calls);
            Assert.True(double.IsNaN(viewModel.OriginalViewModel.System.Pressure));
            Assert.True(double.IsNaN(viewModel.TargetViewModel.System.Pressure));
        }

        [Fact]
        public void ServiceErrorsAreFlagged()
        {
            MethodTransferViewModel viewModel = NewViewModel(serviceAccess);
            ObservableCollectionEx<GradientEntryViewModel> rows = EnterTransfer(viewModel);

            // Acetonitrile on B and methanol on C.
            rows[1].CompositionB = 45;
            rows[1].CompositionC = 50;
            // A multiple-organics answer sets only HasSolventCountError, not HasCalculationError.
            Assert.True(viewModel.HasSolventCountError);
            Assert.False(viewModel.HasCalculationError);

            // With the host stopped, the next edit's call fails and sets HasCalculationError;
            // finally restarts the host so the later tests in the collection still find it.
            host.Stop();
            try
            {
                rows[1].Time = 12;
                Assert.True(viewModel.HasCalculationError);
            }
            finally
            {
                host.Start();
            }

            // As the main window goes on when it could not create its ServiceAccess.
            MethodTransferViewModel withoutService = NewViewModel(null);
            // A null ServiceAccess also ends in HasCalculationError once input arrives.
            EnterTransfer(withoutService);
            Assert.True(withoutService.HasCalculationError);
        }

        [Fact]
        public void SavedEntriesLoadAndGoOn()
        {
            MethodTransferViewModel viewModel = NewViewModel(serviceAccess);
            EnterTransfer(viewModel);
            viewModel.OriginalViewModel.Method.GradientProfile.Pump = PumpType.Quaternary;
            viewModel.OptionsViewModel.PUnits = UnitsOfPressure.bar;
            viewModel.OptionsViewModel.ShowGradientCompensation = true;
            viewModel.OptionsViewModel.IsSystemOnlyPressureVisible = true;
            // A unique folder under the temp path for each run, which finally deletes together
            // with its file.
            string folder = Path.Combine(Path.GetTempPath(), "ColumnCalculator.Tests." + Guid.NewGuid());

            try
            {
                // The whole view model is written out as JSON and read back as a new instance.
                Serializer.Serialize(viewModel, folder, "data.json");
                MethodTransferViewModel loaded = Serializer.Deserialize<MethodTransferViewModel>(Path.Combine(folder, "data.json"));
                // Initialize connects the loaded instance to the service before it is edited.
                loaded.Initialize(serviceAccess, true);

                GradientParametersViewModel gradient = loaded.OriginalViewModel.Method.GradientProfile;
                Assert.Equal(new[] { 0.0, 10.0 }, Times(gradient));
                Assert.Equal(new[] { 95.0, 5.0 }, gradient.Entries.Select(e => e.CompositionA));
                // The solvent lines come back by name, including Methanol on C and Water on D,
                // which this test never set.
                Assert.Equal(new[] { "Water", "Acetonitrile", "Methanol", "Water" },
                             new[] { gradient.SolventLineA.Name, gradient.SolventLineB.Name, gradient.SolventLineC.Name, gradient.SolventLineD.Name });
                Assert.Equal(PumpType.Quaternary, gradient.Pump);
                Assert.Equal(0.46, loaded.OriginalViewModel.Column.ID);
                Assert.Equal(0.1, loaded.TargetViewModel.System.DwellVolume);
                Assert.Equal(UnitsOfPressure.bar, loaded.OptionsViewModel.PUnits);
                Assert.True(loaded.OptionsViewModel.ShowGradientCompensation);
                Assert.True(loaded.OptionsViewModel.IsSystemOnlyPressureVisible);
                // The loaded target shows the same run time as before it was saved.
                Assert.Equal(TransferExample.RunTime, loaded.TargetViewModel.Method.RunTime, 9);

                // Doubling the original segment to 20 min doubles the target's segment time, so
                // the loaded rows still report their edits.
                gradient.Entries[1].Time = 20;
                Assert.Equal(2 * TransferExample.TargetSegmentTime, loaded.TargetViewModel.Method.GradientProfile.Entries[1].Time, 9);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void RowEditsFollowTheGradientRules()
        {
            MethodTransferViewModel viewModel = NewViewModel(serviceAccess);
            ObservableCollectionEx<GradientEntryViewModel> rows = EnterTransfer(viewModel);

            rows.Add(new GradientEntryViewModel());
            // The new row comes in at time 11, after row 1's 10, and carries row 1's flow of 1.0
            // and its 5/95 composition.
            Assert.Equal(new[] { 11.0, 1.0, 5.0, 95.0 }, new[] { rows[2].Time, rows[2].FlowRate, rows[2].CompositionA, rows[2].CompositionB });

            // A flow edit on one row spreads to every row, and a Curve edit spreads to every row
            // on both sides; halving the flow halves the scaled flow rate.
            rows[2].FlowRate = 0.5;
            rows[1].Curve = 3;
            Assert.All(rows, row => Assert.Equal(0.5, row.FlowRate));
            Assert.All(rows, row => Assert.Equal(3, row.Curve));
            Assert.All(viewModel.TargetViewModel.Method.GradientProfile.Entries, row => Assert.Equal(3, row.Curve));
            Assert.Equal(TransferExample.ScaledFlowRate / 2, viewModel.TargetViewModel.ScaledFlowRate, 9);
        }

        [Fact]
        public void PumpChangeToBinaryFoldsLinesCAndDIntoB()
        {
            MethodTransferViewModel viewModel = NewViewModel(serviceAccess);
            ObservableCollectionEx<GradientEntryViewModel> rows = EnterTransfer(viewModel);
            GradientParametersViewModel gradient = viewModel.OriginalViewModel.Method.GradientProfile;
            // The pump is switched to quaternary first so that lines C and D can hold 20 and 10.
            gradient.Pump = PumpType.Quaternary;
            rows[0].CompositionA = 40;
            rows[0].CompositionB = 30;
            rows[0].CompositionC = 20;
            rows[0].CompositionD = 10;

            // Going back to binary folds C and D into B, 30 + 20 + 10 = 60, and no solvent-count
            // error follows.
            gradient.Pump = PumpType.Binary;

            Assert.Equal(new[] { 40.0, 60.0, 0.0, 0.0 }, new[] { rows[0].CompositionA, rows[0].CompositionB, rows[0].CompositionC, rows[0].CompositionD });
            Assert.False(viewModel.HasSolventCountError);
        }

        [Fact]
        public void ImportGradientReplacesFromTheIndexAndAppendsTheRest()
        {
            MethodTransferViewModel viewModel = NewViewModel(serviceAccess);
            ObservableCollectionEx<GradientEntryViewModel> rows = EnterTransfer(viewModel);
            rows.Add(new GradientEntryViewModel());
            GradientEntryViewModel first = rows[0];
            // Four rows at 2, 4, 6 and 8 min, with A = 100 − 10 × time, which gives 80, 60, 40 and
            // 20.
            IEnumerable<GradientEntryViewModel> pasted = new[] { 2.0, 4.0, 6.0, 8.0 }.Select(time =>
                new GradientEntryViewModel { Time = time, FlowRate = 1.0, CompositionA = 100 - 10 * time, CompositionB = 10 * time });

            // Importing at index 1 replaces rows 1 and 2 and appends the other two rows, while row
            // 0 stays the same object.
            viewModel.ImportGradient(pasted, 1);

            Assert.Same(first, rows[0]);
            Assert.Equal(new[] { 0.0, 2.0, 4.0, 6.0, 8.0 }, rows.Select(row => row.Time));
            Assert.Equal(new[] { 95.0, 80.0, 60.0, 40.0, 20.0 }, rows.Select(row => row.CompositionA));
            Assert.Equal(5, viewModel.TargetViewModel.Method.GradientProfile.Entries.Count);

            // Imported rows report their edits.
            rows[4].Time = 16;
            // Row 4 at 16 min maps to 16 × TargetSegmentTime / 10 on the target, the same scaling
            // as the 10 min row.
            Assert.Equal(16 * TransferExample.TargetSegmentTime / 10, viewModel.TargetViewModel.Method.GradientProfile.Entries[4].Time, 9);
        }

        [Fact]
        public void SuggestedHoldInsertsAndRemovesItsRow()
        {
            MethodTransferViewModel viewModel = NewViewModel(serviceAccess);
            EnterTransfer(viewModel);
            // Less dwell on the target than the original's, scaled: 1.0 × Vt/Vo = 0.0694707 mL.
            viewModel.TargetViewModel.System.DwellVolume = 0;
            GradientParametersViewModel gradient = viewModel.TargetViewModel.Method.GradientProfile;
            Assert.Equal(0.0694706994, gradient.SuggestedHold, 9);
            // The hold volume divided by the target's scaled flow gives the time the hold row
            // shifts the later rows.
            double shift = gradient.SuggestedHold / TransferExample.ScaledFlowRate;

            // Checking the hold inserts a row at that shift carrying row 0's 95 % A and moves the
            // segment end by the same amount; unchecking it takes the row out again.
            viewModel.IsSuggestedHoldChecked = true;
            Assert.Equal(new[] { 0.0, Math.Round(shift, 9), Math.Round(TransferExample.TargetSegmentTime + shift, 9) }, Times(gradient));
            Assert.Equal(new[] { 95.0, 95.0, 5.0 }, gradient.Entries.Select(e => e.CompositionA));

            viewModel.IsSuggestedHoldChecked = false;
            Assert.Equal(new[] { 0.0, Math.Round(TransferExample.TargetSegmentTime, 9) }, Times(gradient));
        }

        [Fact]
        public void OptionsResetPorosityAndEnableCompensation()
        {
            MethodTransferViewModel viewModel = NewViewModel(serviceAccess);
            EnterTransfer(viewModel);
            viewModel.OptionsViewModel.IsPorosityVisible = true;
            // Porosity is set to the smallest factor offered; hiding the option then resets it to
            // 0.66, which must shorten the target run time.
            viewModel.OriginalViewModel.Column.PorosityFactor = viewModel.PorosityFactors.Values.Min();
            double runTime = viewModel.TargetViewModel.Method.RunTime;

            viewModel.OptionsViewModel.IsPorosityVisible = false;
            Assert.Equal(0.66, viewModel.OriginalViewModel.Column.PorosityFactor);
            Assert.True(viewModel.TargetViewModel.Method.RunTime < runTime);

            // Compensation stays disabled while the columns differ and turns on once the target's
            // ID, length and particle size match the original's.
            viewModel.OptionsViewModel.ShowGradientCompensation = true;
            Assert.False(viewModel.EnableGradientCompensation);
            viewModel.TargetViewModel.Column.ID = 0.46;
            viewModel.TargetViewModel.Column.Length = 15;
            viewModel.TargetViewModel.Column.ParticleSize = 0.0005;
            Assert.True(viewModel.EnableGradientCompensation);
        }
    }
}
