using System;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// The available tag list's totals after a refresh: the selected tags, and the job and predefined
	/// tags not yet in the configuration (the ones Add All would add).
	/// </summary>
	public class TagListRefreshedEventArgs : EventArgs
	{
		public TagListRefreshedEventArgs(int selectedCount, int jobTagCount, int predefinedTagCount)
		{
			SelectedCount = selectedCount;
			JobTagCount = jobTagCount;
			PredefinedTagCount = predefinedTagCount;
		}

		public int SelectedCount { get; private set; }
		public int JobTagCount { get; private set; }
		public int PredefinedTagCount { get; private set; }
		public int TotalTagCount { get { return JobTagCount + PredefinedTagCount; } }
	}

	/// <summary>
	/// Tags were to be added while no sensor is configured to take them.
	/// </summary>
	public class AvailableTagListNoSensorOnAddEventArgs : EventArgs
	{
		public AvailableTagListNoSensorOnAddEventArgs(SolmetorHost sensor)
		{
			Sensor = sensor;
		}

		/// <summary>The sensor whose tags were to be added.</summary>
		public SolmetorHost Sensor { get; private set; }
	}

	/// <summary>
	/// The selection state of the OPC tags changed.
	/// </summary>
	public class OpcTagSelectionStateChangedEventArgs : EventArgs
	{
	}
}
