using System.IO;
using System.Threading.Tasks;
using Cognex.InSight;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.Spreadsheet.ViDi.PropertySheet
{
  /// <summary>
  /// Contract between the configuration editor and a vision tool on a camera sensor. Every
  /// operation except ResourceNode is asynchronous, so callers await each change before issuing the
  /// next. Ordering across calls, such as uploading a workspace with SetWorkspace before calling
  /// ReloadWorkspace, is left to the caller. Results are delivered through Task objects, and
  /// failures surface when those tasks are awaited.
  /// </summary>
  public interface IViDiToolApi
  {
    /// <summary>
    /// Gets the name of the workspace.
    /// </summary>
    /// <returns>A Task&lt;string&gt; returning the name of the workspace.</returns>
    Task<string> GetWorkspaceName();

    /// <summary>
    /// Sets the name of the workspace.
    /// </summary>
    /// <param name="workspaceName">The new name of the workspace.</param>
    Task SetWorkspaceName(string workspaceName);

    /// <summary>
    /// Sets the value of the IsUsingDefaultWorkspace property.
    /// </summary>
    /// <param name="isUsingDefaultWorkspace">True to set the tool to use the default workspace. False to not.</param>
    Task SetIsUsingDefaultWorkspace(bool isUsingDefaultWorkspace);

    /// <summary>
    /// Causes the tool to reload the workspace.
    /// </summary>
    Task ReloadWorkspace();

    /// <summary>
    /// Causes the ViDi Tool to reset all parameters to their defaults.
    /// </summary>
    Task ResetToolParameters();

    /// <summary>
    /// Sets the contents of the .vrws workspace.
    /// </summary>
    /// <param name="workspace">The stream from which to read in the .vrws workspace file from.</param>
    Task SetWorkspace(Stream workspace);

    /// <summary>
    /// Gets the resource information from the property sheet
    /// </summary>
    ResourceNode ResourceNode { get; }

    /// <summary>
    /// Gets information for the ViDi tool.
    /// </summary>
    /// <returns>An object containing information about the ViDi Tool.</returns>
    Task<ViDiTool> GetToolInfo();
  }
}
