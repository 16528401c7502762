/*
 * Declares a managed composite control built on the panel; it refuses designer paste by returning
 * false from AcceptDesignerPaste and adds no other members.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.WebHMI.Controls
{
	[DescriptionAttribute(typeof(ControlResources), "CjsCompositeControlProxy_Description")]
	[DefaultComponentNameAttribute("parse_error")]
	[TypeNameAttribute("CjsCompositeControl")]
	[DisplayNameAttribute("parse_error")]
	[CategoryAttribute("parse_error")]
	[ManagedAttribute]
	public class CjsCompositeControlProxy : CjsPanelProxy
	{
		public override bool AcceptDesignerPaste => false;

		public CjsCompositeControlProxy() { }
	}
}
