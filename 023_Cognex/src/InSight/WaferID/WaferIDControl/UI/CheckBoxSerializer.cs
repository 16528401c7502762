/*
 * Keeps a WinForms CheckBox in step with a boolean the SensorConnection holds at one cell
 * location. The value is read into the box at construction, after a successful job load, and when
 * the sensor leaves the NotConnected state. Changes made in the box are written back through
 * SetCheckBox. Each read detaches the CheckStateChanged handler first, so a value read from the
 * sensor is not sent straight back to it.
 */
using System;

using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Common;
using Cognex.Telvaren;

using Cognex.InSight.WaferID.WaferIDControl;
using Cognex.InSight.WaferID.WaferIDControl.Communication;
using Cognex.InSight.WaferID.WaferIDControl.Utility;
using System.Windows.Forms;

namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
	public class CheckBoxSerializer : IDisposable
	{
		private readonly SensorConnection sensor;
		private readonly CheckBox checkBox;
		private readonly SolmetorCellLocation location;
		

		/// <summary>
		/// The first read runs before the sensor events are attached, so the box starts with the
		/// sensor's current value.
		/// </summary>
		public CheckBoxSerializer(SensorConnection sensor, CheckBox checkBox, SolmetorCellLocation location)
		{
			this.sensor = sensor;
			this.checkBox = checkBox;
			this.location = location;

			UpdateCheckBox();

			sensor.StateChanged += new SolmetorStateChangedEventHandler(sensor_StateChanged);
			sensor.FileLoadCompleted += new SensorConnection.FileLoadCompletedEventHandler(sensor_FileLoadCompleted);
		}

		private void sensor_FileLoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
		{
			// Only a job load that succeeded rereads the value. A failed load, or one that is not
			// a job, leaves the box unchanged.
			if(e.JobLoaded && e.Succeeded)
				UpdateCheckBox();
		}


		private void UpdateCheckBox() 
		{
			// Detaching first also keeps the handler from being attached twice, because it is
			// added again at the end of this method.
			checkBox.CheckStateChanged -= new EventHandler(checkbox_CheckedChanged);

			// With no valid wafer job, or no value at that location, the box falls back to
			// unchecked. That false is not sent to the sensor, because the handler is still
			// detached.
			if(!SetCheckBox())
				checkBox.Checked = false;

			checkBox.CheckStateChanged += new EventHandler(checkbox_CheckedChanged);
		}

		private bool SetCheckBox()
		{
			if (!sensor.ValidWaferJob)
				return false;

			BoolReference value = sensor.GetCheckBox(location);
			if(value == null)
				return false;

			checkBox.Checked = value.Value;
			return true;

		}

		private void checkbox_CheckedChanged(object sender, EventArgs e)
		{
			// This runs for any check state change while the handler is attached, including
			// changes made from code outside UpdateCheckBox.
			sensor.SetCheckBox(location, checkBox.Checked);
		}

		private void sensor_StateChanged(object sender, SolmetorStateChangedEventArgs e)
		{
			SolmetorInSightState previousState = sensor.PreviousState;
			// Reread only when leaving the NotConnected state, since the job values may have changed while
			// disconnected.
			if(previousState == SolmetorInSightState.NotConnected && e.State != SolmetorInSightState.NotConnected)
				UpdateCheckBox();

			// A sensor that is not connected shows unchecked; the handler is detached so that value is not sent to
			// the sensor.
			if(e.State == SolmetorInSightState.NotConnected)
			{
				checkBox.CheckStateChanged -= new EventHandler(checkbox_CheckedChanged);
				checkBox.Checked = false;
                checkBox.CheckStateChanged += new EventHandler(checkbox_CheckedChanged);
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Detaches the checkbox handler and the sensor event subscriptions.
		/// </summary>
		public void Dispose()
		{
			checkBox.CheckStateChanged -= new EventHandler(checkbox_CheckedChanged);
			sensor.StateChanged -= new SolmetorStateChangedEventHandler(sensor_StateChanged);
			sensor.FileLoadCompleted -= new SensorConnection.FileLoadCompletedEventHandler(sensor_FileLoadCompleted);
		}

		#endregion
	}
}
