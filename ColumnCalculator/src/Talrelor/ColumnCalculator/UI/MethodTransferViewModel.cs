/*
 * Keeps an original and a target parameter set in step by sending both to a calculation service
 * and writing the results back. Change notifications from the original's column, method, system,
 * gradient and rows, from the target's column, system and view model, and from the options, are
 * routed to handlers. Most of these handlers end in Calculate. Calculate converts both sides to
 * service models, calls the service, and copies the returned values into the target and the
 * per-row values into the original rows. Nothing is calculated until Initialize has set
 * isInitialized. Bulk edits detach all handlers first and attach them again afterwards, so the
 * edit's own writes do not re-enter the handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Talrelor.ColumnCalculator.UI.CalculatorServiceRef;
using Talrelor.ColumnCalculator.UI.Properties;

namespace Talrelor.ColumnCalculator.UI
{
    public class MethodTransferViewModel : ViewModelBase, IDisposable
    {
        private IServiceAccess serviceAccess;
        /// <summary>
        /// Stays false until Initialize runs, so Calculate does nothing while properties are set
        /// during deserialization or construction.
        /// </summary>
        private bool isInitialized = false;
        private Dictionary<string, double> porosityFactors;
        private List<SolventViewModel> availableSolvents;
        /// <summary>
        /// Tracks whether the extra hold row sits at index 1 of the target gradient; Calculate
        /// resets it to false before every run.
        /// </summary>
        private bool isSuggestedHoldChecked;
        private bool hasSolventCountError;
        private bool hasCalculationError;

        private OptionsViewModel optionsViewModel;
        private OriginalViewModel originalViewModel;
        private TargetViewModel targetViewModel;

        /// <summary>
        /// Copies the first target row and inserts the copy at index 1 with its time moved by
        /// SuggestedHold / FlowRate, then shifts every later row by the same amount. Example:
        /// SuggestedHold 2, flow rate 0.5, first row at time 0 gives a hold row at time 4, and a
        /// row that was at 10 moves to 14.
        /// </summary>
        private void InsertSuggestedHold()
        {
            GradientParametersViewModel gradient = TargetViewModel.Method.GradientProfile;
            // With no rows there is nothing to copy, so no hold is inserted.
            if (gradient.Entries.Count < 1)
            {
                return;
            }

            GradientEntryViewModel suggestedHoldInitialEntry = new GradientEntryViewModel(gradient.Entries[0]);
            double timeDifferenceDueToSuggestedHold = gradient.SuggestedHold / suggestedHoldInitialEntry.FlowRate;

            suggestedHoldInitialEntry.Time = gradient.Entries[0].Time + timeDifferenceDueToSuggestedHold;
            suggestedHoldInitialEntry.ColumnVolumes = gradient.SuggestedHold;
            gradient.Entries.Insert(1, suggestedHoldInitialEntry);

            // Starts at 2 to skip the first row and the newly inserted hold row.
            for (int entryIdx = 2; entryIdx < gradient.Entries.Count; entryIdx++)
            {
                gradient.Entries[entryIdx].Time += timeDifferenceDueToSuggestedHold;
            }
        }

        /// <summary>
        /// Undoes InsertSuggestedHold by reading the shift from the gap between rows 0 and 1, so it
        /// relies on row 1 being the inserted hold row. Example: rows at 0 and 4 give a shift of 4,
        /// and every later row moves back by 4.
        /// </summary>
        private void RemoveSuggestedHold()
        {
            GradientParametersViewModel gradient = TargetViewModel.Method.GradientProfile;
            // Fewer than two rows means there is no hold row to remove.
            if (gradient.Entries.Count < 2)
            {
                return;
            }

            double timeDifferenceDueToSuggestedHold = gradient.Entries[1].Time - gradient.Entries[0].Time;
            gradient.Entries.RemoveAt(1);

            for (int entryIdx = 1; entryIdx < gradient.Entries.Count; entryIdx++)
            {
                gradient.Entries[entryIdx].Time -= timeDifferenceDueToSuggestedHold;
            }
        }

        /// <summary>
        /// Replaces every original row with the given entries. Handlers are detached so that Clear
        /// and each Add do not run AutoPopulate, which would overwrite imported values with the
        /// previous row's, and do not run one Calculate per row; a single Calculate runs at the
        /// end.
        /// </summary>
        internal void ImportGradient(IEnumerable<GradientEntryViewModel> newEntries)
        {
            UnSubscribeFromNotifications();

            this.OriginalViewModel.Method.GradientProfile.Entries.Clear(); 

            foreach (GradientEntryViewModel entry in newEntries)
            {
                this.OriginalViewModel.Method.GradientProfile.Entries.Add(entry);
            }

            SubscribeToNotifications();
            Calculate();
        }

        /// <summary>
        /// Writes entries from startIdx onward, replacing existing rows and appending once past the
        /// end; a negative startIdx appends all of them. Example: 3 rows and startIdx 2 with 3
        /// entries replaces row 2 and appends two rows, leaving 5.
        /// </summary>
        internal void ImportGradient(IEnumerable<GradientEntryViewModel> newEntries, int startIdx)
        {
            UnSubscribeFromNotifications();

            GradientParametersViewModel gradient = this.OriginalViewModel.Method.GradientProfile;
            foreach (GradientEntryViewModel entry in newEntries)
            {
                if (startIdx < 0)
                {
                    // Add entry
                    gradient.Entries.Add(entry);
                    // Setting startIdx to Count sends every later entry to the append branch as
                    // well.
                    startIdx = gradient.Entries.Count;
                }
                else if (startIdx < gradient.Entries.Count)
                {
                    // Replace entry
                    gradient.Entries[startIdx] = entry;
                    if (startIdx == 0)
                    {
                        // A row that replaces index 0 gets time 0, and that change is made on the
                        // passed entry object itself.
                        gradient.Entries[0].Time = 0;
                    }
                    startIdx++;
                }
                else
                {
                    // Add entry
                    gradient.Entries.Add(entry);
                    startIdx++;
                }
            }

            SubscribeToNotifications();
            Calculate();
        }

        [System.Web.Script.Serialization.ScriptIgnore]
        public Dictionary<string, double> PorosityFactors
        {
            get
            {
                return porosityFactors;
            }
            set
            {
                // Reference comparison: only a different dictionary instance raises the
                // notification.
                if (this.porosityFactors == value)
                {
                    return;
                }
                porosityFactors = value;
                this.OnPropertyChanged("PorosityFactors");
            }
        }

        [System.Web.Script.Serialization.ScriptIgnore]
        public List<SolventViewModel> AvailableSolvents
        {
            get
            {
                return availableSolvents;
            }
            set
            {
                if (this.availableSolvents == value)
                {
                    return;
                }
                availableSolvents = value;
                this.OnPropertyChanged("AvailableSolvents");
            }
        }

        [System.Web.Script.Serialization.ScriptIgnore]
        public bool IsSuggestedHoldChecked
        {
            get
            {
                return isSuggestedHoldChecked;
            }
            // Toggling inserts or removes the hold row in the target gradient. Returning early on
            // an unchanged value keeps a repeated true from inserting a second hold row.
            set
            {
                if (isSuggestedHoldChecked == value)
                {
                    return;
                }
                isSuggestedHoldChecked = value;
                if (isSuggestedHoldChecked)
                {
                    InsertSuggestedHold();
                }
                else
                {
                    RemoveSuggestedHold();
                }

                this.OnPropertyChanged("IsSuggestedHoldChecked");
            }
        }

        [System.Web.Script.Serialization.ScriptIgnore]
        public bool EnableGradientCompensation
        {
            // Computed on every read with no backing field, so the handlers raise its notification
            // themselves whenever the columns or the option may have changed.
            get
            {
                if ((this.originalViewModel.Column.Equals(this.targetViewModel.Column)) &&
                    (this.optionsViewModel.ShowGradientCompensation))
                {
                    return true;
                }

                return false;
            }
        }

        [System.Web.Script.Serialization.ScriptIgnore]
        public bool HasSolventCountError
        {
            get
            {
                return hasSolventCountError;
            }

            // Raises the notification on every set, even when the value is unchanged; Calculate
            // sets it on each successful service call.
            set
            {
                hasSolventCountError = value;
                this.OnPropertyChanged("HasSolventCountError");
            }
        }

        [System.Web.Script.Serialization.ScriptIgnore]
        public bool HasCalculationError
        {
            get
            {
                return hasCalculationError;
            }

            set
            {
                hasCalculationError = value;
                this.OnPropertyChanged("HasCalculationError");
            }
        }

        public OptionsViewModel OptionsViewModel
        {
            get { return optionsViewModel; }
            // Before Initialize, the Calculate call here returns at once.
            set
            {
                optionsViewModel = value;
                this.OnPropertyChanged("OptionsViewModel");
                Calculate();
            }
        }

        public OriginalViewModel OriginalViewModel
        {
            get { return originalViewModel; }
            set
            {
                originalViewModel = value;
                this.OnPropertyChanged("OriginalViewModel");
                Calculate();
            }
        }

        public TargetViewModel TargetViewModel
        {
            get { return targetViewModel; }
            set
            {
                targetViewModel = value;
                this.OnPropertyChanged("TargetViewModel");
                Calculate();
            }
        }

        /// <summary>
        /// Uses the given parameter sets and a new options view model, and initializes with
        /// fromStorage false so the default solvent lines are chosen.
        /// </summary>
        public MethodTransferViewModel(IServiceAccess serviceAccess, OriginalViewModel defaultOriginalParameters, TargetViewModel defaultTargetParameters)
        {
            this.originalViewModel = defaultOriginalParameters;
            this.targetViewModel = defaultTargetParameters;
            this.optionsViewModel = new OptionsViewModel();

            Initialize(serviceAccess, false);
        }

        /// <summary>
        /// Leaves every view model null; they must be assigned and Initialize(…, true) called
        /// before use, because SubscribeToNotifications dereferences all of them.
        /// </summary>
        public MethodTransferViewModel()
        {
            // Added for serialization purposes
        }

        /// <summary>
        /// Order matters: solvents are loaded before SetDefaultSolvents looks them up, and
        /// isInitialized is set before Calculate, which would otherwise do nothing. The first
        /// Calculate runs before any handler is attached.
        /// </summary>
        internal void Initialize(IServiceAccess serviceAccess, bool fromStorage)
        {
            try
            {
                this.serviceAccess = serviceAccess;
                InitializeAvailableSolvents(serviceAccess);
                InitializePorosity();

                if (!fromStorage)
                {
                    SetDefaultSolvents();
                }

                isInitialized = true;
                Calculate();
                SubscribeToNotifications();

                // Deserialized rows need their per-item handlers registered again so that row
                // edits raise ChildElementPropertyChanged.
                if (fromStorage)
                {
                    RegisterGridRowHandlers();
                }
            }
            catch (Exception e)
            {
                // Logs and rethrows, so a failed initialization reaches the caller, or the
                // constructor's caller.
                Logger.Error(e, "MethodTransferViewModel::Initialize");
                throw;
            }
        }

        /// <summary>
        /// Offers two porosity choices with fixed factors. The keys are resource strings, so their
        /// text follows the UI language.
        /// </summary>
        private void InitializePorosity()
        {
            this.porosityFactors = new Dictionary<string, double>();
            this.porosityFactors.Add(Resources.Porosity_Porous, 0.66);
            this.porosityFactors.Add(Resources.Porosity_SuperficiallyPorous, 0.49);
        }

        private void InitializeAvailableSolvents(IServiceAccess serviceAccess)
        {
            availableSolvents = new List<SolventViewModel>();

            // A null list, or no service access (the main window goes on without one), leaves no
            // solvents, and then every default solvent line is null.
            List<string> knownSolvents = (serviceAccess != null) ? serviceAccess.GetKnownSolvents() : null;
            if (knownSolvents != null)
            {
                foreach (string solventName in knownSolvents)
                {
                    availableSolvents.Add(SolventFactory.Create(solventName));
                }
            }
        }

        /// <summary>
        /// Looks solvents up by name, and a name that is not in the list gives a null line. Lines A
        /// and D both receive the same Water instance.
        /// </summary>
        private void SetDefaultSolvents()
        {
            GradientParametersViewModel gradient = originalViewModel.Method.GradientProfile;

            gradient.SolventLineA = availableSolvents.FirstOrDefault(s => s.Name == "Water");
            gradient.SolventLineB = availableSolvents.FirstOrDefault(s => s.Name == "Acetonitrile");
            gradient.SolventLineC = availableSolvents.FirstOrDefault(s => s.Name == "Methanol");
            gradient.SolventLineD = availableSolvents.FirstOrDefault(s => s.Name == "Water");
        }

        private void originalGradient_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A pump change first clears or merges the C and D compositions on every row, then
            // recalculates.
            if (e.PropertyName == "Pump")
            {
                ClearExtraSolventValues(originalViewModel.Method.GradientProfile.Entries, originalViewModel.Method.GradientProfile.Pump);
                Calculate();
            }
            else if ((e.PropertyName == "SolventLineA") ||
                    (e.PropertyName == "SolventLineB") ||
                    (e.PropertyName == "SolventLineC") ||
                    (e.PropertyName == "SolventLineD"))
            {
                Calculate();
            }
        }

        /// <summary>
        /// An edit to FlowRate or Curve on one row is copied to all rows before the recalculation.
        /// </summary>
        private void Entries_ChildElementPropertyChanged(ObservableCollectionEx<GradientEntryViewModel>.ChildElementPropertyChangedEventArgs e)
        {
            GradientEntryViewModel entry = e.ChildElement as GradientEntryViewModel;
            if (e.PropertyName == "FlowRate" && entry != null)
            {
                ApplyFlowRateToAllRows(entry.FlowRate);
            }
            else if (e.PropertyName == "Curve" && entry != null)
            {
                ApplyCurveToAllRows(entry.Curve);
            }

            // ApplyResults writes these four fields on every original row, so recalculating on
            // them would run Calculate again for each write.
            if (e.PropertyName == "ColumnVolumes" ||
                e.PropertyName == "DwellVolume" ||
                e.PropertyName == "Slope" ||
                e.PropertyName == "DeliveredSlope")
            {
                // Avoid a loop
                return;
            }

            // An invalid composition blanks both pressures with NaN instead of calling the
            // service.
            if (!this.OriginalViewModel.Method.GradientProfile.IsCompositionValid)
            {
                this.OriginalViewModel.System.Pressure = Double.NaN;
                this.TargetViewModel.System.Pressure = Double.NaN;
            }
            else
            {
                Calculate();
            }
        }

        /// <summary>
        /// Shared handler for the original view model, its column and method, and the target
        /// column: any property change recalculates.
        /// </summary>
        private void inputParams_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Calculate();

            this.OnPropertyChanged("EnableGradientCompensation");
        }

        private void originalGradientEntries_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A newly added row is filled from the row above it.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                AutoPopulate(e.NewStartingIndex);
            }

            Calculate();
        }

        private void targetViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these four target properties trigger a recalculation, while the gradient
            // compensation flag is refreshed for any target change.
            if (e.PropertyName == "UseCalculatedFlowRate" ||
                e.PropertyName == "CustomFlowRate" ||
                e.PropertyName == "SystemOnlyPressure" ||
                e.PropertyName == "MaxPressure")
            {
                Calculate();
            }

            this.OnPropertyChanged("EnableGradientCompensation");
        }

        private void System_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DwellVolume" ||
                e.PropertyName == "SystemOnlyPressure")
            {
                Calculate();
            }
        }

        private void optionsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Hiding porosity resets the original column's porosity and recalculates; showing it
            // again changes nothing here.
            if (e.PropertyName == "IsPorosityVisible" &&
                !this.OptionsViewModel.IsPorosityVisible)
            {
                this.OriginalViewModel.Column.ResetPorosity();
                Calculate();
            }
            else if (e.PropertyName == "ShowGradientCompensation")
            {
                this.OnPropertyChanged("EnableGradientCompensation");
            }
        }

        /// <summary>
        /// Copies flow rate, all four compositions and curve from the row above, and sets the time
        /// one unit later. Example: a previous row at time 5 gives 6. Row 0 is left as it is
        /// because it has no row above.
        /// </summary>
        private void AutoPopulate(int rowIdx)
        {
            if (rowIdx > originalViewModel.Method.GradientProfile.Entries.Count || rowIdx <= 0)
            {
                return;
            }

            GradientEntryViewModel row = originalViewModel.Method.GradientProfile.Entries[rowIdx];
            GradientEntryViewModel previousRow = originalViewModel.Method.GradientProfile.Entries[rowIdx - 1];

            row.FlowRate = previousRow.FlowRate;
            row.CompositionA = previousRow.CompositionA;
            row.CompositionB = previousRow.CompositionB;
            row.CompositionC = previousRow.CompositionC;
            row.CompositionD = previousRow.CompositionD;
            row.Curve = previousRow.Curve;
            row.Time = previousRow.Time + 1;
        }

        private void ApplyFlowRateToAllRows(double flowRate)
        {
            // Handlers are detached so that each row's FlowRate write does not re-enter
            // Entries_ChildElementPropertyChanged and start another pass over all rows.
            UnSubscribeFromNotifications();

            foreach (GradientEntryViewModel row in originalViewModel.Method.GradientProfile.Entries)
            {
                row.FlowRate = flowRate;
            }

            SubscribeToNotifications();
        }

        private void ApplyCurveToAllRows(int curve)
        {
            UnSubscribeFromNotifications();

            foreach (GradientEntryViewModel row in originalViewModel.Method.GradientProfile.Entries)
            {
                row.Curve = curve;
            }

            SubscribeToNotifications();
        }

        /// <summary>
        /// For a Binary pump, C and D are folded into B before they are cleared. Example: A 40, B
        /// 30, C 20, D 10 becomes B 60, C 0, D 0. For any other pump, C and D are set to 0 without
        /// being moved.
        /// </summary>
        private void ClearExtraSolventValues(ObservableCollectionEx<GradientEntryViewModel> entries, PumpType pump)
        {
            UnSubscribeFromNotifications();

            foreach (GradientEntryViewModel entry in entries)
            {
                if (pump == PumpType.Binary)
                {
                    entry.CompositionB = entry.CompositionB + entry.CompositionC + entry.CompositionD;
                }

                entry.CompositionC = 0;
                entry.CompositionD = 0;
            }

            SubscribeToNotifications();
        }

        /// <summary>
        /// Runs only after Initialize. An invalid original composition gives NaN pressures and no
        /// service call. The first argument asks for gradient handling whenever the original
        /// gradient is not isocratic.
        /// </summary>
        private void Calculate()
        {
            if (!isInitialized)
            {
                return;
            }

            if (!this.OriginalViewModel.Method.GradientProfile.IsCompositionValid)
            {
                this.OriginalViewModel.System.Pressure = Double.NaN;
                this.TargetViewModel.System.Pressure = Double.NaN;
                return;
            }

            // Clearing the hold first removes any hold row, so the target model sent to the
            // service never contains it.
            IsSuggestedHoldChecked = false;
            var originalSeparationModel = CalculatorServiceDataAdapter.ToModel(OriginalViewModel);
            var targetSeparationModel = CalculatorServiceDataAdapter.ToModel(TargetViewModel);

            // Reset before the call so that an earlier failure does not stay on screen after a
            // success.
            this.HasCalculationError = false;
            try
            {
                var results = this.serviceAccess.DoCalculate(!this.OriginalViewModel.Method.GradientProfile.IsIsocratic,
                                                            originalSeparationModel,
                                                            targetSeparationModel);
                if (results != null)
                {
                    ApplyResults(results);
                }

                // MULTIPLE_ORGANICS from the service is shown as a solvent count error, not a
                // calculation error. No result at all is a calculation error.
                this.HasSolventCountError = (results != null && results.Error == CalculatorServiceRef.ErrorType.MULTIPLE_ORGANICS);
                this.HasCalculationError = (results == null);
            }
            catch (Exception e)
            {
                Logger.Error(e, "MethodTransferViewModel::Calculate - failed");
                this.HasCalculationError = true;
            }
        }

        /// <summary>
        /// Copies the scalar results, then replaces the target gradient with one built from the
        /// results. It keeps the target's previous Pump, or Binary when there was no gradient.
        /// </summary>
        private void ApplyResults(CalculatorServiceRef.Results calculatorResults)
        {
            this.TargetViewModel.Method.InjectionVolume = calculatorResults.InjectionVolume;
            this.TargetViewModel.System.Pressure = calculatorResults.TargetSystemPressure;
            this.OriginalViewModel.System.Pressure = calculatorResults.OriginalSystemPressure;
            this.TargetViewModel.ScaledFlowRate = calculatorResults.ScaledFlowRate;

            this.TargetViewModel.Method.RunTime = calculatorResults.RunTime;
            PumpType originalPump = PumpType.Binary;
            if (this.TargetViewModel.Method.GradientProfile != null)
            {
                originalPump = this.TargetViewModel.Method.GradientProfile.Pump;
            }
            this.TargetViewModel.Method.GradientProfile = CalculatorServiceDataAdapter.FromModel(calculatorResults.GradientProfile);
            this.TargetViewModel.Method.GradientProfile.Pump = originalPump;

            if (calculatorResults.CalculatedSegmentsForOriginal != null)
            {
                // The per-segment list is read by original row index, so it must hold at least as
                // many items as the original has rows. These writes raise row notifications, which
                // the row handler ignores for these four fields.
                for (int segmentIdx = 0; segmentIdx < this.OriginalViewModel.Method.GradientProfile.Entries.Count(); segmentIdx++)
                {
                    GradientEntryViewModel entry = this.OriginalViewModel.Method.GradientProfile.Entries[segmentIdx];
                    entry.ColumnVolumes = calculatorResults.CalculatedSegmentsForOriginal[segmentIdx].ColumnVolumes;
                    entry.DwellVolume = calculatorResults.CalculatedSegmentsForOriginal[segmentIdx].SegmentDwellVolume;
                    entry.Slope = calculatorResults.CalculatedSegmentsForOriginal[segmentIdx].SegmentSlope;
                    entry.DeliveredSlope = calculatorResults.CalculatedSegmentsForOriginal[segmentIdx].SegmentDeliveredSlope;
                }
            }

            // use same solvents as original
            GradientParametersViewModel originalGradient = originalViewModel.Method.GradientProfile;
            this.TargetViewModel.Method.GradientProfile.SolventLineA = originalGradient.SolventLineA;
            this.TargetViewModel.Method.GradientProfile.SolventLineB = originalGradient.SolventLineB;
            this.TargetViewModel.Method.GradientProfile.SolventLineC = originalGradient.SolventLineC;
            this.TargetViewModel.Method.GradientProfile.SolventLineD = originalGradient.SolventLineD;

            // The first original row's curve is copied to every target row, so the original must
            // have at least one row.
            int curve = originalViewModel.Method.GradientProfile.Entries[0].Curve;
            this.TargetViewModel.Method.GradientProfile.Entries.ToList().ForEach(ge => ge.Curve = curve);
        }

        /// <summary>
        /// Must attach exactly the handlers that UnSubscribeFromNotifications detaches. Calling it
        /// twice without a detach in between attaches each handler twice. Only the original's
        /// gradient and rows are watched, not the target's.
        /// </summary>
        private void SubscribeToNotifications()
        {
            originalViewModel.PropertyChanged += inputParams_PropertyChanged;
            originalViewModel.Column.PropertyChanged += inputParams_PropertyChanged;
            originalViewModel.Method.PropertyChanged += inputParams_PropertyChanged;
            originalViewModel.System.PropertyChanged += System_PropertyChanged;
            targetViewModel.System.PropertyChanged += System_PropertyChanged;
            targetViewModel.Column.PropertyChanged += inputParams_PropertyChanged;
            targetViewModel.PropertyChanged += targetViewModel_PropertyChanged;
            originalViewModel.Method.GradientProfile.PropertyChanged += originalGradient_PropertyChanged;
            originalViewModel.Method.GradientProfile.Entries.CollectionChanged += originalGradientEntries_Changed;
            originalViewModel.Method.GradientProfile.Entries.ChildElementPropertyChanged += Entries_ChildElementPropertyChanged;
            optionsViewModel.PropertyChanged += optionsViewModel_PropertyChanged;
        }

        private void UnSubscribeFromNotifications()
        {
            originalViewModel.PropertyChanged -= inputParams_PropertyChanged;
            originalViewModel.Column.PropertyChanged -= inputParams_PropertyChanged;
            originalViewModel.Method.PropertyChanged -= inputParams_PropertyChanged;
            originalViewModel.System.PropertyChanged -= System_PropertyChanged;
            targetViewModel.System.PropertyChanged -= System_PropertyChanged;
            targetViewModel.Column.PropertyChanged -= inputParams_PropertyChanged;
            targetViewModel.PropertyChanged -= targetViewModel_PropertyChanged;
            originalViewModel.Method.GradientProfile.PropertyChanged -= originalGradient_PropertyChanged;
            originalViewModel.Method.GradientProfile.Entries.CollectionChanged -= originalGradientEntries_Changed;
            originalViewModel.Method.GradientProfile.Entries.ChildElementPropertyChanged -= Entries_ChildElementPropertyChanged;
            optionsViewModel.PropertyChanged -= optionsViewModel_PropertyChanged;
        }

        #region Set new handler after deserializing
        /// <summary>
        /// Used only from Initialize when the state comes from storage.
        /// </summary>
        private void RegisterGridRowHandlers()
        {
            this.originalViewModel.Method.GradientProfile.Entries.RegisterPropertyChangedOnAllItems();
        }
        #endregion

        #region IDisposable

        private bool disposed = false;

        /// <summary>
        /// Detaches all handlers so the child view models no longer call into this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The disposed flag keeps a second Dispose from detaching the handlers again.
            if (!disposed)
            {
                if (disposing)
                {
                    UnSubscribeFromNotifications();

                    disposed = true;
                }
            }
        }
        #endregion IDisposable
    }
}
