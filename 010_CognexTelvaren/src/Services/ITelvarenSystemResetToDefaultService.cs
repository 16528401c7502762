/*
 * Starts an asynchronous reset to defaults, returned as an ITelvarenAsyncMethod.
 */
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
	public interface ITelvarenSystemResetToDefaultService
	{
		ITelvarenAsyncMethod BeginResetToDefaults();
	}
}
