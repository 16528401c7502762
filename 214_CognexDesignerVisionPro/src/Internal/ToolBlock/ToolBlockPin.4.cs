/*
 * A sequence pin that carries a terminal name and a VisionPro image along with the base pin data.
 */
using Cognex.Designer.Sequences;
using System.ComponentModel;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    internal class ToolBlockPin : Pin
    {
        public string TerminalName { get; set; }

        public Cognex.VisionPro.ICogImage Image
        {
            get;
            set;
        }
    }
}
