/*
 * A serializable copy of the four per-segment values that GradientEntry.CalculateSegment computes.
 * Results carries these for the original gradient without times or compositions.
 */
using System;

using System.Runtime.Serialization;
using System.ServiceModel;

namespace Talrelor.ColumnCalculator.Services.Models
{
    [DataContract]
    public class CalculatedSegment
    {
        [DataMember]
        public Double ColumnVolumes
        {
            get;
            set;
        }

        [DataMember]
        public Double SegmentDwellVolume
        {
            get;
            set;
        }

        [DataMember]
        public Double SegmentSlope
        {
            get;
            set;
        }

        [DataMember]
        public Double SegmentDeliveredSlope
        {
            get;
            set;
        }
    }
}
