namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Interfaces
{
    /// <summary>
    /// The data context of the model health control (the classifier's model health bar).
    /// </summary>
    public interface IModelHealthViewModel
    {
    }
}
