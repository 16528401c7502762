namespace Cognex.Designer.Remote.Editor.ProjectSelection
{
    using System.Collections.Generic;
    using Cognex.Designer.Remote.Editor.ProjectSelection.View;
    using Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel;

    /// <summary>
    /// Makes the providers of projects that the project dialog lists.
    /// </summary>
    public interface IProjectsProviderFactory
    {
        IEnumerable<IProjectsProvider> CreateProviders(ViewDialog viewDialog);
    }
}
