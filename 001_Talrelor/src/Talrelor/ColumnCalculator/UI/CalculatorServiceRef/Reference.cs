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
}
