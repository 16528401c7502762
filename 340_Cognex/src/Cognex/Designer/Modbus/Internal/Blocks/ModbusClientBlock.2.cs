/*
 * An abstract sequence block that keeps a reference to a Modbus client device by its address and
 * exposes that address as a saved, editable property. It reports the address as its only
 * referenced component. When the sequence runs, ExecuteSequence checks that the reference is
 * connected, resolves the device, and checks that the device itself is connected. Only then does
 * it pass the device to the subclass's ExecuteBlock.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Modbus.Internal.Devices;
using Cognex.Designer.Scripting;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Modbus.Internal.Blocks
{
    public abstract class ModbusClientBlock : ConfigurableBlock, IReferencingComponent
    {
        /// <summary>
        /// The reference starts with a null address; SelectedDevice reads and writes its Address,
        /// and both References and GetDevice read from this same object.
        /// </summary>
        private readonly Reference<ModbusClientBase> _deviceReference = new Reference<ModbusClientBase>(null);
        /// <summary>
        /// Gets a collection of devices referenced by this component.
        /// </summary>
        /// <value>
        /// A collection holding the selected device reference.
        /// </value>
        public IEnumerable<ReferencedComponent> References
        { get
        {
                // A new one-element array is built on every read, so exactly one entry is reported
                // even when no device address has been chosen.
                return new ReferencedComponent[] { new ReferencedComponent(_deviceReference.Address, typeof(ModbusClientBase)) };
            }
        }

        /// <summary>
        /// Gets or sets the selected device.
        /// </summary>
        /// <value>
        /// The selected device.
        /// </value>
        [Saved]
        [DisplayName("Selected Device")]
        [Category("Common")]
        [TypeEditor("componentpicker", typeof(ModbusClientBase))]
        [BlockProperty(default(ConfigurationOption), default(ConfigurationOption))]
        [Order(0)]
        public string SelectedDevice
        {
            get
            {
                return _deviceReference.Address;
            }
            set
            {
                // Returning early on an unchanged address keeps the property-changed notification
                // from firing when nothing changed.
                if (_deviceReference.Address == value)
                {
                    return;
                }

                _deviceReference.Address = value;
                OnPropertyChanged(() => SelectedDevice);
            }
        }

        /// <summary>
        /// Executes the Sequence.
        /// </summary>
        protected override void ExecuteSequence()
        {
            // The reference check comes first; the device itself is resolved only after the
            // reference is known to be connected.
            if (!_deviceReference.IsConnected)
            {
                throw new InvalidOperationException("No Modbus Client device is selected.");
            }

            var connectedDevice = GetDevice();

            if (!connectedDevice.IsConnected)
            {
                throw new InvalidOperationException("The selected Modbus Client device is disconnected.");
            }

            // Reached only after both checks pass, so subclasses receive a device that reported
            // itself connected at the moment of the check.
            ExecuteBlock(connectedDevice);
        }

        /// <summary>
        /// Subclasses implement the actual Modbus operation against the device that ExecuteSequence
        /// hands them.
        /// </summary>
        protected abstract void ExecuteBlock(ModbusClientBase device);

        /// <summary>
        /// Gets the selected Modbus Client device or null is device is not connected.
        /// </summary>
        private ModbusClientBase GetDevice()
        {
            if (!_deviceReference.IsConnected)
            {
                return null;
            }

            // A connected reference can still have no resolved source, and that case also yields
            // null.
            if (_deviceReference.Source == null)
            {
                return null;
            }

            return _deviceReference.Source;
        }
    }
}
