using System.Collections.Generic;
using System.ComponentModel;
using MivaNix;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels;

/// <summary>
/// The region edit's view model as its control follows it: the edited region and the chosen region mode.
/// </summary>
public interface IRegionEditViewModel : INotifyPropertyChanged
{
	IRegion Subject
	{
		get;
		set;
	}

	KeyValuePair<RegionModeConstants, string> SelectedMode
	{
		get;
		set;
	}
}
