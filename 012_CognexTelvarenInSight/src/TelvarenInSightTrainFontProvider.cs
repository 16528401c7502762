/*
 * Serves font-training screens for an InSight system and forwards its screen container property to
 * that system. ShowScreen resolves a name to a control string cell, either as a named cell or by
 * parsing the name as a cell location. It then builds a trainer screen chosen by the cell's
 * control function. The open screen is held in _fontTrainingScreen until its Closed event fires or
 * CancelScreen closes it. ShowScreenEnabled is true while the system is Online or Editing, and the
 * owner calls FireShowScreenEnabledChanged to announce changes.
 */
using System;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;
using Cognex.InSight;
using Cognex.InSight.Cell;


namespace Cognex.Telvaren.InSight
{
	/// <summary>
	/// Used for training fonts
	/// </summary>
	class TelvarenInSightTrainFontProvider : ITelvarenTrainFontScreenService, ITelvarenScreenContainerProvider
	{
		private readonly TelvarenInSightSystem _inSight;
		/// <summary>
		/// The single trainer screen currently open; it is cleared by its Closed handler and by
		/// CancelScreen.
		/// </summary>
		private ITelvarenScreen _fontTrainingScreen;

		#region Construction and destruction

		//-----------------------------------------------------
		public TelvarenInSightTrainFontProvider ( TelvarenInSightSystem inSight )
		{
			_inSight = inSight;
		}

		#endregion

		#region ITelvarenTrainFontScreenService Members

		//-----------------------------------------------------
		public bool ShowScreenEnabled
		{
			get 
			{
				return _inSight.SystemState == TelvarenSystemState.Online 
						|| _inSight.SystemState == TelvarenSystemState.Editing; 
			}
		}
	   
		//-----------------------------------------------------
		public event EventHandler ShowScreenEnabledChanged;

		//-----------------------------------------------------
		public void ShowScreen ( String name, TelvarenScreenClosedHandler onClosed )
		{
			if (((ITelvarenScreenContainerProvider)_inSight).ScreenContainer == null)
				throw new NotSupportedException();

			// While the sensor is running, no screen opens. onClosed still receives None so the
			// caller is not left waiting, and any exception from the callback is logged.
			if (_inSight.SolmetorInSight.State == Cognex.InSight.SolmetorInSightState.Running)
			{
				//don't show a screen while the sensor is running
				try
				{
					if (onClosed != null)
						onClosed(TelvarenDialogResult.None);
				}
				catch (Exception e)
				{
					TelvarenApplication.LogCriticalException("onClosed", e);
				}
				return;
			}

			// A cell found by name supplies its location; otherwise the name itself is parsed as a
			// location string.
			SolmetorCellLocation trainFontLocation = null != _inSight.InternalGetCell(name) ? _inSight.InternalGetCell(name).Location : new SolmetorCellLocation(name);
			SolmetorCellString fontTrainingCell = _inSight.InternalGetCell(trainFontLocation) as SolmetorCellString;

			// A missing, non-string or non-control cell returns without calling onClosed.
			if (fontTrainingCell == null || !fontTrainingCell.Control)
				return;

			//Ocv
			if (fontTrainingCell.ControlFunction.Equals("TrainFont"))
			{
				// TrainFont builds the OCV/OCR trainer from the location, while OCRMax builds its
				// trainer from the cell itself.
				_fontTrainingScreen = new Controls.OCV.TelvarenOcvOcrFontTrainerScreen(_inSight, trainFontLocation);
			}
			else if (fontTrainingCell.ControlFunction.Equals("OCRMax"))
			{
				_fontTrainingScreen = new Controls.OCV.TelvarenOcrMaxFontTrainerScreen(_inSight, fontTrainingCell);
			}
		   
			//if the screen is packaged on the device, show it here.
			if (_fontTrainingScreen != null)
			{
				// Clearing the reference on Closed makes a later CancelScreen a no-op.
				_fontTrainingScreen.Closed += delegate(object sender, EventArgs eventargs)
				{
					_fontTrainingScreen = null;
				};
				((ITelvarenScreenContainerProvider)_inSight).ScreenContainer.ShowScreen(_fontTrainingScreen,onClosed);
			}
		}

		//-----------------------------------------------------
		public void CancelScreen ( String name, TelvarenDialogResult telvarenDialogResult )
		{
			 if (_fontTrainingScreen != null)
			{
				 // Closes with the caller's result; the name argument is not used.
				 _fontTrainingScreen.Close(telvarenDialogResult);
				_fontTrainingScreen = null;
			}
		}

		//-----------------------------------------------------
		#region ITelvarenScreenContainerProvider Members

		public ITelvarenScreenContainer ScreenContainer
		{
			get
			{
				// Reads and writes go straight to the system, so setting this changes the system's
				// container.
				return ((ITelvarenScreenContainerProvider)_inSight).ScreenContainer;
			}
			set
			{
				((ITelvarenScreenContainerProvider)_inSight).ScreenContainer = value;
			}
		}

		#endregion

		internal void FireShowScreenEnabledChanged()
		{
			if (ShowScreenEnabledChanged != null)
				ShowScreenEnabledChanged(this, EventArgs.Empty);
		}
		#endregion
	}
}
