using Cognex.InSight.Opc.Server;
using Cognex.InSight.Sensor;
using System;



namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// Event arguments describing the sensor tree's selection.
	/// </summary>
	public class SensorsTreeEventArgs : EventArgs
	{
		private SolmetorHost _SelectedHost = null;
		private OpcInSightConfig _ConfiguredSensor = null;
		private bool _ConfigEdited = false;
        /// <summary>
        /// Read-only, unlike the other fields, so a handler cannot change the message after the
        /// event is raised.
        /// </summary>
        private readonly string _ErrorMessage = string.Empty;

		/// <summary>
		/// Any of insight, host or message may be null; nothing here checks them.
		/// </summary>
		public SensorsTreeEventArgs(OpcInSightConfig insight, SolmetorHost host, bool configEdited, string message)
		{
			_SelectedHost = host;
			_ConfiguredSensor = insight;
			_ConfigEdited = configEdited;
			_ErrorMessage = message;

		}

		/// <summary>
		/// Gets the error message associated with this event
		/// </summary>
		public string ErrorMessage { get { return _ErrorMessage; } }

		/// <summary>
		/// Gets or sets the flag raised when the config changes in some way
		/// </summary>
		public bool ConfigEdited
		{
			// Settable so a handler can mark that it changed the configuration.
			get { return _ConfigEdited; }
			set { _ConfigEdited = value; }
		}

		/// <summary>
		/// Gets or sets the selected OpcInSightConfig
		/// </summary>
		public OpcInSightConfig SelectedInSight
		{
			get { return _ConfiguredSensor; }
			set { _ConfiguredSensor = value; }
		}

		/// <summary>
		/// Gets or sets the selected Host
		/// </summary>
		public SolmetorHost SelectedHost
		{
			get { return _SelectedHost; }
			set { _SelectedHost = value; }
		}
	}
}
