/*
 * Starts an asynchronous restart, returned as an ITelvarenAsyncMethod handle.
 */
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
	public interface ITelvarenSystemRestartService
	{
		ITelvarenAsyncMethod BeginRestart();
	}
}
