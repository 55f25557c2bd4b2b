/*
 * One gradient time point. It holds serialized inputs (time, flow, four composition columns and a
 * compensation flag) and four calculated fields that CalculateSegment fills for the segment ending
 * at this point. Calculations fills these fields on both the original and the target entries, and
 * entries compare by Time.
 */
using System;

using System.Runtime.Serialization;
using System.ServiceModel;

namespace Talrelor.ColumnCalculator.Services.Models
{
    [DataContract]
    public class GradientEntry : IComparable<GradientEntry>, ICloneable
    {
        public GradientEntry() { }
        /// <summary>
        /// Copies the input fields only, so the calculated fields start at 0. Calculations uses it
        /// to snapshot times before compensation.
        /// </summary>
        public GradientEntry(GradientEntry ge)
        {
            this.Time = ge.Time;
            this.FlowRate = ge.FlowRate;
            this.CompositionA = ge.CompositionA;
            this.CompositionB = ge.CompositionB;
            this.CompositionC = ge.CompositionC;
            this.CompositionD = ge.CompositionD;
            this.DoCompensate = ge.DoCompensate;
        }

        [DataMember]
        public Double Time
        {
            get;
            set;
        }

        [DataMember]
        public Double FlowRate
        {
            get;
            set;
        }

        [DataMember]
        public Double CompositionA
        {
            get;
            set;
        }

        [DataMember]
        public Double CompositionB
        {
            get;
            set;
        }

        [DataMember]
        public Double CompositionC
        {
            get;
            set;
        }

        [DataMember]
        public Double CompositionD
        {
            get;
            set;
        }

        [DataMember]
        public Boolean DoCompensate
        {
            get;
            set;
        }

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

        /// <summary>
        /// Reads this entry's FlowRate, so that must be set first. ColumnVolumes is the flow over
        /// the segment divided by the column volume. SegmentDwellVolume is the same flow divided by
        /// the system dwell volume.
        /// </summary>
        public void CalculateSegment(Double columnVolume, Double systemDwellVolume, Double deltaOrganic,
                                                Double segmentDuration, Double slopeCoefficient)
        {
            // A zero duration, as for a first entry at time 0, would divide by zero in the slope,
            // so all four values become 0 instead.
            if (segmentDuration == 0.0)
            {
                SetEmptyCalculatedSegment();
                return;
            }
            ColumnVolumes = FlowRate * segmentDuration / columnVolume;
            SegmentDwellVolume = FlowRate * segmentDuration / systemDwellVolume;
            // Organic change per unit time; example: 15 over 3 gives 5.
            SegmentSlope = deltaOrganic / segmentDuration;
            SegmentDeliveredSlope = FormulaHelper.Calculate_DeliveredGradientSlope(SegmentSlope, slopeCoefficient);
        }

        public void SetEmptyCalculatedSegment()
        {
            this.ColumnVolumes = 0.0;
            this.SegmentDwellVolume = 0.0;
            this.SegmentSlope = 0.0;
            this.SegmentDeliveredSlope = 0.0;
        }

        /// <summary>
        /// Orders by Time only; compositions take no part.
        /// </summary>
        public Int32 CompareTo(GradientEntry other)
        {
            if (this.Time < other.Time)
                return -1;

            if (this.Time > other.Time)
                return 1;

            return 0;
        }

        /// <summary>
        /// A shallow copy that includes the calculated fields, unlike the copy constructor.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
    }

}
