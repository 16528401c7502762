/*
 * Declares an abstract base for container controls that derives from the control base proxy and
 * adds only designer attributes.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	[Category("parse_error")]
	[DisplayName("parse_error")]
	[TypeName("CjsContainerBase")]
	[Description(typeof(ControlResources), "CjsContainerBaseProxy_Description")]
	public abstract class CjsContainerBaseProxy : CjsControlBaseProxy
	{
		#region Constructors

		protected CjsContainerBaseProxy()
		{
		}
		#endregion
	}
}
