/*
 * A sequence pin that carries a tool block terminal name and an image, in addition to the name,
 * type and parent block passed to its base; both are plain settable values with no checks.
 */
using Cognex.Designer.Sequences;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    internal class ToolBlockPin : Pin
    {
        private string _terminalName;
        private Cognex.VisionPro.ICogImage _image;

        public ToolBlockPin(string name, System.Type type, IBlock parent, string terminalName)
            : base(name, type, parent)
        {
            TerminalName = terminalName;
        }

        /// <summary>
        /// Starts as null; the constructor does not set it, so callers must assign it.
        /// </summary>
        public ICogImage Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }

        public string TerminalName
        {
            get
            {
                return _terminalName;
            }
            set
            {
                _terminalName = value;
            }
        }
    }
}
