/*
 * Stateless formulas that Calculations and GradientEntry use to scale volume, flow, run time and
 * pressure between two columns. It also holds a quadratic solver that inverts the delivered-slope
 * formula.
 */
using System;

using Talrelor.ColumnCalculator.Services.Models;

namespace Talrelor.ColumnCalculator.Services
{
    static class FormulaHelper
    {
        internal static Double CalculateColumnPressure(Double flowRate, Double maxViscosity, ColumnDefinition column)
        {
            // Pressure rises with flow, viscosity and length, and falls with cross-sectional area
            // and the square of particle size.
            var colPressure = flowRate / 60.0
                                * maxViscosity
                                * column.Length / column.CrossSectionalArea
                                * Constants.PROPORTIONALITY_FACTOR / Math.Pow(column.ParticleSize, 2.0) / Math.Pow(10.0, 8.0);

            return colPressure;
        }

        internal static Double CalculateSystemPressure(Double flowRate, Double maxViscosity, Double columnPressure, Double systemOnlyPressure)
        {
            // Adds a term proportional to flow and viscosity, scaled by systemOnlyPressure, to the
            // column pressure.
            var systemPressure = (systemOnlyPressure * flowRate * maxViscosity) + columnPressure;

            return systemPressure;
        }

        internal static Double CalculateInjectionVolume(Double oldInjectionVolume, ColumnDefinition oldColumn, ColumnDefinition newColumn)
        {
            return oldInjectionVolume * (newColumn.VoidVolume / oldColumn.VoidVolume);
        }

        internal static Double CalculateScaledFlowRate(Double originalFlowRate, ColumnDefinition targetColumn, ColumnDefinition originalColumn)
        {
            // Example: flow 0.5, particle 1.7 and ID 2.1 moved to particle 1.7 and ID 1.0 give 0.5
            // × (1.7/4.41) / (1.7/1) ≈ 0.113.
            var scaledFlowRate = originalFlowRate *
                                    (originalColumn.ParticleSize / Math.Pow(originalColumn.ID, 2.0)) /
                                    (targetColumn.ParticleSize / Math.Pow(targetColumn.ID, 2.0));

            return scaledFlowRate;
        }

        internal static Double Calculate_ScaledRunTime(Double targetFlowRate, Double originalFlowRate,
                                    ColumnDefinition targetColumn, ColumnDefinition originalColumn, Double originalRunTime)
        {
            // The ratio of target void volume over flow to original void volume over flow, applied
            // to the original run time.
            return originalRunTime * (targetColumn.VoidVolume / targetFlowRate /
                                        (originalColumn.VoidVolume / originalFlowRate));
        }

        internal static Double Calculate_DeliveredGradientSlope(Double programmedGradientSlope, Double slopeCoefficient)
        {
            // Example: a programmed slope of 2 with coefficient 0.1 gives 2 + 0.1 × 4 = 2.4.
            var deliveredSlope = programmedGradientSlope + (slopeCoefficient * Math.Pow(programmedGradientSlope, 2.0));
            return deliveredSlope;
        }

        internal static void SolveQuadratic(Double a, Double b, Double c, out Double x1, out Double x2)
        {
            // A negative discriminant yields NaN for both roots. x1 takes the plus root.
            var discriminant = b * b - (4 * a * c);
            if (discriminant < 0)
            {
                x1 = Double.NaN;
                x2 = Double.NaN;
                return;
            }

            var root = Math.Sqrt(discriminant);
            x1 = (-b + root) / (2 * a);
            x2 = (-b - root) / (2 * a);
        }
    }
}
