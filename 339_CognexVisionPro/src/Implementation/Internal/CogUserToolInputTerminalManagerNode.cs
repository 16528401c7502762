/*
 * A tree node, anchored on the left, that manages a tool's input terminals. A static constructor
 * loads one icon from an embedded resource, and every instance shares it. Each instance also shows
 * a localized caption. Only input terminal nodes are accepted as children, and the node reports
 * input terminals as supported and output terminals as not. Its single context menu item and its
 * floating property browser both feed into the base class's add-terminal handlers.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogUserToolInputTerminalManagerNode : CogToolTerminalManagerNode
    {
        /// <summary>
        /// Shared by all instances; loaded once, before the first instance is built or the first
        /// static member is used.
        /// </summary>
        private static readonly Bitmap image_;

        static CogUserToolInputTerminalManagerNode()
        {
            // Get the icon.
            Type type = typeof(CogUserToolInputTerminalManagerNode);
            Stream s = type.Assembly.GetManifestResourceStream("Cognex.VisionPro.ToolGroup.Icons.Inputs.ico"); //GUInoloc
            // A Bitmap built from a stream keeps reading that stream for its lifetime, so the
            // stream stays open as long as this static image lives.
            image_ = new Bitmap(s);
        }

        public CogUserToolInputTerminalManagerNode(CogTreeView treeView, Cognex.VisionPro.ICogTool tool)
            : base(treeView, tool, false, false, CogTreeView.CogNodeAnchorConstants.Left)
        {
            // The caption comes from the localized resource table, so it follows the current UI
            // culture when the node is built.
            Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys.RkToolGroupInputsGUI); //GUInoloc
            this.Image = image_;
        }

        protected override Type[] OnGetSupportedTerminalNodeTypes()
        {
            // Limits the child terminal nodes this manager accepts to input terminals.
            return new Type[] { typeof(CogToolTerminalManagerNode.CogInputTerminalNode) };
        }

        protected override ContextMenu GetContextMenu()
        {
            // create the context menu
            ContextMenu cm = new ContextMenu
                (
                    new MenuItem[]
                {
                    new MenuItem(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys.RkContextMenu11), new EventHandler(AddTerminals_Click)) //GUI
                }
                );

            return cm;
        }

        protected override bool AreInputTerminalsSupported()
        {
            return true;
        }

        protected override bool AreOutputTerminalsSupported()
        {
            return false;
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
            // The first handler slot gets the add-input handler and the second is null, so the
            // browser can only add input terminals.
            return new CogFloatingPropertyBrowser(new EventHandler(AddInputTerminal_Click), null);
        }
    }
}
