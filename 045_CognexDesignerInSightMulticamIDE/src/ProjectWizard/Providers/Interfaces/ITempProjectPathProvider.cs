using System;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers.Interfaces
{
    /// <summary>
    /// Gives the folder where a new project is put before it is saved.
    /// </summary>
    public interface ITempProjectPathProvider
    {
        Uri TempProjectPath { get; }
    }
}
