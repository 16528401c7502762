/*
 * Button for a palette tool that exposes its image, tool and active state, and is switched with
 * Activate and Deactivate.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IToolPaletteToolButton : INotifyPropertyChanged
{
	Image Image
	{
		get;
	}

	IToolPaletteTool Tool
	{
		get;
	}

	bool IsActive
	{
		get;
	}

	void Activate();

	void Deactivate();
}
