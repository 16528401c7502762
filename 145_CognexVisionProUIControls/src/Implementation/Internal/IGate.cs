/*
 * Disposable gate that is also an IChangedEvent and IObject, holding a settable Subject and a
 * read-only IGateValueProxy.
 */
using Cognex.Rbbt;
using MivaNix;
using System.Runtime.CompilerServices;
using System;

namespace Cognex.VisionProUI.Controls.Implementation.Internal;

public interface IGate : IChangedEvent, IObject, IDisposable
{
	IGateValueProxy ValueProxy
	{
		get;
	}

	object Subject
	{
		get;
		set;
	}
}
