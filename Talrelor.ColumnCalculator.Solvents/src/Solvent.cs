using System;

namespace Talrelor.ColumnCalculator.Solvents
{
    /// <summary>
    /// A class representing a solvent
    /// </summary>
    public class Solvent
    {
        /// <summary>
        /// Public get/set properties and the parameterless constructor let XmlSerializer fill a
        /// Solvent from the embedded resources.
        /// </summary>
        private string name = String.Empty;
        private bool isOrganic;
        private ViscosityTable viscosityLookup;
        /// <summary>
        /// The name of the solvent
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Is this an organic solvent or not.
        /// </summary>
        public bool IsOrganic
        {
            get { return isOrganic; }
            set { isOrganic = value; }
        }

        /// <summary>
        /// The viscosity table
        /// </summary>
        public ViscosityTable ViscosityLookup
        {
            get { return viscosityLookup; }
            set { viscosityLookup = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isOrganic"></param>
        /// <param name="viscosityLookup"></param>
        public Solvent(string name, bool isOrganic, ViscosityTable viscosityLookup)
        {
            this.name = name;
            this.isOrganic = isOrganic;
            this.viscosityLookup = viscosityLookup;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Solvent() { }

        /// <summary>
        /// Find the Viscosity for the solvent based on temperature and percent organic.
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="organicValue"></param>
        /// <returns></returns>
        public double FindViscosity(double temp, double organicValue)
        {
            // Without a table there is nothing to look up, so NaN marks "no data" rather than an
            // out-of-range zero.
            if(viscosityLookup == null)
                { return Double.NaN; }

            return viscosityLookup.FindViscosity(temp, organicValue);
        }
    }
}
