/*
 * Holds a column's dimensions and porosity factor as properties set through SetProperty with their
 * names, and compares columns by value. Equals and GetHashCode read the same four values, so equal
 * columns always hash alike.
 */
namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// A column: inner diameter, length and particle size in cm, and its porosity factor. Two
    /// columns with the same values are equal.
    /// </summary>
    public class ColumnViewModel : ViewModelBase
    {
        /// <summary>
        /// The factor of a fully porous particle (Resources.Porosity_Porous).
        /// </summary>
        private const double POROUS_FACTOR = 0.66;

        private double id;
        private double length;
        private double particleSize;
        /// <summary>
        /// Starts at the porous factor, the same value ResetPorosity restores.
        /// </summary>
        private double porosityFactor = POROUS_FACTOR;

        public double ID
        {
            get { return id; }
            set { this.SetProperty(ref id, value, "ID"); }
        }

        public double Length
        {
            get { return length; }
            set { this.SetProperty(ref length, value, "Length"); }
        }

        public double ParticleSize
        {
            get { return particleSize; }
            set { this.SetProperty(ref particleSize, value, "ParticleSize"); }
        }

        public double PorosityFactor
        {
            get { return porosityFactor; }
            set { this.SetProperty(ref porosityFactor, value, "PorosityFactor"); }
        }

        public void ResetPorosity()
        {
            this.PorosityFactor = POROUS_FACTOR;
        }

        public override bool Equals(object obj)
        {
            ColumnViewModel other = obj as ColumnViewModel;
            // Values are compared with exact ==, so a length of 15.0 and one of 15.0000001 make
            // unequal columns.
            return other != null &&
                other.ID == this.ID &&
                other.Length == this.Length &&
                other.ParticleSize == this.ParticleSize &&
                other.PorosityFactor == this.PorosityFactor;
        }

        public override int GetHashCode()
        {
            // XOR ignores which field holds a value, so ID 1 with length 2 and ID 2 with length 1
            // share a hash while staying unequal.
            return id.GetHashCode() ^ length.GetHashCode() ^ particleSize.GetHashCode() ^ porosityFactor.GetHashCode();
        }
    }
}
