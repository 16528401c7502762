/*
 * Watcher over an EditControlBase sub-control that exposes an IChangedEvent watcher, a settable
 * Subject, a connection state and a read-only Value.
 */
using System.Runtime.CompilerServices;
using MivaNix;

namespace Cognex.VisionProUI.Controls.Implementation.Internal;

internal interface ISubControlWatcher
{
	EditControlBase MSubControl
	{
		get;
	}

	IChangedEvent PropertyWatcher
	{
		get;
	}

	object Subject
	{
		get;
		set;
	}

	bool IsConnected
	{
		get;
	}

	object Value
	{
		get;
	}
}
