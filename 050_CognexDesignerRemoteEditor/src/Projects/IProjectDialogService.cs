using System;
using Cognex.Designer.Remote.Editor.ProjectData;

namespace Cognex.Designer.Remote.Editor.Projects
{
    /// <summary>
    /// Asks the user where a project is created, opened from or saved to; null when the user cancels.
    /// </summary>
    public interface IProjectDialogService
    {
        Uri New();

        Uri Open();

        Uri SaveAs(string dialogCaption = null);

        IProjectData Wizard();
    }
}
