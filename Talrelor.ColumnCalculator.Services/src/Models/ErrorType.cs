namespace Talrelor.ColumnCalculator.Services.Models
{
    /// <summary>
    /// Error codes for a calculation; NONE means the run succeeded without error.
    /// </summary>
    public enum ErrorType
    {
        NONE,            // No Error
        MULTIPLE_ORGANICS // Error in calculation for multiple organic solvents
    }
}
