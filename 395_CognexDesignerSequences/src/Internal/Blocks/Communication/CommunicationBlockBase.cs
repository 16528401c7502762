/*
 * Abstract base for blocks that work with a communication device: it holds the chosen device as an
 * address-based reference, the message data type and the text encoding, and raises property-change
 * notifications when any of them changes. Setting SelectedDevice resolves the device from the old
 * address, switches the address, resolves the device again, and hands both to the derived class
 * before notifying. A DataType change calls the derived OnDataTypeChanged hook first and then
 * notifies. The encoding is persisted through its code page, and References reports the device
 * address as a dependency.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks.Communication
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Text;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Sequences.Internal.Blocks.Helpers;
    using NLog;
    using Resources = Cognex.Designer.Sequences.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    public abstract class CommunicationBlockBase : ConfigurableBlock, IReferencingComponent
    {
        private readonly Reference<ICommunicationDevice> deviceReference;
        private readonly Logger logger = SystemLog.GetCurrentClassLogger();

        private MessageType dataType;
        private Encoding encoding = Encoding.UTF8;

        [TypeEditor("componentpicker", typeof(ICommunicationDevice))]
        [Category("Common")]
        [DisplayName("Selected Device")]
        [Order(1)]
        [Saved]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        public string SelectedDevice
        {
            get
            {
                return this.deviceReference.Address;
            }

            set
            {
                // Setting the same address returns early, so neither the hook nor the notification
                // fires on a redundant assignment.
                if (value == this.deviceReference.Address)
                {
                    return;
                }

                // The old device must be read before the address changes, because Source is
                // resolved from whatever address the reference currently holds.
                ICommunicationDevice oldDevice = this.deviceReference?.Source;
                this.deviceReference.Address = value;
                ICommunicationDevice newDevice = this.deviceReference?.Source;
                this.OnSelectedDeviceChanged(oldDevice, newDevice);

                this.OnPropertyChanged(() => this.SelectedDevice);
            }
        }

        [Category("Common")]
        [DisplayName("Data Type")]
        [Order(2)]
        [Saved]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        public MessageType DataType
        {
            get
            {
                return this.dataType;
            }

            set
            {
                if (this.dataType == value)
                {
                    return;
                }

                this.dataType = value;
                this.OnDataTypeChanged();
                this.OnPropertyChanged(() => (object)this.DataType);
            }
        }

        /// <summary>
        /// Encoding carries no Saved attribute, so it is stored and restored only through
        /// EncodingCodePage.
        /// </summary>
        [Category("Common")]
        [DisplayName("Encoding")]
        [Order(3)]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        public Encoding Encoding
        {
            get
            {
                return this.encoding;
            }

            set
            {
                if (object.Equals(this.encoding, value))
                {
                    return;
                }

                this.encoding = value;
                this.OnPropertyChanged(() => this.Encoding);
            }
        }

        /// <summary>
        /// This property is only used to serialize-deserialize the Encoding property.
        /// </summary>
        [Saved]
        public int EncodingCodePage
        {
            get
            {
                // The stored value is the current encoding's code page, for example 65001 for
                // UTF-8.
                return this.Encoding.CodePage;
            }

            set
            {
                try
                {
                    // With replacement fallbacks, characters that cannot be encoded and bytes that
                    // cannot be decoded are substituted instead of raising an exception.
                    this.Encoding = Encoding.GetEncoding(
                        value,
                        EncoderFallback.ReplacementFallback,
                        DecoderFallback.ReplacementFallback);
                }
                catch
                {
                    // GetEncoding throws for an unknown or unsupported code page, so the failure
                    // is logged and the block falls back to UTF-8.
                    this.logger.Error(string.Format(Resources.ErrorFailedToGetCodepage, value));
                    this.Encoding = Encoding.UTF8;
                }
            }
        }

        /// <summary>
        /// The device is resolved from the reference on each access, so it always follows the
        /// current SelectedDevice.
        /// </summary>
        protected ICommunicationDevice Device
        {
            get
            {
                return this.deviceReference.Source;
            }
        }

        public IEnumerable<ReferencedComponent> References
        {
            get
            {
                // A single entry pairs the device address with the type it must resolve to.
                return new[] { new ReferencedComponent(this.deviceReference.Address, typeof(ICommunicationDevice)) };
            }
        }

        /// <summary>
        /// Runs after the address has changed and before PropertyChanged is raised, with the
        /// devices resolved from the previous and the new address.
        /// </summary>
        protected abstract void OnSelectedDeviceChanged(ICommunicationDevice oldValue, ICommunicationDevice newValue);

        protected abstract void OnDataTypeChanged();
    }
}
