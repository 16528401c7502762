using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ToolGroup
{
    /// <summary>
    /// <see cref="ICogToolGroup"/>'s <see cref="ICogContextMenuCustomizer"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <see cref="ICogToolGroup"/> must implement this interface
    /// in order to demonstrate support for <see cref="ICogContextMenuCustomizer"/>.
    /// The CogToolGroupEditControl implements <see cref="ICogContextMenuCustomizer.node_ShowContextMenu"/> event.
    /// </para>
    /// </remarks>
    public interface ICogContextMenuCustomizer
    {
        /// <summary>
        /// <see cref="ICogContextMenuCustomizer"/> implements this event.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This <see cref="CogToolGroupEditControl.node_ShowContextMenu"/> event will trigger when the user 
        /// right clicks within a Tool Group Edit Control or right clicks inside a nested CogToolGroupEditControl 
        /// (Alt + Right Click or Ctrl + Right Click) and <see cref="ICogContextMenuCustomizer"/> interface 
        /// exists on the associated top level <see cref="ICogTool"/>.
        /// </para>
        /// </remarks>
        void node_ShowContextMenu(object sender, CogTreeNode.ShowContextMenuEventArgs e);

        /// <summary>
        /// If the node is child node in nested Tool Group Edit Control.
        /// This property will store the parent tool group node (ie nested TGEC node).
        /// </summary>
        /// <remarks>
        /// <para>
        /// This <see cref="NodeInParentTGEC"/> property will be valid when the user 
        /// right clicks on child node inside a nested CogToolGroupEditControl 
        /// (Alt + Right Click or Ctrl + Right Click). This property is used to call the
        /// <see cref="P:CogToolGroupEditControl.AutoUpdateShowContextMenu"/> event .
        /// </para>
        /// </remarks>
        CogToolNode NodeInParentTGEC { get; set; }

        /// <summary>
        /// Get the <see cref="ICogContextMenuCustomizer"/> from the selected node inside a nested TGEC (ie parent TGEC tool node).
        /// </summary>
        /// <param name="toolNode">The node for the Customizer</param>
        /// <returns>The customizer object specific to the node</returns>
        ICogContextMenuCustomizer GetCustomizerForNestedTGEC(CogToolNode toolNode);
    }
}
