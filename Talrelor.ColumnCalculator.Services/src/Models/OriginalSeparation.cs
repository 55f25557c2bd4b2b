/*
 * Serializable description of the original method: injection volume, column, gradient profile,
 * dwell volume, temperature, system-only pressure and run time. Flow rate is not stored but read
 * from the first gradient entry.
 */
using System;
using System.Linq;

using System.Runtime.Serialization;
using System.ServiceModel;

namespace Talrelor.ColumnCalculator.Services.Models
{
    [DataContract]
    public class OriginalSeparation
    {
        /// <summary>
        /// Backing field for SystemOnlyPressure, which scales the flow-and-viscosity term of system
        /// pressure.
        /// </summary>
        Double systemOnlyPressure;
        [DataMember]
        public Double InjectionVolume
        {
            get;
            set;
        }

        [DataMember]
        public ColumnDefinition Column
        {
            get;
            set;
        }

        [DataMember]
        public GradientParameters GradientProfile
        {
            get;
            set;
        }

        /// <summary>
        /// The setter discards its value, so a flow rate sent in is ignored and the first entry's
        /// flow is returned. Null or empty Entries give 0.
        /// </summary>
        [DataMember]
        public Double FlowRate
        {
            get
            {
                try
                {
                    //Flow rate is obtained from the FIRST entry.
                    if (GradientProfile.Entries == null || GradientProfile.Entries.Count <= 0)
                        return 0.0;

                    return GradientProfile.Entries[0].FlowRate;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            protected set { }
        }

        [DataMember]
        public Double DwellVolume
        {
            get;
            set;
        }

        [DataMember]
        public Double Temperature
        {
            get;
            set;
        }

        [DataMember]
        public Double SystemOnlyPressure
        {
            get { return systemOnlyPressure; }
            set { systemOnlyPressure = value; }
        }

        Double runTime;
        [DataMember]
        public Double RunTime
        {
            get { return runTime; }
            set { runTime = value; }
        }
    }
}
