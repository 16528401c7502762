/*
 * Event log control bound to an OpcEventLog, with Clear and Dispose.
 */
using Cognex.InSight.Opc.Server;

namespace Cognex.InSight.Opc.Controls.Internal
{
	public interface IEventLogControl
	{
		void Clear();

		OpcEventLog Subject
		{
			get;
			set;
		}

		void Dispose();
	}
}
