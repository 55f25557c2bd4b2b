/*
 * Carries the target column and run settings across the service boundary as a data contract. Flow
 * rate stays NaN whenever it is to be calculated: the flag starts true and setting it true wipes
 * any rate, so set the flag false before assigning FlowRate.
 */
namespace Talrelor.ColumnCalculator.Services.Models
{
    #region Using Directives

    using System.Runtime.Serialization;

    #endregion

    [DataContract]
    public class TargetSeparation
    {
        #region Private Fields

        [DataMember]
        public ColumnDefinition Column
        {
            get { return column; }
            set { column = value; }
        }

        [DataMember]
        public bool IsFlowCalculated
        { 
            get
                { return isFlowCalculated; }
            set
            {
                isFlowCalculated = value;
                // The data contract serializer fills members alphabetically, so a transmitted
                // FlowRate is set first and then cleared here when the flag is true.
                if (isFlowCalculated)
                {
                    flowRate = double.NaN;
                }
            }
        }

        [DataMember]
        public double FlowRate
        {
            get { return flowRate; }
            set { flowRate = value; }
        }
        
        [DataMember]
        public double SystemOnlyPressure
        {
            get { return systemOnlyPressure; }
            set { systemOnlyPressure = value; }
        }

        [DataMember]
        public double DwellVolume
        {
            get { return dwellVolume; }
            set { dwellVolume = value; }
        }

        ColumnDefinition column = new ColumnDefinition();

        bool isFlowCalculated = true;

        double flowRate = double.NaN;

        double systemOnlyPressure;

        double dwellVolume;

        #endregion
    }
}
