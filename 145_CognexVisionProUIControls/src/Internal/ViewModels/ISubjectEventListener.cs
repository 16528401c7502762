/*
 * Pair of calls that pause and restart a listener's subject events.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels;

public interface ISubjectEventListener
{
	void SuspendEvents();

	void ResumeEvents();
}
