using System.ComponentModel;
using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// The edit control that Cog3DRobotPickTool names as its editor: the tool edit base (run, open,
    /// save, reset, records) over the tool given as its subject.
    /// </summary>
    [ToolboxItem(true)]
    public class Cog3DRobotPickToolEditor : CogToolEditControlBaseV2
    {
        public Cog3DRobotPickToolEditor()
            : base(false)
        {
            // The tool has no electric (live) graphics mode.
            tbbElectric.Visible = false;
        }
    }
}
