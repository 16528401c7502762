/*
 * Abstract base proxy for container controls, derived from the control base proxy. Its protected
 * constructor allows only subclasses to create it and calls InitializeRuntime.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	[Category("parse_error"), DisplayName("parse_error"), Description(typeof(ControlResources), "CjsContainerProxy_Description"), TypeName("CjsContainer")]
	public abstract class CjsContainerProxy : CjsControlBaseProxy
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CjsContainerProxy() => InitializeRuntime();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime() { cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.MGMU28Kz5ijpF(); }
	}

}
