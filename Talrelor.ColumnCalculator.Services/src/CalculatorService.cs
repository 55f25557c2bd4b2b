namespace Talrelor.ColumnCalculator.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Talrelor.ColumnCalculator.Services.Models;
    using Talrelor.ColumnCalculator.Solvents;

    /// <summary>
    /// Service responsible for calculating new columns and related methods based on
    /// original column definitions & chromatographic conditions.
    /// </summary>
    public class CalculatorService : ICalculatorService
    {
        /// <summary>
        /// Takes column and separation specifications for an original and target column, and instantiates a Calculations
        /// object to calculate a results set. 
        /// </summary>
        /// <param name="original"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public Results Calculate(bool isGradient, OriginalSeparation original, TargetSeparation target)
        {
            Results results = null;

            try
            {
                results = new Results();

                // The same Results instance is passed by ref to the constructor and to
                // DoCalculate, and whatever they leave in it is returned.
                var calculations = new Calculations(original, target, ref results);
                calculations.DoCalculate(isGradient, ref results);
            }
            catch(Exception ex)
            {
                // Any failure, including bad input, reaches the caller as a FaultException
                // carrying the original exception.
                throw new FaultException<Exception>(ex);
            }

            return results;
        }

        /// <summary>
        /// Returns the solvent library's keys, which are the names the calculator recognises.
        /// </summary>
        public List<String> GetKnownSolvents()
        {
            var solventLibrary = SolventFactory.GetSolventLibrary();

            return solventLibrary.Keys.ToList();
        }
    }
}
