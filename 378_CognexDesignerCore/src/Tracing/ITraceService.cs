/*
 * Contract for a trace service that can be started and stopped and that reports whether it is
 * running.
 */
namespace Cognex.Designer.Core.Tracing
{
	public interface ITraceService
	{
		bool Started { get; }

		void StartServer();
		void StopServer();
	}
}
