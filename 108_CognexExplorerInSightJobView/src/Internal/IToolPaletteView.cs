/*
 * Defines the tool palette view, which mostly receives values: tool and snippet tree nodes,
 * snippet images, tip texts, help keywords, tab visibility and enable flags are pushed into it.
 * The only thing read back is whether large tree icons are wanted.
 */
using System.Windows.Forms;
using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.InSight;
using Telerik.WinControls.UI;

namespace Cognex.Explorer.InSight.JobView.Internal
{
    public interface IToolPaletteView
    {
        bool ToolsEnabled { set; }
        bool SnippetsEnabled { set; }

        bool InsertEnabled { set; }

        string ToolTipText { set; }
        string ToolHelpKeyword { set; }
        string SnippetTipText { set; }
        string SnippetHelpKeyword { set; }

        RadTreeNode[] ToolNodes { set; }
        RadTreeNode[] SnippetNodes { set; }

        ImageList SnippetImages { set; }

        bool LargeTreeIcons { get; }

        bool ShowEncoderTab { set; }

        bool ShowPermissionsTab { set; }
    }
}
