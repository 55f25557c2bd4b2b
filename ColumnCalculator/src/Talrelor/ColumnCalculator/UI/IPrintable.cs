namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// A control that gives a flow-document block of its content for printing.
    /// </summary>
    public interface IPrintable
    {
        object GetPrintableObject();
    }
}
