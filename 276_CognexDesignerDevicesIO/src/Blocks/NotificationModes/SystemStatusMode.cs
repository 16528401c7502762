/*
 * Takes a system state flag and a ready flag as two boolean input pins and passes both to a device
 * in one status notification. Pins exposes them for wiring, and NotifyPlc reads their current
 * values.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    internal class SystemStatusMode : IPlcNotificationMode
    {
        #region Private Fields

        private readonly GenericPin<bool> _readyPin;
        private readonly GenericPin<bool> _statePin;

        #endregion Private Fields

        #region Public Constructors

        public SystemStatusMode()
        {
            _readyPin = new GenericPin<bool>
            {
                Name = Strings.ReadySettingsLabel,
                Type = typeof(bool),
                IsInput = true,
                Index = 1
            };
            _statePin = new GenericPin<bool>
            {
                Name = Strings.SystemState,
                Type = typeof(bool),
                IsInput = true,
                Index = 0
            };
        }

        #endregion Public Constructors

        /// <summary>
        /// Sorting by Index puts the state pin (0) ahead of the ready pin (1), whatever the array
        /// order.
        /// </summary>
        public IEnumerable<Pin> Pins => new Pin[] { _statePin, _readyPin }.OrderBy(p => p.Index);

        /// <summary>
        /// A device that does not implement INDMProvider makes this cast throw
        /// InvalidCastException.
        /// </summary>
        public void NotifyPlc(IFactoryProtocolDevice device)
            => ((INDMProvider)device).NotifySystemStatus(_statePin.Value, _readyPin.Value);
    }
}
