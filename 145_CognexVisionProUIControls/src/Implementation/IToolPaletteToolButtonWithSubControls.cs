/*
 * Adds a ToolStripItem array of sub-items, with events raised before and after that set changes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IToolPaletteToolButtonWithSubControls
{
	event EventHandler ItemsChanging;

	event EventHandler ItemsChanged;

	ToolStripItem[] Items { get; }
}
