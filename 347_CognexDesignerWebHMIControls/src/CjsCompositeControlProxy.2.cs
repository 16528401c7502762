/*
 * Designer proxy for a composite control, built on the panel proxy, that refuses designer paste by
 * overriding AcceptDesignerPaste to return false in every case. Its constructor only calls
 * InitializeRuntime.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.WebHMI.Controls
{
	[Category("parse_error"), DisplayName("parse_error"), Description(typeof(ControlResources), "CjsCompositeControlProxy_Description"), DefaultComponentName("parse_error"), Managed, TypeName("CjsCompositeControl")]
	public class CjsCompositeControlProxy : CjsPanelProxy
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CjsCompositeControlProxy() => InitializeRuntime();

		public override bool AcceptDesignerPaste
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The value is constant, so no state of the proxy can turn pasting back on.
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime() { cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.MGMU28Kz5ijpF(); }
	}

}
