/*
 * Starts an asynchronous identify step for a given TimeSpan duration.
 */
using System;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
	public interface ITelvarenSystemIdentifyService
	{
		ITelvarenAsyncMethod BeginIdentify(TimeSpan duration);
	}
}
