/*
 * Base contract for components that share a subject across threads: a SubjectInUse flag, a switch
 * for queuing delegates, two queues and an InUseFlag. IEditControl and IComponentEditorHost both
 * extend it.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IMultiThreadedComponent
{
	bool SubjectInUse
	{
		get;
		set;
	}

	bool EnableDelegateQueuing
	{
		get;
		set;
	}

	/// <summary>
	/// Holds items as plain objects, so entries are cast on removal.
	/// </summary>
	Queue DelegateQueue
	{
		get;
		set;
	}

	Queue LoopSafeDelegateQueue
	{
		get;
		set;
	}

	InUseFlag SafeFlag
	{
		get;
		set;
	}
}
