/*
 * Reports, as a read-only flag, whether access has been downgraded.
 */
namespace Cognex.Telvaren.Services
{
	public interface ITelvarenAccessDowngradable
	{
		bool AccessDowngraded { get ; }
	}
}
