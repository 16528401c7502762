/*
 * Edit control contract that adds an electric MethodInvoker, an electric indicator switch and a
 * tooltip switch to the subject-in-use and delegate-queue members of IMultiThreadedComponent.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IEditControl : IMultiThreadedComponent
{
	MethodInvoker ElectricDelegate
	{
		get;
		set;
	}

	bool ShowElectricIndicators
	{
		get;
		set;
	}

	bool ShowToolTips
	{
		get;
		set;
	}
}
