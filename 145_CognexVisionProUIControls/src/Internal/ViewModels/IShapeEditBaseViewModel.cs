/*
 * Shape edit view model with a settable image and selected SpaceName, plus registration and lookup
 * of SpaceName entries by string id.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Cognex.VisionProUI.Controls.Internal.Models;
using MivaNix;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels;

public interface IShapeEditBaseViewModel : INotifyPropertyChanged
{
	IImage Image
	{
		get;
		set;
	}

	SpaceName SelectedSpaceName
	{
		get;
		set;
	}

	/// <summary>
	/// Call this for an id before GetSpaceName looks that id up.
	/// </summary>
	void RegisterSpace(string id);

	SpaceName GetSpaceName(string id);
}
