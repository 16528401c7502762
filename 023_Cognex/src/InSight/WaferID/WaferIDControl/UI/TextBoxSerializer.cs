using System;
using System.Windows.Forms;

using Cognex.InSight.WaferID.WaferIDControl.Communication;

namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
	/// <summary>
	/// Summary description for TextBoxSerializer.
	/// </summary>
	public class TextBoxSerializer : IDisposable
	{
		/// <summary>
		/// Keeps one text box in step with one job sheet cell, both ways, for as long as it is
		/// subscribed.
		/// </summary>
		private readonly SensorConnection sensor;
		private readonly TextBox textBox;
		private readonly SolmetorCellLocation location;

		public TextBoxSerializer( SensorConnection sensor, TextBox textBox, SolmetorCellLocation location )
		{
			this.sensor = sensor;
			this.textBox = textBox;
			this.location = location;

			// The text box is filled before the sensor events are hooked up.
			UpdateTextBox();

			sensor.StateChanged += new SolmetorStateChangedEventHandler(sensor_StateChanged);
			sensor.FileLoadCompleted += new SensorConnection.FileLoadCompletedEventHandler(sensor_FileLoadCompleted);
		}

		private void sensor_FileLoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
		{
			if ( e.JobLoaded && e.Succeeded )
			{
				UpdateTextBox();
			}
		}
														  
		private void UpdateTextBox()
		{
			// Turn off the subscription to the TextChanged event, so that we don't set ourselves into the 
			// spreadsheet from the value we are about to read from it.
			textBox.TextChanged -= new EventHandler(textBox_TextChanged);
									
			// A missing wafer job or a null cell value clears the box rather than leaving stale
			// text.
			if ( !SetText() )
			{
				textBox.Text = string.Empty;
			}
			textBox.TextChanged += new EventHandler(textBox_TextChanged);
		}

		private bool SetText()
		{
			if( !sensor.ValidWaferJob )
			{
				return false;
			}
			string text = sensor.GetString(location);
			if (text == null)
				return false;
			textBox.Text = text;
			return true;
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			// Every keystroke writes the whole text to the cell.
			sensor.SetString( location, textBox.Text );
		}


		private void sensor_StateChanged( object sender, SolmetorStateChangedEventArgs e )
		{
			SolmetorInSightState previousState = sensor.PreviousState;
			// Reloads only on the change from not connected to connected, not on every state
			// change.
			if ( previousState == SolmetorInSightState.NotConnected && e.State != SolmetorInSightState.NotConnected )
			{
				UpdateTextBox();
			}
			
			if ( e.State == SolmetorInSightState.NotConnected )
			{
				// Detached while clearing so the empty text is not written back to the sheet.
				textBox.TextChanged -= new EventHandler(textBox_TextChanged);				
				textBox.Text = string.Empty;
				textBox.TextChanged += new EventHandler(textBox_TextChanged);				
			}
		}

		#region IDisposable Members

		/// <summary>
		/// The text box handler and the sensor event subscriptions are removed.
		/// </summary>
		public void Dispose()
		{
			sensor.StateChanged -= new SolmetorStateChangedEventHandler(sensor_StateChanged);
			sensor.FileLoadCompleted -= new SensorConnection.FileLoadCompletedEventHandler(sensor_FileLoadCompleted);
			// detach from the text box
			textBox.TextChanged -= new EventHandler(textBox_TextChanged);
		}

		#endregion
	}
}
