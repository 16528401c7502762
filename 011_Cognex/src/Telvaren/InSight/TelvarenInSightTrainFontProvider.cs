/*
 * Opens a font-training screen for a spreadsheet cell and tracks the screen that is currently
 * open. ShowScreen resolves the target cell from the passed data or from the name, checks that it
 * is a string control cell, and picks a trainer screen by its control function. It then hands that
 * screen to the system's screen container. The open screen is kept in one field, which is cleared
 * when the screen closes or when CancelScreen closes it, so at most one trainer is tracked at a
 * time.
 */
using System;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.Telvaren.InSight.Controls.OCV;

namespace Cognex.Telvaren.InSight
{
    internal class TelvarenInSightTrainFontProvider : ITelvarenTrainFontScreenService, ITelvarenScreenContainerProvider, ITelvarenExtendedTrainFontScreenService
    {
        private readonly TelvarenInSightSystem _inSight;
        private ITelvarenScreen _fontTrainingScreen;

        public TelvarenInSightTrainFontProvider(TelvarenInSightSystem inSight)
        {
            _inSight = inSight;
        }

        public bool ShowScreenEnabled
        {
            get
            {
                // Both Online and OnlineEdit count as enabled. This reads SystemState of the
                // system wrapper, which is a different property from the SolmetorInSight.State
                // that ShowScreen checks.
                return (_inSight.SystemState == TelvarenSystemState.Online ||
                        _inSight.SystemState == TelvarenSystemState.OnlineEdit);
            }
        }

        public event EventHandler ShowScreenEnabledChanged;

        public void ShowScreen(string name, object data, TelvarenScreenClosedHandler onClosed)
        {
            // Without a container there is nowhere to host the screen, so the call fails before
            // any cell lookup.
            if (ScreenContainer == null) throw new NotSupportedException();

            // While the device reports Online, no screen is opened and the caller is told Cancel
            // at once. An exception thrown by the caller's handler is logged rather than passed
            // up.
            if (_inSight.SolmetorInSight.State == SolmetorInSightState.Online)
            {
                try
                {
                    if (onClosed != null) onClosed(TelvarenDialogResult.Cancel);
                }
                catch (Exception e)
                {
                    TelvarenApplication.LogCriticalException("onClosed", e);
                }
                return;
            }

            SolmetorCellLocation location;


            // When data does not carry a cell location, the name is first looked up as a cell; if
            // no cell has that name, the name itself is parsed as a location.
            if (data == null || !(data is SolmetorCellLocation))
            {
                location = (_inSight.InternalGetCell(name) != null) ? _inSight.InternalGetCell(name).Location : new SolmetorCellLocation(name);
            }
            else
            {
                location = (SolmetorCellLocation)data;
            }

            SolmetorCellString cell = _inSight.InternalGetCell(location) as SolmetorCellString;
            // Returns without calling onClosed when the cell is missing, is not a string cell, or
            // is not a control cell.
            if (cell == null || !cell.Control) return;
          
            if (cell.ControlFunction.Equals("TrainFont"))
            {
                _fontTrainingScreen = new TelvarenOcvOcrFontTrainerScreen(_inSight, location);
            }
            else if (cell.ControlFunction.Equals("OCRMax"))
            {
                _fontTrainingScreen = new TelvarenOcrMaxFontTrainerScreen(_inSight, cell);
            }

            if (_fontTrainingScreen != null)
            {
                // Clearing the field on close makes a later CancelScreen a no-op for a screen that
                // has already closed.
                _fontTrainingScreen.Closed += delegate
                {
                    _fontTrainingScreen = null;
                };
                ScreenContainer.ShowScreen(_fontTrainingScreen, onClosed);
            }
        }

        public ITelvarenScreenContainer ScreenContainer
        {
            get { return ((ITelvarenScreenContainerProvider)_inSight).ScreenContainer; }
            set { ((ITelvarenScreenContainerProvider)_inSight).ScreenContainer = value; }
        }

        /// <summary>
        /// Raises the event only when called; ShowScreenEnabled does not watch state changes
        /// itself.
        /// </summary>
        internal void FireShowScreenEnabledChanged()
        {
            if (ShowScreenEnabledChanged != null) ShowScreenEnabledChanged(this, EventArgs.Empty);
        }

        #region TelvarenExtendedTrainFontScreenService

        public void ShowScreen(string name, TelvarenScreenClosedHandler onClosed)
        {
            ShowScreen(name, null, onClosed);
        }

        public void CancelScreen(string name, TelvarenDialogResult telvarenDialogResult)
        {
            // The name argument is not used; whichever trainer screen is currently tracked is
            // closed with the given result.
            if (_fontTrainingScreen != null)
            {
                _fontTrainingScreen.Close(telvarenDialogResult);
                _fontTrainingScreen = null;
            }
        }

        #endregion
    }

}
