using System.Collections.Generic;
using Talrelor.ColumnCalculator.UI.CalculatorServiceRef;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// The calculator service as the view model uses it.
    /// </summary>
    public interface IServiceAccess
    {
        Results DoCalculate(bool isGradient, OriginalSeparation original, TargetSeparation target);

        List<string> GetKnownSolvents();
    }
}
