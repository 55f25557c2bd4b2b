/*
 * Checks the acetonitrile viscosity lookup against its own table: exact grid points, values
 * between them, and zero outside the table. TableValue reads the table directly, so the
 * expectations follow the data rather than fixed numbers.
 */
using System.Linq;
using Talrelor.ColumnCalculator.Solvents;
using Xunit;

namespace ColumnCalculator.Tests
{
    public class SolventLibraryTests
    {
        private static readonly Solvent acetonitrile = SolventFactory.GetSolventLibrary()["Acetonitrile"];

        /// <summary>
        /// Takes the fraction first and the temperature second, the reverse of FindViscosity.
        /// Single throws unless exactly one row header equals the fraction, and a temperature that
        /// is not a column header gives index -1, so only exact grid points can be read.
        /// </summary>
        private static double TableValue(double fraction, double temperature)
        {
            Table.Row row = acetonitrile.ViscosityLookup.Rows.Single(r => r.RowHeader == fraction);
            return row.Values[acetonitrile.ViscosityLookup.Columns.IndexOf(temperature)];
        }

        [Fact]
        public void LibraryHoldsWaterAndTheOrganicSolventData()
        {
            SolventLibrary library = SolventFactory.GetSolventLibrary();

            Assert.Equal(new[] { "Water", "Acetonitrile", "Methanol" }, library.Keys);
            Assert.True(library["Acetonitrile"].IsOrganic);
            Assert.True(library["Methanol"].IsOrganic);
            Assert.False(library["Water"].IsOrganic);
            // Methanol/water is most viscous near the middle, well above either liquid.
            Assert.True(library["Methanol"].FindViscosity(20, 0.4) > 1.5);
        }

        [Fact]
        public void ViscosityIsReadFromTheTableAndInterpolatedBetweenItsPoints()
        {
            Assert.Equal(TableValue(0.3, 40), acetonitrile.FindViscosity(40, 0.3));

            double between = acetonitrile.FindViscosity(45, 0.35);
            // 45 and 0.35 lie halfway between both pairs of headers, so the expected value is the
            // mean of the four surrounding corners, compared to 12 decimal places.
            double expected = (TableValue(0.3, 40) + TableValue(0.4, 40) + TableValue(0.3, 50) + TableValue(0.4, 50)) / 4;
            Assert.Equal(expected, between, 12);
            Assert.True(between < TableValue(0.3, 40) && between > TableValue(0.4, 50));

            // On the first temperature header, between two rows.
            Assert.Equal((TableValue(0.3, 0) + TableValue(0.4, 0)) / 2, acetonitrile.FindViscosity(0, 0.35), 12);
        }

        [Fact]
        public void PointsOutsideTheTableGiveZero()
        {
            // Covers a temperature above the table, a fraction above 1 and a temperature below the
            // table.
            Assert.Equal(0.0, acetonitrile.FindViscosity(150, 0.5));
            Assert.Equal(0.0, acetonitrile.FindViscosity(30, 1.2));
            Assert.Equal(0.0, acetonitrile.FindViscosity(-5, 0.5));
        }
    }
}
