/*
 * Declares members that expose the ViDi control and workspace directory, and force the workspace
 * list to be invalidated.
 */
using System.IO;
using ViDi2.Training.Local;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
    public interface IViDiControlProvider
    {
        Control ViDiControl { get; }

        DirectoryInfo WorkspaceDirectory { get; }

        void ForceInvalidateWorkspaceList();
    }
}
