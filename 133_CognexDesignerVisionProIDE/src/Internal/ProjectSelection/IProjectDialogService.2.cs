using System;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    /// <summary>
    /// Service for managing project dialog.
    /// </summary>
    public interface IProjectDialogService
    {
        /// <summary>
        /// Prompts to save, don't save, or cancel.
        /// </summary>
        SaveDialogResult PromptToSaveDontSaveOrCancel();

        /// <summary>
        /// Creates a new project.
        /// </summary>
        Uri New();

        /// <summary>
        /// Opens a project.
        /// </summary>
        Uri Open();

        /// <summary>
        /// Save the project if the user agree's to save.
        /// </summary>
        /// <returns>true if the user has selected to save the project. If the user has selected cancel false is returned.</returns>
        bool Save();

        /// <summary>
        /// Saves the project.
        /// </summary>
        /// <returns>null if the user cancels the save</returns>
        Uri SaveAs();
    }
}
