namespace Talrelor.ColumnCalculator.UI.CalculatorServiceRef {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OriginalSeparation", Namespace="http://schemas.datacontract.org/2004/07/Talrelor.ColumnCalculator.Services.Mod" +
        "els")]
    public class OriginalSeparation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Talrelor.ColumnCalculator.UI.CalculatorServiceRef.ColumnDefinition ColumnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double DwellVolumeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double FlowRateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Talrelor.ColumnCalculator.UI.CalculatorServiceRef.GradientParameters GradientProfileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double InjectionVolumeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double RunTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SystemOnlyPressureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TemperatureField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Talrelor.ColumnCalculator.UI.CalculatorServiceRef.ColumnDefinition Column {
            get {
                return this.ColumnField;
            }
            set {
                if ((object.ReferenceEquals(this.ColumnField, value) != true)) {
                    this.ColumnField = value;
                    this.RaisePropertyChanged("Column");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DwellVolume {
            get {
                return this.DwellVolumeField;
            }
            set {
                if ((this.DwellVolumeField.Equals(value) != true)) {
                    this.DwellVolumeField = value;
                    this.RaisePropertyChanged("DwellVolume");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowRate {
            get {
                return this.FlowRateField;
            }
            set {
                if ((this.FlowRateField.Equals(value) != true)) {
                    this.FlowRateField = value;
                    this.RaisePropertyChanged("FlowRate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Talrelor.ColumnCalculator.UI.CalculatorServiceRef.GradientParameters GradientProfile {
            get {
                return this.GradientProfileField;
            }
            set {
                if ((object.ReferenceEquals(this.GradientProfileField, value) != true)) {
                    this.GradientProfileField = value;
                    this.RaisePropertyChanged("GradientProfile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InjectionVolume {
            get {
                return this.InjectionVolumeField;
            }
            set {
                if ((this.InjectionVolumeField.Equals(value) != true)) {
                    this.InjectionVolumeField = value;
                    this.RaisePropertyChanged("InjectionVolume");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double RunTime {
            get {
                return this.RunTimeField;
            }
            set {
                if ((this.RunTimeField.Equals(value) != true)) {
                    this.RunTimeField = value;
                    this.RaisePropertyChanged("RunTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SystemOnlyPressure {
            get {
                return this.SystemOnlyPressureField;
            }
            set {
                if ((this.SystemOnlyPressureField.Equals(value) != true)) {
                    this.SystemOnlyPressureField = value;
                    this.RaisePropertyChanged("SystemOnlyPressure");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Temperature {
            get {
                return this.TemperatureField;
            }
            set {
                if ((this.TemperatureField.Equals(value) != true)) {
                    this.TemperatureField = value;
                    this.RaisePropertyChanged("Temperature");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ColumnDefinition", Namespace="http://schemas.datacontract.org/2004/07/Talrelor.ColumnCalculator.Services.Mod" +
        "els")]
    public class ColumnDefinition : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double LengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ParticleSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PorosityFactorField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Length {
            get {
                return this.LengthField;
            }
            set {
                if ((this.LengthField.Equals(value) != true)) {
                    this.LengthField = value;
                    this.RaisePropertyChanged("Length");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ParticleSize {
            get {
                return this.ParticleSizeField;
            }
            set {
                if ((this.ParticleSizeField.Equals(value) != true)) {
                    this.ParticleSizeField = value;
                    this.RaisePropertyChanged("ParticleSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PorosityFactor {
            get {
                return this.PorosityFactorField;
            }
            set {
                if ((this.PorosityFactorField.Equals(value) != true)) {
                    this.PorosityFactorField = value;
                    this.RaisePropertyChanged("PorosityFactor");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GradientParameters", Namespace="http://schemas.datacontract.org/2004/07/Talrelor.ColumnCalculator.Services.Mod" +
        "els")]
    public class GradientParameters : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<Talrelor.ColumnCalculator.UI.CalculatorServiceRef.GradientEntry> EntriesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PreInjectorDelayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SolventLine_AField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SolventLine_BField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SolventLine_CField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SolventLine_DField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SuggestedHoldField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Talrelor.ColumnCalculator.UI.CalculatorServiceRef.GradientEntry> Entries {
            get {
                return this.EntriesField;
            }
            set {
                if ((object.ReferenceEquals(this.EntriesField, value) != true)) {
                    this.EntriesField = value;
                    this.RaisePropertyChanged("Entries");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PreInjectorDelay {
            get {
                return this.PreInjectorDelayField;
            }
            set {
                if ((this.PreInjectorDelayField.Equals(value) != true)) {
                    this.PreInjectorDelayField = value;
                    this.RaisePropertyChanged("PreInjectorDelay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SolventLine_A {
            get {
                return this.SolventLine_AField;
            }
            set {
                if ((object.ReferenceEquals(this.SolventLine_AField, value) != true)) {
                    this.SolventLine_AField = value;
                    this.RaisePropertyChanged("SolventLine_A");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SolventLine_B {
            get {
                return this.SolventLine_BField;
            }
            set {
                if ((object.ReferenceEquals(this.SolventLine_BField, value) != true)) {
                    this.SolventLine_BField = value;
                    this.RaisePropertyChanged("SolventLine_B");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SolventLine_C {
            get {
                return this.SolventLine_CField;
            }
            set {
                if ((object.ReferenceEquals(this.SolventLine_CField, value) != true)) {
                    this.SolventLine_CField = value;
                    this.RaisePropertyChanged("SolventLine_C");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SolventLine_D {
            get {
                return this.SolventLine_DField;
            }
            set {
                if ((object.ReferenceEquals(this.SolventLine_DField, value) != true)) {
                    this.SolventLine_DField = value;
                    this.RaisePropertyChanged("SolventLine_D");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SuggestedHold {
            get {
                return this.SuggestedHoldField;
            }
            set {
                if ((this.SuggestedHoldField.Equals(value) != true)) {
                    this.SuggestedHoldField = value;
                    this.RaisePropertyChanged("SuggestedHold");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GradientEntry", Namespace="http://schemas.datacontract.org/2004/07/Talrelor.ColumnCalculator.Services.Mod" +
        "els")]
    public class GradientEntry : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ColumnVolumesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double CompositionAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double CompositionBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double CompositionCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double CompositionDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DoCompensateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double FlowRateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SegmentDeliveredSlopeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SegmentDwellVolumeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SegmentSlopeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TimeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ColumnVolumes {
            get {
                return this.ColumnVolumesField;
            }
            set {
                if ((this.ColumnVolumesField.Equals(value) != true)) {
                    this.ColumnVolumesField = value;
                    this.RaisePropertyChanged("ColumnVolumes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CompositionA {
            get {
                return this.CompositionAField;
            }
            set {
                if ((this.CompositionAField.Equals(value) != true)) {
                    this.CompositionAField = value;
                    this.RaisePropertyChanged("CompositionA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CompositionB {
            get {
                return this.CompositionBField;
            }
            set {
                if ((this.CompositionBField.Equals(value) != true)) {
                    this.CompositionBField = value;
                    this.RaisePropertyChanged("CompositionB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CompositionC {
            get {
                return this.CompositionCField;
            }
            set {
                if ((this.CompositionCField.Equals(value) != true)) {
                    this.CompositionCField = value;
                    this.RaisePropertyChanged("CompositionC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CompositionD {
            get {
                return this.CompositionDField;
            }
            set {
                if ((this.CompositionDField.Equals(value) != true)) {
                    this.CompositionDField = value;
                    this.RaisePropertyChanged("CompositionD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DoCompensate {
            get {
                return this.DoCompensateField;
            }
            set {
                if ((this.DoCompensateField.Equals(value) != true)) {
                    this.DoCompensateField = value;
                    this.RaisePropertyChanged("DoCompensate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowRate {
            get {
                return this.FlowRateField;
            }
            set {
                if ((this.FlowRateField.Equals(value) != true)) {
                    this.FlowRateField = value;
                    this.RaisePropertyChanged("FlowRate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SegmentDeliveredSlope {
            get {
                return this.SegmentDeliveredSlopeField;
            }
            set {
                if ((this.SegmentDeliveredSlopeField.Equals(value) != true)) {
                    this.SegmentDeliveredSlopeField = value;
                    this.RaisePropertyChanged("SegmentDeliveredSlope");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SegmentDwellVolume {
            get {
                return this.SegmentDwellVolumeField;
            }
            set {
                if ((this.SegmentDwellVolumeField.Equals(value) != true)) {
                    this.SegmentDwellVolumeField = value;
                    this.RaisePropertyChanged("SegmentDwellVolume");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SegmentSlope {
            get {
                return this.SegmentSlopeField;
            }
            set {
                if ((this.SegmentSlopeField.Equals(value) != true)) {
                    this.SegmentSlopeField = value;
                    this.RaisePropertyChanged("SegmentSlope");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Time {
            get {
                return this.TimeField;
            }
            set {
                if ((this.TimeField.Equals(value) != true)) {
                    this.TimeField = value;
                    this.RaisePropertyChanged("Time");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TargetSeparation", Namespace="http://schemas.datacontract.org/2004/07/Talrelor.ColumnCalculator.Services.Mod" +
        "els")]
    public class TargetSeparation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Talrelor.ColumnCalculator.UI.CalculatorServiceRef.ColumnDefinition ColumnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double DwellVolumeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double FlowRateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsFlowCalculatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SystemOnlyPressureField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Talrelor.ColumnCalculator.UI.CalculatorServiceRef.ColumnDefinition Column {
            get {
                return this.ColumnField;
            }
            set {
                if ((object.ReferenceEquals(this.ColumnField, value) != true)) {
                    this.ColumnField = value;
                    this.RaisePropertyChanged("Column");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DwellVolume {
            get {
                return this.DwellVolumeField;
            }
            set {
                if ((this.DwellVolumeField.Equals(value) != true)) {
                    this.DwellVolumeField = value;
                    this.RaisePropertyChanged("DwellVolume");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowRate {
            get {
                return this.FlowRateField;
            }
            set {
                if ((this.FlowRateField.Equals(value) != true)) {
                    this.FlowRateField = value;
                    this.RaisePropertyChanged("FlowRate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFlowCalculated {
            get {
                return this.IsFlowCalculatedField;
            }
            set {
                if ((this.IsFlowCalculatedField.Equals(value) != true)) {
                    this.IsFlowCalculatedField = value;
                    this.RaisePropertyChanged("IsFlowCalculated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SystemOnlyPressure {
            get {
                return this.SystemOnlyPressureField;
            }
            set {
                if ((this.SystemOnlyPressureField.Equals(value) != true)) {
                    this.SystemOnlyPressureField = value;
                    this.RaisePropertyChanged("SystemOnlyPressure");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Results", Namespace="http://schemas.datacontract.org/2004/07/Talrelor.ColumnCalculator.Services.Mod" +
        "els")]
    public class Results : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<Talrelor.ColumnCalculator.UI.CalculatorServiceRef.CalculatedSegment> CalculatedSegmentsForOriginalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<string> DebugInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Talrelor.ColumnCalculator.UI.CalculatorServiceRef.ErrorType ErrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Talrelor.ColumnCalculator.UI.CalculatorServiceRef.GradientParameters GradientProfileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double InjectionVolumeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double OriginalColumnPressureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double OriginalSystemPressureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double RunTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ScaledFlowRateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TargetColumnPressureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TargetSystemPressureField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Talrelor.ColumnCalculator.UI.CalculatorServiceRef.CalculatedSegment> CalculatedSegmentsForOriginal {
            get {
                return this.CalculatedSegmentsForOriginalField;
            }
            set {
                if ((object.ReferenceEquals(this.CalculatedSegmentsForOriginalField, value) != true)) {
                    this.CalculatedSegmentsForOriginalField = value;
                    this.RaisePropertyChanged("CalculatedSegmentsForOriginal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> DebugInfo {
            get {
                return this.DebugInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.DebugInfoField, value) != true)) {
                    this.DebugInfoField = value;
                    this.RaisePropertyChanged("DebugInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Talrelor.ColumnCalculator.UI.CalculatorServiceRef.ErrorType Error {
            get {
                return this.ErrorField;
            }
            set {
                if ((this.ErrorField.Equals(value) != true)) {
                    this.ErrorField = value;
                    this.RaisePropertyChanged("Error");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Talrelor.ColumnCalculator.UI.CalculatorServiceRef.GradientParameters GradientProfile {
            get {
                return this.GradientProfileField;
            }
            set {
                if ((object.ReferenceEquals(this.GradientProfileField, value) != true)) {
                    this.GradientProfileField = value;
                    this.RaisePropertyChanged("GradientProfile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InjectionVolume {
            get {
                return this.InjectionVolumeField;
            }
            set {
                if ((this.InjectionVolumeField.Equals(value) != true)) {
                    this.InjectionVolumeField = value;
                    this.RaisePropertyChanged("InjectionVolume");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OriginalColumnPressure {
            get {
                return this.OriginalColumnPressureField;
            }
            set {
                if ((this.OriginalColumnPressureField.Equals(value) != true)) {
                    this.OriginalColumnPressureField = value;
                    this.RaisePropertyChanged("OriginalColumnPressure");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OriginalSystemPressure {
            get {
                return this.OriginalSystemPressureField;
            }
            set {
                if ((this.OriginalSystemPressureField.Equals(value) != true)) {
                    this.OriginalSystemPressureField = value;
                    this.RaisePropertyChanged("OriginalSystemPressure");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double RunTime {
            get {
                return this.RunTimeField;
            }
            set {
                if ((this.RunTimeField.Equals(value) != true)) {
                    this.RunTimeField = value;
                    this.RaisePropertyChanged("RunTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ScaledFlowRate {
            get {
                return this.ScaledFlowRateField;
            }
            set {
                if ((this.ScaledFlowRateField.Equals(value) != true)) {
                    this.ScaledFlowRateField = value;
                    this.RaisePropertyChanged("ScaledFlowRate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TargetColumnPressure {
            get {
                return this.TargetColumnPressureField;
            }
            set {
                if ((this.TargetColumnPressureField.Equals(value) != true)) {
                    this.TargetColumnPressureField = value;
                    this.RaisePropertyChanged("TargetColumnPressure");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TargetSystemPressure {
            get {
                return this.TargetSystemPressureField;
            }
            set {
                if ((this.TargetSystemPressureField.Equals(value) != true)) {
                    this.TargetSystemPressureField = value;
                    this.RaisePropertyChanged("TargetSystemPressure");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CalculatedSegment", Namespace="http://schemas.datacontract.org/2004/07/Talrelor.ColumnCalculator.Services.Mod" +
        "els")]
    public class CalculatedSegment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ColumnVolumesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SegmentDeliveredSlopeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SegmentDwellVolumeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SegmentSlopeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ColumnVolumes {
            get {
                return this.ColumnVolumesField;
            }
            set {
                if ((this.ColumnVolumesField.Equals(value) != true)) {
                    this.ColumnVolumesField = value;
                    this.RaisePropertyChanged("ColumnVolumes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SegmentDeliveredSlope {
            get {
                return this.SegmentDeliveredSlopeField;
            }
            set {
                if ((this.SegmentDeliveredSlopeField.Equals(value) != true)) {
                    this.SegmentDeliveredSlopeField = value;
                    this.RaisePropertyChanged("SegmentDeliveredSlope");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SegmentDwellVolume {
            get {
                return this.SegmentDwellVolumeField;
            }
            set {
                if ((this.SegmentDwellVolumeField.Equals(value) != true)) {
                    this.SegmentDwellVolumeField = value;
                    this.RaisePropertyChanged("SegmentDwellVolume");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SegmentSlope {
            get {
                return this.SegmentSlopeField;
            }
            set {
                if ((this.SegmentSlopeField.Equals(value) != true)) {
                    this.SegmentSlopeField = value;
                    this.RaisePropertyChanged("SegmentSlope");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorType", Namespace="http://schemas.datacontract.org/2004/07/Talrelor.ColumnCalculator.Services.Mod" +
        "els")]
    public enum ErrorType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NONE = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MULTIPLE_ORGANICS = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Talrelor.ColumnCalculator.UI.CalculatorServiceRef.ICalculatorService")]
    public interface ICalculatorService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICalculatorService/Calculate", ReplyAction="http://tempuri.org/ICalculatorService/CalculateResponse")]
        Talrelor.ColumnCalculator.UI.CalculatorServiceRef.Results Calculate(bool isGradient, Talrelor.ColumnCalculator.UI.CalculatorServiceRef.OriginalSeparation original, Talrelor.ColumnCalculator.UI.CalculatorServiceRef.TargetSeparation target);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICalculatorService/GetKnownSolvents", ReplyAction="http://tempuri.org/ICalculatorService/GetKnownSolventsResponse")]
        System.Collections.Generic.List<string> GetKnownSolvents();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ICalculatorServiceChannel : Talrelor.ColumnCalculator.UI.CalculatorServiceRef.ICalculatorService, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CalculatorServiceClient : System.ServiceModel.ClientBase<Talrelor.ColumnCalculator.UI.CalculatorServiceRef.ICalculatorService>, Talrelor.ColumnCalculator.UI.CalculatorServiceRef.ICalculatorService {
        
        public CalculatorServiceClient() {
        }
        
        public Talrelor.ColumnCalculator.UI.CalculatorServiceRef.Results Calculate(bool isGradient, Talrelor.ColumnCalculator.UI.CalculatorServiceRef.OriginalSeparation original, Talrelor.ColumnCalculator.UI.CalculatorServiceRef.TargetSeparation target) {
            return base.Channel.Calculate(isGradient, original, target);
        }
        
        public System.Collections.Generic.List<string> GetKnownSolvents() {
            return base.Channel.GetKnownSolvents();
        }
    }
}
