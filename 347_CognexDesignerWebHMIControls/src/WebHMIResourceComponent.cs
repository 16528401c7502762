/*
 * Registers an empty resource component under the type name HMIFramework.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls
{
	[TypeName("HMIFramework")]
	public class WebHMIResourceComponent : ResourceComponent { }
}
