/*
 * Describes a plain panel container that re-declares Rotation to attach Bindable and Saved and
 * accepts designer paste, while all storage stays in CjsContainerProxy.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls
{
	[Description(typeof(ControlResources), nameof(ControlResources.CjsPanelProxy_Description))]
	[Category("Controls")]
	[DisplayName("Panel")]
	[DefaultComponentName("Panel")]
	[TypeName("CjsPanel")]
	public class CjsPanelProxy : CjsContainerProxy
	{
		[Bindable]
		[Saved]
		public new double Rotation
		{
			get { return base.Rotation; }
			set { base.Rotation = value; }
		}

		public override bool AcceptDesignerPaste => true;

		public CjsPanelProxy()
			: base()
		{
		}
	}
}
