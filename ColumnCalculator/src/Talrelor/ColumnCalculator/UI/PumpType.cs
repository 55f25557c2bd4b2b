namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// A binary pump mixes solvent lines A and B; a quaternary pump mixes A to D.
    /// </summary>
    public enum PumpType
    {
        Binary,
        Quaternary
    }
}
