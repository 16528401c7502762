/*
 * Declares an abstract proxy for container controls that adds no members to the base control
 * proxy, only its own designer type metadata.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	[TypeName("CjsContainer")]
	[Description(typeof(ControlResources), "CjsContainerProxy_Description")]
	[Category(typeof(ControlResources), "PictureContainerControlElementCategory")]
	[DisplayName(typeof(ControlResources), "CjsControlBaseProxy_DisplayName")]
	public abstract class CjsContainerProxy : CjsControlBaseProxy
	{
		protected CjsContainerProxy()
		{
		}
	}
}
