namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Interface for providing a proper EasyBuilder experience when launching a tool-specific
    /// explorer plugin.
    /// </summary>
    public interface IEasyBuilderToolMgrEdit
    {
        /// <summary>
        /// Provides for Edit capability on an existing tool. This is called when the user has requested
        /// to edit an existing tool.
        /// </summary>
        void EditTool(EasyBuilderTool tool);

        /// <summary>
        /// Provides the tool being edited to the edit manager. Will occur prior to EditTool
        /// being called
        /// </summary>
        EasyBuilderTool Tool{get;}
    }
}
