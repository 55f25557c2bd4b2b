/*
 * Serializable gradient program: solvent names for lines A to D, matched to CompositionA to
 * CompositionD of each entry, plus the entries themselves. PreInjectorDelay and SuggestedHold are
 * set only on scaled profiles. The delay is set when the target has more dwell volume; the hold
 * when it has less and the original has no starting hold.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.ServiceModel;

namespace Talrelor.ColumnCalculator.Services.Models
{
    [DataContract]
    public class GradientParameters
    {
        [DataMember]
        public String SolventLine_A
        {
            get;
            set;
        }

        [DataMember]
        public String SolventLine_B
        {
            get;
            set;
        }

        [DataMember]
        public String SolventLine_C
        {
            get;
            set;
        }

        [DataMember]
        public String SolventLine_D
        {
            get;
            set;
        }

        [DataMember]
        public List<GradientEntry> Entries
        {
            get;
            set;
        }

        [DataMember]
        public Double PreInjectorDelay
        {
            get;
            set;
        }

        [DataMember]
        public Double SuggestedHold
        {
            get;
            set;
        }
    }
}
