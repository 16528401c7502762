using System;
using Cognex.Designer.Sequences;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    /// <summary>
    /// Implementation of the Pin class for VisionPro.
    /// </summary>
    internal class ToolBlockPin : Sequences.Pin
    {
        /// <summary>
        /// The pin only stores this image; nothing here copies or disposes it.
        /// </summary>
        private ICogImage _image;

        /// <summary>
        /// This must match a terminal name in the CogToolBlock, since it is separate from the pin's
        /// display name.
        /// </summary>
        private string _terminalName;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Pin name.</param>
        /// <param name="type">Type of the terminal.</param>
        /// <param name="parent">Parent aka owner of this new pin.</param>
        /// <param name="terminalName">VisionPro Tool Block terminal name.</param>
        public ToolBlockPin(string name, Type type, IBlock parent, string terminalName)
            : base(name, type, parent)
        {
            TerminalName = terminalName;
        }

        /// <summary>
        /// Getter/Setter for the image value.
        /// </summary>
        public ICogImage Image
        {
            get { return _image; }
            set { _image = value; }
        }

        /// <summary>
        /// Getter/Setter for the terminal name within the CogToolBlock.
        /// </summary>
        public string TerminalName
        {
            get { return _terminalName; }
            set { _terminalName = value; }
        }
    }
}
