/*
 * Palette tool contract with a settable Enabled flag, events before and after Enabled changes, a
 * command event carrying ToolPaletteCommandArgs, and begin and end transaction events.
 */
using System;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IToolPaletteTool
{
	bool Enabled
	{
		get;
		set;
	}

	event EventHandler EnabledChanging;

	event EventHandler EnabledChanged;

	event ToolPaletteCommandHandler ExecuteCommand;

	event EventHandler BeginTransaction;

	event EventHandler EndTransaction;
}
