/*
 * View model with a settable electric-mode switch, change notification and an OnElectricTrigger
 * callback.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels;

public interface IElectricViewModel : INotifyPropertyChanged
{
	bool IsElectricModeEnabled
	{
		get;
		set;
	}

	void OnElectricTrigger();
}
