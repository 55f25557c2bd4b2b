/*
 * Column geometry built from serialized length, inner diameter, particle size and porosity.
 * Cross-sectional area, empty volume and void volume are derived from these on every read, so
 * setting a field changes them at once.
 */
using System;

using System.Runtime.Serialization;
using System.ServiceModel;

namespace Talrelor.ColumnCalculator.Services.Models
{
    [DataContract]
    public class ColumnDefinition
    {
        public ColumnDefinition() { }

        Double length = 1.0;
        [DataMember]
        public Double Length
        {
            get { return length; }
            set { length = value; }
        }

        Double id = 1.0;
        [DataMember]
        public Double ID
        {
            get { return id; }
            set { id = value; }
        }

        Double particleSize = 0.00018;  //0.18 micron
        [DataMember]
        public Double ParticleSize
        {
            get { return particleSize; }
            set { particleSize = value; }
        }
        /// <summary>
        /// Returns NaN instead of dividing when particle size is zero or negative.
        /// </summary>
        public Double LdpRatio
        {
            get
            {
                if (this.ParticleSize > 0.0)
                    return this.Length / this.ParticleSize;

                return Double.NaN;
            }
        }

        Double porosityFactor = 0.66;   //BEH=.66
        [DataMember]
        public Double PorosityFactor
        {
            get { return porosityFactor; }
            set { porosityFactor = value; }
        }

        internal Double EmptyVolume
        {
            get
            {
                return Length * CrossSectionalArea;
            }
        }

        /// <summary>
        /// Example: ID 2.1, length 50 and porosity 0.66 give area π × 1.05² ≈ 3.46, empty volume ≈
        /// 173.2 and void volume ≈ 114.3.
        /// </summary>
        public Double VoidVolume
        {
            get
            {
                return PorosityFactor * EmptyVolume;
                
            }
        }

        internal Double CrossSectionalArea
        {
            get
            {
                return Math.PI * Math.Pow(0.5 * ID, 2.0);
            }
        }
    }

}
