/*
 * Declares project dialogs: New, Open and SaveAs return a Uri, Save returns a bool, and the prompt
 * returns a three-way choice.
 */
using System;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    public interface IProjectDialogService
    {
        Uri New();

        Uri Open();

        SaveDialogResult PromptToSaveDontSaveOrCancel();

        bool Save();

        Uri SaveAs();
    }
}
