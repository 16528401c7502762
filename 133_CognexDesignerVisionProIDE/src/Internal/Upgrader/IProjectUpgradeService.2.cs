/*
 * Declares upgrade outcome values and a service that reports and runs pre-load and post-load
 * project upgraders.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    public enum ActionResult
	{
		Unknown,
		Success,
		Warning,
		Failed
	}

    public interface IProjectUpgradeService
	{
		bool HasPostLoadUpgraders { get; }

		bool HasPreLoadUpgraders { get; }

		void RunPostLoadUpgraders();

		void RunPreLoadUpgraders();
	}
}
