/*
 * Proxy with a read-write object Value and a read-only IsConnected state.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation.Internal;

public interface IGateValueProxy
{
	object Value
	{
		get;
		set;
	}

	bool IsConnected
	{
		get;
	}
}
