/*
 * Holds one notification argument's name, type, pin flag and value, and raises a property-change
 * notification when each one changes. It also controls how the argument is persisted through
 * data-contract serialization. The value is written out through State, whose getter reads Value,
 * but on load only the raw state field is filled. The OnDeserialized hook then converts that raw
 * state to ArgumentType and assigns the result to Value. When the passthrough feature is reported
 * as supported, a byte[] argument type is swapped to ByteArray while serializing and restored
 * afterwards or on load.
 */
namespace Cognex.Designer.Devices.IO.Helpers
{
    using System;
    using System.Runtime.Serialization;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.Project;
    using Cognex.ServiceLocator;

    [TypeName("NdmNotificationArgumentSetup")]
    [DataContract]
    public class NotificationArgumentSetup : NotifyObject
    {
        private string argName;
        private Type argType;
        private bool showAsPin;
        /// <summary>
        /// Typed value seen by callers; it is not a data member itself and is persisted only
        /// through State.
        /// </summary>
        private object value;
        /// <summary>
        /// Raw deserialized payload, read only in OnDeserialized, where it is converted into Value.
        /// </summary>
        private object state;

        /// <summary>Gets or sets the name of the Notification Argument.</summary>
        [DataMember(Order = 1)]
        public string ArgumentName
        {
            get => this.argName;

            set
            {
                if (this.argName == value)
                {
                    return;
                }

                this.argName = value;
                this.OnPropertyChanged(() => this.ArgumentName);
            }
        }

        /// <summary>Gets or sets the current value that this Notification Argument has.</summary>
        public object Value
        {
            get => this.value;
            set
            {
                // Compares object references, so a boxed value equal in content to the current one
                // still counts as a change and raises the notification.
                if (this.value == value)
                {
                    return;
                }

                this.value = value;
                this.OnPropertyChanged(() => this.Value);
            }
        }

        /// <summary>
        /// Serialization reads Value here, but the setter writes only the state field, so a loaded
        /// value appears in Value only after OnDeserialized converts it.
        /// </summary>
        [DataMember(Order = 2)]
        public object State
        {
            get => this.Value;
            set => this.state = value;
        }

        /// <summary>Gets or sets the Pin setting.</summary>
        [DataMember(Order = 3)]
        public bool ShowAsPin
        {
            get => this.showAsPin;
            set
            {
                if (this.showAsPin == value)
                {
                    return;
                }

                this.showAsPin = value;
                this.OnPropertyChanged(() => (object)this.ShowAsPin);
            }
        }

        /// <summary>Gets or sets the type of the Notification Argument.</summary>
        [DataMember(Order = 4)]
        public Type ArgumentType
        {
            get => this.argType;
            set
            {
                if (this.ArgumentType == value)
                {
                    return;
                }

                this.argType = value;
                this.OnPropertyChanged(() => this.ArgumentType);
            }
        }

        #region WORKAROUND_CODE

        [OnSerializing]
        private void OnSerializing(StreamingContext ctx)
        {
            if (!Locator.Current.GetInstance<ISystemInformation> ().IsFeatureSupported (FeatureNames.NdmcSupportPasstrough))
            {
                return;
            }

            // Swapping the type through the property raises ArgumentType change notifications;
            // OnSerialized reverts the swap once writing finishes.
            if (this.ArgumentType == typeof (byte[]))
            {
                this.ArgumentType = typeof (ByteArray);
            }
        }

        [OnSerialized]
        private void OnSerialized(StreamingContext ctx)
        {
            if (!Locator.Current.GetInstance<ISystemInformation> ().IsFeatureSupported (FeatureNames.NdmcSupportPasstrough))
            {
                return;
            }

            if (this.ArgumentType == typeof (ByteArray))
            {
                this.ArgumentType = typeof (byte[]);
            }
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext ctx)
        {
            if (Locator.Current.GetInstance<ISystemInformation> ().IsFeatureSupported (FeatureNames.NdmcSupportPasstrough))
            {
                if (this.ArgumentType == typeof(ByteArray))
                {
                    this.ArgumentType = typeof(byte[]);
                }
            }

            // Runs after every member is set, so ArgumentType (order 4), which is read after State
            // (order 2), is available for the conversion.
            this.Value = ConvertEx.ChangeType(this.state, this.ArgumentType, null, false);
        }

        #endregion
    }
}
