/*
 * Locates, exports, deletes and checks the existence of ViDi training and runtime workspaces.
 * Subclasses supply the training Control and the workspace folder. Training-side operations go
 * through the Control's workspace list, while runtime files are plain .vrws or .virws files found
 * directly in the workspace folder. When no Control is present, the existence check falls back to
 * looking for files on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using ViDi2;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE;

public abstract class BaseViDiWorkspaceManagementProvider : IViDiWorkspaceManagementProvider
{
    protected abstract ViDi2.Training.Local.Control? Control { get; }

    public ViDi2.Training.IWorkspaceList? Workspaces => Control?.Workspaces;

    public bool HasViDiControl => Control != null;

    public abstract bool DoesTrainingWorkspaceExistInRecipe(string name);

    /// <summary>
    /// Requires a non-null Control and throws ArgumentException for an unknown name. The using
    /// declarations dispose in reverse order: the output file is closed first, then the export
    /// stream, then the handle from OpenIfNeeded. FileMode.Create overwrites any existing file at
    /// the target path.
    /// </summary>
    public void ExportWorkspace(string workspaceName, FileInfo fileInfo)
    {
        var workspace = Control!.Workspaces.GetWorkspaceOrNull(workspaceName);

        if (workspace == null) // Workspace not found
            throw new ArgumentException($"Trainig Workspace {workspaceName} does not exist in the project.", nameof(workspaceName));

        using var disposableWorkspace = workspace.OpenIfNeeded(true);
        using var stream = workspace.Export(true);
        using var fileStream = new FileStream(fileInfo.FullName, FileMode.Create);
        stream.EfficientCopyTo(fileStream);
    }

    public System.IO.FileInfo GetRuntimeWorkspace(string workspaceName)
    {
        return GetLocalWorkspaceFileInfo(workspaceName);
    }

    /// <summary>
    /// Lists every .vrws file first, followed by every .virws file, with no deduplication by
    /// workspace name.
    /// </summary>
    public IEnumerable<System.IO.FileInfo> GetAllRuntimeWorkspaces() => WorkspaceFolder.EnumerateFiles("*.vrws").Concat(WorkspaceFolder.EnumerateFiles("*.virws"));

    public bool HasLicense(ViDi2.LicenseType licenseType)
    {
        var licType = Control?.License?.Type;
        // Comparing a null license type uses lifted comparison, which yields false. So with no
        // Control or no license, this returns false.
        return licType >= licenseType;
    }

    /// <summary>
    /// Deletes both the .vrws and the .virws file for the name. An extension whose file is absent
    /// is simply skipped.
    /// </summary>
    public void RemoveLocalRuntimeWorkspace(string workspaceName)
    {
        var path = GetLocalWorkspaceFileInfo(workspaceName);
        if (path.Exists)
            path.Delete();
        var alt1 = GetNewLocalWorkspaceFileInfo(workspaceName);
        if (alt1.Exists)
            alt1.Delete();
    }

    private System.IO.FileInfo GetLocalWorkspaceFileInfo(string workspaceName) => new(Path.Combine(WorkspaceFolder.FullName, $"{workspaceName}.vrws"));
    private System.IO.FileInfo GetNewLocalWorkspaceFileInfo(string workspaceName) => new(Path.Combine(WorkspaceFolder.FullName, $"{workspaceName}.virws"));

    /// <summary>
    /// Draws random file names until one is not among the training workspace names. With no
    /// workspace list, the first random name is returned.
    /// </summary>
    public virtual string GenerateNewUniqueWorkspaceName()
    {
        var existingNames = Workspaces;
        while (true)
        {
            var name = Path.GetRandomFileName();
            if (existingNames?.Names.Contains(name) != true)
                return name;
        }
    }

    public bool DoesTrainingWorkspaceExist(string workspaceName)
    {
        if (HasViDiControl)
            return Workspaces!.Names.Contains(workspaceName);
        else
            return File.Exists(Path.Combine(WorkspaceFolder.FullName, workspaceName, "Context.Core.Workspace"));
    }

    public abstract IEnumerable<string> GetRecipeWorkspaces();

    public abstract DirectoryInfo WorkspaceFolder { get; }
}
