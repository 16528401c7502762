/*
 * Adds a ShowToolTips switch with change notification.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels;

public interface ITooltipServiceSupporter : INotifyPropertyChanged
{
	bool ShowToolTips
	{
		get;
		set;
	}
}
