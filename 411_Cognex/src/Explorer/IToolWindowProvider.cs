namespace Cognex.Explorer
{
    /// <summary>
    /// Provide information about Tool Windows that may be hosted by the Workspace Layouts managed by the WLM module.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Applications using the Workspace Layouts Module may have more than one Tool Window. For example, the InSight Explorer
    /// application supports the Image View document and the Color Palette tool window.
    /// </para>
    /// <para>
    /// This interface is required by the WLM to allow Applications control over the set of Tool Windows that
    /// the WLM may display (and that users may access via the Toggle buttons on the main menu bar).
    /// </para>
    /// <para>
    /// There are two types of ToolWindows: "Document" and "Tool".  Documents are the large, central panel in the main view (the
    /// list panel and the image view are good examples).  Tool windows are narrower, and typically provide context-sensitive 
    /// information to the user.
    /// </para>
    /// <para>
    /// When applications have any arbitrary, fixed or dynamic list of actual ToolWindows, those ToolWindow definitions are 
    /// presented in an array to allow the applications to return zero or more ToolWindow descriptions arrays. 
    /// <viewModel cref="ToolWindowInfo">ToolWindowInfo</viewModel> objects describe the name (as displayed to the user),
    /// the Window Identifier (a name by which the layout manager may manage the inventory of defined windows), the valid 
    /// <viewModel cref="ToolWindowLocations">DockingPanel locations</viewModel>, and the 
    /// <viewModel cref="ToolWindowLocations">DockingPanel location</viewModel> where the window may appear initially.  Applications may
    /// change the ability of windows to dock (or not) as the selection of the dockable area.  With this mechanism, an
    /// application may present "document" windows and "tool windows" to the system as the available dockable windows.
    /// </para>
    /// </remarks>
    public interface IToolWindowProvider
    {
        /// <summary>
        /// Define the collection of available ToolWindows.
        /// </summary>
        ToolWindowInfo[] AvailableToolWindows { get; }
    }
}
