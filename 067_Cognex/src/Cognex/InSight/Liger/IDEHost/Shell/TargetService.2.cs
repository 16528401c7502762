/*
 * Exposes ManagedTargets under the TargetService name, adding no members of its own.
 */
using Cognex.Designer.Controller.Utilities;

namespace Cognex.InSight.Liger.IDEHost.Shell
{
	public class TargetService : ManagedTargets
	{
	}
}
