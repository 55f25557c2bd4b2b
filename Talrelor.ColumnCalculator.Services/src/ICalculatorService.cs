namespace Talrelor.ColumnCalculator.Services
{
    #region Using Directives

    using System.Collections.Generic;
    using System.ServiceModel;
    using Talrelor.ColumnCalculator.Services.Models;

    #endregion

    /// <summary>
    /// Service Contract for calculating column dimensions.
    /// </summary>
    [ServiceContract]
    public interface ICalculatorService
    {
        /// <summary>
        /// Performs the column dimension calculation.
        /// </summary>
        /// <param name="original"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        [OperationContract]
        Results Calculate(
            bool isGradient, 
            OriginalSeparation original,
            TargetSeparation target
        );

        /// <summary>
        /// Returns a list of known solvents.
        /// </summary>
        /// <returns>The list of known solvents.</returns>
        [OperationContract]
        List<string> GetKnownSolvents();
    }
}
