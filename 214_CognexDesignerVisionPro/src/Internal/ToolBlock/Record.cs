using System.ComponentModel;
using Cognex.Designer.VisionPro.Common;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.ToolBlock;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
	/// <summary>
	/// A named display record that holds an <see cref="ICogRecord"/>.
	/// </summary>
	public class Record
    {
        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>The content.</value>
        public ICogRecord Content { get; set; }

        /// <summary>
        /// Gets or sets the SafeName.
        /// </summary>
        public string SafeName { get; set; }

    }
}
