namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel
{
    /// <summary>Marks the view model of the select-project dialog (SelectProjectViewModel); its callers use no member through it.</summary>
    public interface ISelectProject
    {
    }
}
