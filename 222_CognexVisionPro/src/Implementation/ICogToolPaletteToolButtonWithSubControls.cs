using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// ICogToolPaletteToolButtonWithSubControls implements all the features connected with having
	/// subcontrols in a ToolPaletteToolButton.
	/// </summary>
	public interface ICogToolPaletteToolButtonWithSubControls
	{
        /// <summary>
        /// Fired before the subcontrols for this tool are changed.
        /// </summary>
        event EventHandler ItemsChanging;

        /// <summary>
        /// Fired after the subcontrols for this tool have changed.
        /// </summary>
        event EventHandler ItemsChanged;

		/// <summary>
		/// Returns an array of controls to display in the tool palette when this tool is active.
		/// </summary>
        ToolStripItem[] Items { get; }
	}
}
