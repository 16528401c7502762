/*
 * Backs a strobe settings dialog that edits a line's control trigger and strobe start position.
 * The constructor copies both from the model, and the OK command writes them back and raises
 * RequestClose with a true result. The choices offered to the view are the enum values present in
 * the lists passed in, and each combo box is enabled only when more than one choice remains. It
 * repeats the OK and close handling itself instead of deriving from the LED base class.
 */
using Cognex.Designer.InSight.IO.Configuration;
using Cognex.Designer.InSight.IO.Enumerations;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels
{
    public class StrobeDetailsViewModel : IRequestClose
    {

        private readonly List<ControlTrigger> _availableControlTriggers;
        private readonly List<StrobeStartPosition> _availableStrobeStartPositions;
        public RelayCommand OkCommand { get; }
        public InSightIOLineStrobeDetails Model { get; }

        public StrobeDetailsViewModel(InSightIOLineStrobeDetails model, List<ControlTrigger> availableControlTriggers, List<StrobeStartPosition> availableStrobeStartPositions)
        {
            _availableControlTriggers = availableControlTriggers;
            _availableStrobeStartPositions = availableStrobeStartPositions;

            Model = model;

            // Model values are copied even if they are missing from the available lists.
            ControlTrigger = model.ControlTrigger;
            StrobeStartPosition = model.StrobeStartPosition;
            OkCommand = new RelayCommand(o => ExecuteOk());
        }

        #region Control Trigger

        /// <summary>
        /// Recomputed on each read as the enum values in declaration order, filtered by the given
        /// list, so a null list gives an empty array.
        /// </summary>
        public ControlTrigger[] AvailableControlTriggers =>
            ((ControlTrigger[])Enum.GetValues(typeof(ControlTrigger))).Where(
                controlTrigger => _availableControlTriggers != null && _availableControlTriggers.Contains(controlTrigger))
                .ToArray();

        public ControlTrigger ControlTrigger { get; set; }

        /// <summary>
        /// With zero or one available trigger the combo box is disabled, and the current value is
        /// still saved on OK.
        /// </summary>
        public bool IsControlTriggerComboBoxEnabled => AvailableControlTriggers.Length > 1;
        #endregion // Control Trigger

        #region Strobe Start Position

        public StrobeStartPosition[] AvailableStrobeStartPositions =>
            ((StrobeStartPosition[])Enum.GetValues(typeof(StrobeStartPosition))).Where(
                strobeStartPosition => _availableStrobeStartPositions != null && _availableStrobeStartPositions.Contains(strobeStartPosition)).ToArray();

        public StrobeStartPosition StrobeStartPosition
        {
            get;
            set;
        }

        /// <summary>
        /// Same rule as for triggers: a single or empty list of start positions disables the combo
        /// box.
        /// </summary>
        public bool IsStrobeStartPositionComboBoxEnabled => AvailableStrobeStartPositions.Length > 1;

        #endregion // Strobe Start Position

        #region Private Methods

        private void SaveSettingsToModel()
        {
            Model.ControlTrigger = ControlTrigger;
            Model.StrobeStartPosition = StrobeStartPosition;
        }
        private void ExecuteOk()
        {
            // Writing to the model comes first, so listeners of the close request see the new
            // trigger and start position.
            SaveSettingsToModel();
            OnRequestClose(true);
        }
        #endregion // Private Methods

        #region Request Close Event

        public event RequestCloseEventHandler RequestClose;
        private void OnRequestClose(bool? result)
        {
            RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }

        #endregion // Request Close Event

    }
}
