namespace Cognex.Designer.Remote.IDE.Internal.OpenSaveDialog;

using System.Composition;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.Controls.FileSelection;
using Cognex.Designer.Remote.IDE.Internal.OpenSaveDialog;
using Cognex.Designer.UI.Utils;

/// <summary>
/// Interacts with the OpenSave dialog interface.
/// </summary>
[Export(typeof(IOpenDialogDisplayer))]
public class OpenFileDialogDisplayer : IOpenDialogDisplayer, IOpenSaveDialogDisplayer
{
    private readonly RecentJobProvider jobProvider;
    private readonly IActiveController dActiveController;

    /// <summary>
    /// Initializes a new instance of the <see cref="OpenFileDialogDisplayer"/> class.
    /// </summary>
    /// <param name="recentProjectProvider">The provider for recent projects.</param>
    /// <param name="controller">The active remote controller instance.</param>
    [ImportingConstructor]
    public OpenFileDialogDisplayer(RecentJobProvider recentProjectProvider, IActiveController controller)
    {
        this.jobProvider = recentProjectProvider;
        this.dActiveController = controller;
    }

    /// <summary>
    /// Displays the OpenFileDialog to the user, using it's design specific one.
    /// </summary>
    /// <returns>The result from the dialog.</returns>
    public FileUserPromptResult ShowDialog()
    {
        OpenSaveFileDialog highMachine = new OpenSaveFileDialog(FileSelectorMode.HostJob, this.jobProvider);
        // ShowCenteredDialog returns a nullable bool; only an explicit true counts as acceptance,
        // so closing the window (false or null) declines.
        bool? flag = WindowManager.ShowCenteredDialog(highMachine);
        string selectedPath = highMachine.SelectedPath;
        if (flag == true)
        {
            // The path is recorded as recent only after acceptance, so cancelled selections never
            // enter the recent list.
            this.jobProvider.SaveRecentProject(selectedPath);
            return FileUserPromptResult.AcceptSelectFile(selectedPath);
        }

        // SelectedPath is read before the check but ignored on this branch.
        return FileUserPromptResult.DecileSelectFile();
    }
}
