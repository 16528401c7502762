using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    #pragma warning disable 1591

    /// <summary>
    /// An interface for providing additional EasyBuilder Tools
    /// </summary>
    /// <remarks>
    /// This interface should be implemented by any class that acts as a proxy for
    /// an EasyBuilder Tool. This object should be capable of:
    /// <list type="bullet">
    ///     <item>
    ///     <description>Identifying when a specific type of tool is selected to add to the system</description>
    ///     </item>
    ///     <item>
    ///     <description>Identifying whether a tool is present in a system being parsed pack into EasyBuilder</description>
    ///     </item>
    ///     <item>
    ///     <description>Adding the tool to a system or converting it to an EasyBuilder tool</description>
    ///     </item>
    ///     <item>
    ///     <description>Providing EasyBuilder with both the enabled and disabled icon for the tool (small and large)</description>
    ///     </item>
    ///     <item>
    ///     <description>Initiating the Insight Explorer Plugin appropriate for modifying the tool</description>
    ///     </item>
    ///     <item>
    ///     <description>Providing the snippet (.solmetor file) that can be used to convert the EasyBuilder tool to an
    ///     Insight Explorer Tool</description>
    ///     </item>
    ///     <item>
    ///     <description>Converting from a generic object with the specified properties (as identified by the
    ///     <see cref="EasyBuilderProperty">EasyBuilderProperties</see> to
    ///     the properties of the tool</description>
    ///     </item>
    ///     <item>
    ///     <description>Providing suitable documentation, including instructions, for the tool</description>
    ///     </item>
    /// </list>
    /// </remarks>
    public interface IEasyBuilderToolMgr
    {
        /// <summary>
        /// The EasyBuilderSystem that contains this tool.
        /// </summary>
        EasyBuilderSystem EZSystem { get; set; }

        /// <summary>
        /// Returns the tool's SortId so that the ToolBar can order the tools within a group.
        /// </summary>
        int SortId { get; }

        /// <summary>
        /// Returns the groups to which this tool should be added.
        /// </summary>
        string[] Groups { get; }

        /// <summary>
        /// Name of the tool, which will appear as its label in EasyBuilder.
        /// </summary>
        String Name { get; }

        /// <summary>
        /// Name of the tool, as it appears in the Insight Explorer tool browser.
        /// </summary>
        string BrowseName { get; }

        /// <summary>
        /// Indicates whether this tool should show in the Toolbar ribbon
        /// </summary>
        bool Visible { get; }

        /// <summary>
        /// Indicates whether this tool should be enabled in the Toolbar ribbon
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// Method that determines whether the inputted tool is valid for this instance.
        /// </summary>
        /// <param name="guid">Unique identifier of the tool</param>
        /// <returns>true when this tool supports the tool with the specified unique identifier</returns>
        bool IsSupportedTool(Guid guid);

        /// <summary>
        /// Gets the Icon for this tool for the toolbar.
        /// </summary>
        /// <param name="large">If true, then get the 24bit image used for large toolbar, otherwise get the 16bit image
        /// used for normal toolbar</param>
        /// <returns>The image for the toolbar</returns>
        System.Drawing.Bitmap GetBitmap(bool large);

        /// <summary>
        /// Gets the Icon for a group containing this tool for the toolbar.
        /// </summary>
        /// <param name="large">If true, then get the 24bit image used for large toolbar, otherwise get the 16bit image
        /// used for normal toolbar</param>
        /// <returns>The image for the toolbar.</returns>
        System.Drawing.Bitmap GetGroupBitmap(bool large);

        /// <summary>
        /// Indicates whether this tool is used to locate the position of a feature in the image.
        /// </summary>
        /// <remarks>When <see cref="IsLocateTool"/> or <see cref="IsInspectTool"/> return <code>true</code>,
        /// the tool organizes its data by making all of the properties (as identified by the
        /// <see cref="EasyBuilderPropertyAttribute"/> of theproperties of the tool</remarks>
        bool IsLocateTool { get; }

        /// <summary>
        /// Indicates whether this tool is used to perform an inspection of the position of a feature in the image.
        /// </summary>
        bool IsInspectTool { get; }

        /// <summary>
        /// Indicates whether this tool snippet has a Lite version of the UI (used for EasyBuilder Lite).
        /// </summary>
        bool HasLiteUI { get; }

        /// <summary>
        /// Gets the list of OPC tags that are mapped by this tool. These tags should not be bound
        /// to the sensor display cell directly, but rather through the GetOpcTag method in IEasyBuilderToolMgrConvert.
        /// </summary>
        /// <returns>the List of OPC tags</returns>
        IEnumerable<string> GetOpcTagList();

        /// <summary>
        /// Gets the list of EasyView tags that are mapped by this tool. Each tag string returned
        /// should be structured as follows: "cellref".
        /// This will apply the tag to the passed tool as a whole entity. In order
        /// to select which cell of the tool we are binding to, follow the cell reference with
        /// a colon and the index of the cell starting at 0.
        /// For example, to bind to the Execute cell:
        /// "cr-tool-execute"
        /// Further, in order to represent one of the names associated with the cell in the downloaded snippet, follow 
        /// the index with a period and the index of the name under the cell. For instance, plc1 and plc2 could be bound
        /// more specifically to Execute's 1st and 2nd names as follows:
        /// "cr-tool-execute.0.plc1"
        /// "cr-tool-execute.1.plc2"
        /// This tag may end up being used with an EasyBuilder Helper.
        /// </summary>
        /// <returns>List of EasyView Tags that can be bound to</returns>
        IEnumerable<string> GetEasyViewTagList();

        /// <summary>
        /// Gets the list of EasyView FFP tags associated with this tool
        /// </summary>
        /// <returns>List of EasyView Function Programming Tags for this tool</returns>
        IEnumerable<string> GetFfpTagList();

        /// <summary>
        /// Indicates whether the default label in the easy builder grid display should be
        /// overwritten with a new label.
        /// </summary>
        /// <param name="label">A reference to a String that should be set to the new label upon returning true</param>
        /// <returns>false to use the default label, otherwise true if a new label should be applied</returns>
        bool OverrideDisplayLabel(string label);

        /// <summary>
        /// A friendly description of this tool, shown in the Tool Status tab of EBS &amp; EBL.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Indicates whether this tool should show the Inline Instructions.
        /// </summary>
        bool ShowInstructions { get; }

        /// <summary>
        /// Instructions for how to use this tool, optionally displayed inline above the EasyBuilder tool grid.
        /// </summary>
        string Instructions { get; }

        /// <summary>
        /// Creates an EasyBuilder Tool and adds it to the system
        /// </summary>
        void AddTool();

        /// <summary>
        /// Gets an editor for the tool that might show all properties or
        /// simplified properties when in Lite mode.
        /// </summary>
        /// <param name="tool">The EasyBuilder tool that will be edited</param>
        /// <returns></returns>
        List<Control> GetEditControls(EasyBuilderTool tool);

        /// <summary>
        /// Indicates whether an OK Button should be shown in any window used to modify the tool.
        /// </summary>
        bool ShowOkButton { get; }

        /// <summary>
        /// Indicates whether this tool supports acquisition of an image for input
        /// </summary>
        bool SupportsImageInput { get; }

        /// <summary>
        /// The location of the primary image for this tool. This will usually be B[1]. This can only be set if
        /// the <see cref="SupportsImageInput"/> property is <code>true</code>.
        /// </summary>
        SolmetorCellLocation SourceImageCellLocation { get; set; }

        /// <summary>
        /// EasyBuilder may offer certain options to configure tool, such as the number of polarities
        /// or even specify the Insight SubFamily. This is an array of these ToolSetupOptions that EasyBuilder
        /// should understand about the tool.
        /// </summary>
        IEasyBuilderToolSetupOption[] SetupOptions { get; }

        /// <summary>
        /// Event raised when all edits that are being done on this instance are completed.
        /// </summary>
        event EventHandler EditComplete;

        /// <summary>
        /// Event raised when all edits that are being done on this instance are completed.
        /// </summary>
        event EventHandler AcceptChanges;

        /// <summary>
        /// Event raised when the instructions for the current value of the tool are changed.
        /// </summary>
        event EventHandler InstructionsChanged;

        /// <summary>
        /// Determines whether a given tool is modified in order to show <see cref="EasyBuilder.UpdateAvailable"/>.
        /// </summary>
        /// <returns>Whether an update is available</returns>
        bool UpdateAvailable(EasyBuilderTool tool);

        /// <summary>
        /// Indicates whether a tool snippet should be added to an <see cref="EasyBuilderFamily"/>.
        /// </summary>
        bool IsSupportedFamily(EasyBuilderFamily family);

        /// <summary>
        /// An object that modifies display graphics for this tool
        /// </summary>
        IModifyDisplayGraphics GraphicsModifier { get; }

        #pragma warning restore 1591
    }

    /// <summary>
    /// Interface for managing where a particular <see cref="IEasyBuilderToolMgr"/> instance is visible.
    /// </summary>
    /// <remarks>This is typically used to filter which tools to show in specific groups or families.</remarks>
    public interface IToolManagerFilter
    {
        /// <summary>
        /// Determines whether the tool with the given browse name is visible.
        /// </summary>
        bool IsVisible(string browseName);
    }
}
