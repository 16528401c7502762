/*
 * Message connection with an ID, sending, receiving with an optional wait, and close.
 */
using System;

namespace Cognex.Telvaren.Remoting
{
	public interface ITelvarenTransport
	{
		bool Connected { get; }
		void Close();

		Guid ConnectionID { get; }

		void SendMessage(ITelvarenTransportMessage message);
		ITelvarenTransportMessage GetMessage(bool wait);
	}
}
