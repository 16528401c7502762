/*
 * A tree node, anchored on the right, that manages a tool's output terminals. A static constructor
 * loads one icon from an embedded resource, and every instance shares it. Each instance also shows
 * a localized caption. Only output terminal nodes are accepted as children, and the node reports
 * output terminals as supported and input terminals as not. Its single context menu item and its
 * floating property browser both feed into the base class's add-terminal handlers.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogUserToolOutputTerminalManagerNode : CogToolTerminalManagerNode
    {
        /// <summary>
        /// Shared by all instances; loaded once, before the first instance is built or the first
        /// static member is used.
        /// </summary>
        private static readonly Bitmap image_;

        static CogUserToolOutputTerminalManagerNode()
        {
            // Get the icon.
            Type type = typeof(CogUserToolOutputTerminalManagerNode);
            Stream s = type.Assembly.GetManifestResourceStream("Cognex.VisionPro.ToolGroup.Icons.Outputs.ico"); //GUInoloc
            // A Bitmap built from a stream keeps reading that stream for its lifetime, so the
            // stream stays open as long as this static image lives.
            image_ = new Bitmap(s);
        }

        public CogUserToolOutputTerminalManagerNode(CogTreeView treeView, Cognex.VisionPro.ICogTool tool)
            : base(treeView, tool, false, false, CogTreeView.CogNodeAnchorConstants.Right)
        {
            // The caption comes from the localized resource table, so it follows the current UI
            // culture when the node is built.
            Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys.RkToolGroupOutputsGUI); //GUInoloc
            this.Image = image_;
        }

        protected override Type[] OnGetSupportedTerminalNodeTypes()
        {
            // Limits the child terminal nodes this manager accepts to output terminals.
            return new Type[] { typeof(CogToolTerminalManagerNode.CogOutputTerminalNode) };
        }

        protected override ContextMenu GetContextMenu()
        {
            // create the context menu
            ContextMenu cm = new ContextMenu
                (
                    new MenuItem[]
                    {
                        new MenuItem(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys.RkContextMenu12), new EventHandler(AddTerminals_Click)) //GUI
                    }
                );

            return cm;
        }

        protected override bool AreInputTerminalsSupported()
        {
            return false;
        }

        protected override bool AreOutputTerminalsSupported()
        {
            return true;
        }

        /// <summary>
        /// Adds no behaviour of its own; the drag is handled entirely by the base class.
        /// </summary>
        protected internal override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
        }

        protected override CogFloatingPropertyBrowser OnCreateTerminalBrowser()
        {
            // The input handler slot is null and the second slot gets the add-output handler, so
            // the browser can only add output terminals.
            return new CogFloatingPropertyBrowser(null, new EventHandler(AddOutputTerminal_Click));
        }
    }
}
