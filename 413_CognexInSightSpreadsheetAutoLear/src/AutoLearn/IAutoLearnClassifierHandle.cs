namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn
{
    /// <summary>
    /// What an undo action holds instead of the classifier itself: the classifier may be gone (null) by
    /// the time the action runs, and the tool's cell is where its state is copied from and pasted back.
    /// </summary>
    public interface IAutoLearnClassifierHandle
    {
        AutoLearnClassifier GetAutoLearnClassifier();

        SolmetorCellLocation GetCellLocation();
    }
}
