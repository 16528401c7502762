/*
 * Holds a fixed value and, when run, writes it into the attached pin. The value is serialized as a
 * data contract member, and each change notifies listeners about both the value and its shortened
 * display text.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Sequences.Internal.PinOperations
{
    [System.Runtime.Serialization.DataContractAttribute(Name = "ConstantOperation")]
    public class ConstantOperation : NotifyObject, IPinOperation
    {
        public event EventHandler Disconnected;

        private object _constantValue;
        [DataMember(Order = 1)]
        public object ConstantValue
        {
            get => _constantValue;
            set
            {
                // The static Equals copes with null on either side, so assigning an equal value
                // raises no notifications.
                if (!Equals(_constantValue, value))
                {
                    _constantValue = value;
                    OnPropertyChanged(nameof(ConstantValue));
                    // DisplayName is derived from the value, so it is notified as changed too.
                    OnPropertyChanged(nameof(DisplayName));
                }
            }
        }

        public string DisplayName
        {
            get
            {
                string displayValue = _constantValue?.ToString() ?? string.Empty;
                // A 20-character value shows its first 16 characters plus "...", and null shows as
                // empty.
                if (displayValue.Length > 16)
                    return displayValue.Substring(0, 16) + "...";
                return displayValue;
            }
        }

        private Pin _attachedPin;
        public Pin AttachedPin
        {
            get => _attachedPin;
            set => _attachedPin = value;
        }

        public void Run()
        {
            // Without an attached pin, Run does nothing.
            if (AttachedPin != null)
                AttachedPin.Value = _constantValue;
        }
    }
}
