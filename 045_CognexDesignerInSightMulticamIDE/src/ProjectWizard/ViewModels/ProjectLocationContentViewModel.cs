namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels
{
    /// <summary>
    /// The content of the wizard's project location step; ProjectLocationContentView is the view
    /// that the view locator pairs with it (the view shows the remote editor's new-project controls).
    /// </summary>
    public class ProjectLocationContentViewModel
    {
    }
}
