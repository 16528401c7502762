using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Internal.ComInterop
{
	/// <summary>
	/// The action as COM clients see it; an IUnknown-based interface, so the member order is the
	/// vtable order, the same as the first members of ISolmetorActionToggle.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISolmetorAction
	{
		bool Enabled { get; }
		bool Suppressed { get; set; }
		void Execute();
	}
}
