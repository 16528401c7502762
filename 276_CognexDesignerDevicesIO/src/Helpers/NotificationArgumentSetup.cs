/*
 * Describes one notification argument: a name, a type, a pin-visibility flag and a value, each
 * raising a property-change notification only when the assigned value differs. Value is not a data
 * member. It is written out through State, whose getter returns Value, and read back into _state,
 * which OnDeserialized converts to ArgumentType and assigns to Value. When the system reports
 * CoreSupportsByteArray, the serialization callbacks write a byte[] type as ByteArray and restore
 * it afterward, and map ByteArray back to byte[] on reading.
 */
using System;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// Notification argument.
    /// </summary>
    [TypeName("NdmNotificationArgumentSetup")]
    [DataContract]
    public class NotificationArgumentSetup : NotifyObject
    {
        private string _argumentName;
        private Type _argumentType;
        private bool _showAsPin;
        private object _value;
        private object _state;

        /// <summary>
        /// Gets or sets the name of this argument to export.
        /// </summary>
        [DataMember(Order = 1)]
        public string ArgumentName
        {
            get { return _argumentName; }
            set
            {
                if (_argumentName == value)
                    return;
                _argumentName = value;
                OnPropertyChanged(() => ArgumentName);
            }
        }

        /// <summary>
        /// Gets or sets the value of the argument.
        /// </summary>
        public object Value
        {
            get { return _value; }
            set
            {
                // This is reference comparison on object, so two separate boxes of the same number
                // count as different and still raise a notification.
                if (_value == value)
                    return;
                _value = value;
                OnPropertyChanged(() => Value);
            }
        }

        /// <summary>
        /// Gets or sets the state of the argument.
        /// </summary>
        [DataMember(Order = 2)]
        public object State
        {
            // The getter and setter use different fields: setting State only fills _state, which
            // reaches Value during deserialization.
            get { return Value; }
            set { _state = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show this argument if exported as pin
        /// </summary>
        [DataMember(Order = 3)]
        public bool ShowAsPin
        {
            get { return _showAsPin; }
            set
            {
                if (_showAsPin == value)
                    return;
                _showAsPin = value;
                OnPropertyChanged(() => (object)ShowAsPin);
            }
        }

        /// <summary>
        /// Gets or sets the type of the argument. 
        /// </summary>
        [DataMember(Order = 4)]
        public Type ArgumentType
        {
            get { return _argumentType; }
            set
            {
                if (_argumentType == value)
                    return;
                _argumentType = value;
                OnPropertyChanged(() => ArgumentType);
            }
        }

        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            // Swaps the type before the members are written; because it goes through the
            // ArgumentType setter, it raises a property-change notification.
            if (Locator.Current.GetInstance<ISystemInformation>().IsFeatureSupported(nameof(Features.CoreSupportsByteArray)) &&
                _argumentType == typeof(byte[]))
            {
                ArgumentType = typeof(ByteArray);
            }
        }

        [OnSerialized]
        private void OnSerialized(StreamingContext context)
        {
            // Undoes the swap made in OnSerializing so the live object keeps byte[] after writing.
            if (Locator.Current.GetInstance<ISystemInformation>().IsFeatureSupported(nameof(Features.CoreSupportsByteArray)) &&
                _argumentType == typeof(ByteArray))
            {
                ArgumentType = typeof(byte[]);
            }
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (Locator.Current.GetInstance<ISystemInformation>().IsFeatureSupported(nameof(Features.CoreSupportsByteArray)))
            {
                // Without the feature, a deserialized ByteArray type is left as it is.
                if (_argumentType == typeof(ByteArray))
                    ArgumentType = typeof(byte[]);
            }

            // Runs after the type mapping, so the stored state is converted to byte[] rather than
            // ByteArray.
            Value = ConvertEx.ChangeType(_state, ArgumentType, null, false);
        }
    }
}
