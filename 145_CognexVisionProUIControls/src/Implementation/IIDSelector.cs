/*
 * Selector that exposes one int ID and raises SelectedIDChanged as a plain EventHandler.
 */
using System;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IIDSelector
{
	int SelectedID
	{
		get;
		set;
	}

	event EventHandler SelectedIDChanged;
}
