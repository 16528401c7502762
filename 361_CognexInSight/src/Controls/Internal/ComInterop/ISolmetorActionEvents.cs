using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Internal.ComInterop
{
	/// <exclude/>
	[Guid("477FA70B-A051-47b1-8A03-E889EC211E84")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ISolmetorActionEvents
	{
		/// <exclude/>
		[DispId(1)]
		void EnabledChanged(object sender, EventArgs e);
	}
}
