using System;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// Summary description for ITelvarenSystemBootDetectionService.
	/// </summary>
	public interface ITelvarenSystemBootDetectionService : IDisposable
	{
		event TelvarenSystemInformationEventHandler SystemBootDetected;
	}
}
