/*
 * Internal view model contract carrying only a settable SubjectInUse flag.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels;

internal interface IMultiThreadedViewModel
{
	bool SubjectInUse
	{
		get;
		set;
	}
}
