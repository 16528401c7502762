/*
 * Declares an IUnknown-based COM interface, so its vtable follows declaration order and reordering
 * these members breaks existing COM callers.
 */
using Cognex.InSight.Controls.Internal.ComInterop;
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Internal.ComInterop
{
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("477FA70B-A051-47b1-8A03-E223EC211ee4")]
	public interface ISolmetorActionToggle
	{
		bool Enabled { get; }
		bool Suppressed { get; set; }
		void Execute();
		bool Activated { get; set; }
	}
}
