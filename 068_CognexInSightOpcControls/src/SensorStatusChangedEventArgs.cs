using Cognex.InSight.Sensor;
using System;





namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// Allows us to notify any subscribers that a status bar item has been updated so that the
	/// parent form can pick it up.
	/// </summary>
	public class SensorStatusChangedEventArgs : EventArgs
	{
		public SensorStatusChangedEventArgs( SolmetorHost host, string message )
		{
			// The host stays settable after construction, but the message cannot change.
			SelectedHost = host;
			StatusMessage = message;
		}

		/// <summary>
		/// Gets the status message used in these event arguments.
		/// </summary>
		public string StatusMessage { get; }

        /// <summary>
        /// Gets or sets the Host selected for these event args.
        /// </summary>
        public SolmetorHost SelectedHost { get; set; }
	}
}
