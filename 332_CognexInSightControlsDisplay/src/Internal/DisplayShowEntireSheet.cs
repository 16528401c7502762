namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// True if the spreadsheet/table should show the entire sheet rather than just
    /// the explicitly defined active range (in custom view).
    /// </summary>
    internal sealed class DisplayShowEntireSheet : DynamicValueBoolean
    {
    }
}
