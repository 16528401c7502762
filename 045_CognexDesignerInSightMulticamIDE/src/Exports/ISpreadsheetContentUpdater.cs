namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    /// <summary>
    /// Fills the spreadsheet view when the user switches to the advanced view.
    /// </summary>
    public interface ISpreadsheetContentUpdater
    {
        void SwitchToAdvancedView();
    }
}
