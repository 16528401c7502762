/*
 * Exposes a single read-only flag saying whether run mode is allowed.
 */
namespace Cognex.Designer.InSight.IDE
{
	public interface IRunModeAllowed
	{
		bool IsRunModeAllowed { get; }
	}
}
