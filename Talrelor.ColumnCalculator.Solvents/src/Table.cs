using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrelor.ColumnCalculator.Solvents
{
    /// <summary>
    /// A table of values with row and column headers.
    /// </summary>
    public class Table
    {
        /// <summary>
        /// A row in the Lookup table
        /// </summary>
        public class Row
        {
            /// <summary>
            /// Row Header
            /// </summary>
            public double RowHeader { get; set; }
            /// <summary>
            /// Values
            /// </summary>
            public double[] Values;
        }

        /// <summary>
        /// The Rows
        /// </summary>
        public List<Row> Rows { get; set; }

        /// <summary>
        /// The Columns
        /// </summary>
        public List<double> Columns { get; set; }

        /// <summary>
        /// A way of looking up the table
        /// </summary>
        /// <param name="columnValue"></param>
        /// <param name="rowValue"></param>
        /// <returns></returns>
        internal double this[double columnValue, double rowValue]
        {

            get
            {
                // The match is by exact double equality, so a temperature that is not exactly a
                // column header gives NaN.
                int colIdx = Columns.IndexOf(columnValue);
                if (colIdx < 0 || colIdx > Columns.Count - 1)
                    return Double.NaN;

              List<Row> orderedRows = Rows.OrderBy(r => r.RowHeader).ToList<Row>();
              // Only the first row whose header exactly equals rowValue is used. If no row
              // matches, NaN is returned, which callers use to mean "not a table point".
              var valuesFromRows = from r in orderedRows.Where(r => r.RowHeader == rowValue) select r.Values[colIdx];
              return valuesFromRows.DefaultIfEmpty(Double.NaN).First<double>();
            }
        }
    }

    /// <summary>
    /// A Viscosity LookupTable
    /// </summary>
    public class ViscosityTable : Table
    {
        /// <summary>
        /// Find the viscosity of a solvent based on composition and temperature
        /// </summary>
        /// <param name="temperature">Temperature in °C, the unit of the column headers</param>
        /// <param name="composition">Composition as a ratio - 0 = 0%, 1 = 100%</param>
        /// <returns></returns>
        internal double FindViscosity(double temperature, double composition)
        {
            // Values to hold the reference table
            double lowerTemperature, lowerComposition, upperTemperature, upperComposition;
            lowerTemperature = lowerComposition = upperTemperature = upperComposition = 0;

            // An empty table gives NaN, which tells the caller "no data" rather than "out of
            // range".
            if (Columns.Count <= 0 || Rows.Count <= 0)
                return Double.NaN;

            List<Row> orderedRows = Rows.OrderBy(r => r.RowHeader).ToList<Row>();

            // Get min. and max values
            double minColumn = Columns[0];
            double maxColumn = Columns[Columns.Count - 1];
            double minRow = orderedRows[0].RowHeader;
            double maxRow = orderedRows[orderedRows.Count - 1].RowHeader;

            // If the value is below the lowest reference table values then return 0
            if (minRow > composition) { return 0; }
            if (minColumn > temperature) { return 0; }

            // If higher than the max values in the reference table also return 0
            if (maxRow < composition) { return 0; }
            if (maxColumn < temperature) { return 0; }

            // Check for precise values first and return to save calculation
            double value = this[temperature, composition];
            // An exact hit on both headers skips interpolation.
            if (!double.IsNaN(value)) return value;

            //  Get the 4 bounding table values so we do the bilinear interpolation
            for (int i = 1; i < Columns.Count; i++)
            {
                // Finds the first column at or above the temperature, then the first row at or
                // above the composition. The previous entry is the lower bound. Example: for
                // columns 300, 310 and temperature 305, the bounds are 300 and 310; for rows 0.2,
                // 0.3 and composition 0.25, they are 0.2 and 0.3. The search starts at the second
                // header, so a value on the first header still gets two different bounds.
                if (Columns[i] >= temperature)
                {
                    upperTemperature = Columns[i];
                    lowerTemperature = Columns[i - 1];
                    for (int j = 1; j < orderedRows.Count; j++)
                    {
                        if (orderedRows[j].RowHeader >= composition)
                        {
                            upperComposition = orderedRows[j].RowHeader;
                            lowerComposition = orderedRows[j - 1].RowHeader;
                            break;
                        }
                    }
                    break;
                }
            }

            // Do the calculation
            double result = DoBilinearInterpolation(temperature, composition, upperTemperature, lowerTemperature, upperComposition, lowerComposition);
            
            return result;
        }

        /// <summary>
        /// This surface is defined by four points, located at the four corners of an x-y rectangle. The points are  
        ///  
        /// (x1,y1), (x1,y2), (x2,y1), (x2,y2)  
        ///  
        /// and f(x,y) is known at these points. This function interpolates a value for f(x,y) for any (x,y) inside the rectangle.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="x1"></param>
        /// <param name="x2"></param>
        /// <param name="y1"></param>
        /// <param name="y2"></param>
        /// <returns></returns>
        private double DoBilinearInterpolation(double x, double y, double
                x1, double x2, double y1, double y2)
        {

            // Check all is well
            if (Double.IsNaN(x) || Double.IsNaN(y)
                || Double.IsNaN(x1) || Double.IsNaN(x2)
                || Double.IsNaN(y1) || Double.IsNaN(y2))
                throw new NotFiniteNumberException();

            // Do the calculation
            double ret = double.NaN;
            double q11 = this[x1, y1];
            double q12 = this[x1, y2];
            double q21 = this[x2, y1];
            double q22 = this[x2, y2];
            // R1 and R2 interpolate along temperature at each composition bound. With the example,
            // both weights are (310-305)/(310-300) = 0.5.
            double R1 = ((x2 - x) / (x2 - x1)) * q11 + 
                        ((x - x1) / (x2 - x1)) * q21;
            double R2 = ((x2 - x) / (x2 - x1)) * q12 + 
                        ((x - x1) / (x2 - x1)) * q22;

            // Hmm!.. no interpolation can be done. Shouldn't really happen.
            if (y == 0 && y1 == 0 && y2 == 0 && R1 == R2)
            { ret = R1; }
            else
                ret = ((y2 - y) / (y2 - y1)) * R1 +
                          ((y - y1) / (y2 - y1)) * R2;
            
            return ret;
        }
    }
}
