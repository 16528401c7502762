using System;
using System.Collections.Generic;

namespace Cognex.Explorer.ServiceModel
{
	/// <summary>
	/// Device enumeration discovery and notification service.
	/// </summary>
	[System.CLSCompliant(false)]
	public interface IInSightEnumeratorModel
	{
		/// <summary>
		/// Request new DiscoveredInSights values
		/// </summary>
		void Refresh();

		/// <summary>
		/// IEnumerable for models of discovered InSights
		/// </summary>
		IEnumerable<IInSightModel> InSights { get; }

		/// <summary>
		/// Follows client ISolmetorDevice SensorListChanged model
		/// </summary>
		event SensorListChangedEventHandler SensorListChanged;
	}
}
