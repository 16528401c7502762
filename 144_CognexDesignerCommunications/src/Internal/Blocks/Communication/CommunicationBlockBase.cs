/*
 * Holds one reference to a communication device, which the given register resolves from an
 * address. Subclasses get the device itself through Device. When SelectedDevice gets a new
 * address, the setter reads the device resolved before and after the change and passes both to the
 * subclass hook OnSelectedDeviceChanged. Only then does it raise the property-change notification.
 * DataType starts as String and calls OnDataTypeChanged after its own notification. References
 * reports the current address so it can be listed as a dependency on an ICommunicationDevice.
 */
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Communications.Properties;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Communications.Internal.Blocks.Communication
{
    /// <summary>
    /// base class for blocks implementing <see cref="IReferencingComponent"/>
    /// </summary>
    public abstract class CommunicationBlockBase : ConfigurableBlock, IReferencingComponent
    {
        /// <summary>
        /// creates the block with a device reference resolved through the given register
        /// </summary>
        protected CommunicationBlockBase(IRegister register)
        {
            this.deviceReference = new Reference<ICommunicationDevice>(register);
            _messageType = MessageType.String;
        }

        /// <summary>
        /// gets or sets the address of the selected communication device
        /// </summary>
        [BlockProperty(ConfigurationOption.Default, ConfigurationOption.Default)]
        [DisplayName(typeof(Resources), "SelectedDevice")]
        [Category(typeof(Resources), "Common")]
        [Order(1)]
        [TypeEditor("componentpicker", new object[] { typeof(ICommunicationDevice) })]
        [Saved]
        public string SelectedDevice
        {
            get { return deviceReference.Address; }
            set
            {
                // Assigning the current address again returns here, so neither the subclass hook
                // nor the change notification fires.
                if (value == deviceReference.Address)
                {
                    return;
                }

                // The device is read before the address changes, so the hook receives the device
                // the old address resolved to.
                ICommunicationDevice oldDevice = null;
                if (this.deviceReference != null)
                {
                    oldDevice = deviceReference.Source;
                }

                this.deviceReference.Address = value;

                // The device is read again after the new address is stored, so newDevice reflects
                // whatever that address now resolves to.
                ICommunicationDevice newDevice = null;
                if (this.deviceReference != null)
                {
                    newDevice = deviceReference.Source;
                }
                // The hook runs before the notification, so the subclass has already switched
                // devices when SelectedDevice listeners react.
                this.OnSelectedDeviceChanged(oldDevice, newDevice);

                OnPropertyChanged(() => SelectedDevice);
            }
        }

        [Saved]
        [Order(2)]
        [BlockProperty(ConfigurationOption.Default, ConfigurationOption.Default)]
        [DisplayName(typeof(Resources), "DataType")]
        [Category(typeof(Resources), "Common")]
        public MessageType DataType
        {
            get { return _messageType; }
            set
            {
                if (_messageType != value)
                {
                    _messageType = value;
                    // Listeners are told about the new DataType before the subclass reacts through
                    // OnDataTypeChanged.
                    OnPropertyChanged(() => this.DataType);
                    OnDataTypeChanged();
                }
            }
        }

        /// <summary>
        /// gets the list of referenced components defined in this block
        /// </summary>
        public IEnumerable<ReferencedComponent> References
        {
            get
            {
                // A new one-element array is built on each read, holding the current address
                // whatever device it resolves to.
                return new[] { new ReferencedComponent(this.deviceReference.Address, typeof(ICommunicationDevice)) };
            }
        }

        protected ICommunicationDevice Device
        {
            // Source is read on each access, so the value follows the address currently set
            // through SelectedDevice.
            get { return this.deviceReference.Source; }
        }

        protected abstract void OnSelectedDeviceChanged(ICommunicationDevice oldValue, ICommunicationDevice newValue);
        protected abstract void OnDataTypeChanged();

        private MessageType _messageType;
        private readonly Reference<ICommunicationDevice> deviceReference;

    }
}
