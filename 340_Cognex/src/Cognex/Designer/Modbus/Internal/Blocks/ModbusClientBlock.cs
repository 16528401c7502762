/*
 * Runs a sequence step against a Modbus client device that is chosen by its address. The address
 * is held in one reference that backs both the saved SelectedDevice property and the References
 * list. When the step executes, the reference is checked first and then the device it resolves to.
 * Only after both checks pass is the device passed to the subclass's ExecuteBlock.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Modbus.Internal.Devices;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Modbus.Internal.Blocks
{
    public abstract class ModbusClientBlock : ConfigurableBlock, IReferencingComponent
    {
        readonly Reference<ModbusClientBase> _selectedDevice = new(null);

        public IEnumerable<ReferencedComponent> References => new[]
        {
            new ReferencedComponent(
                _selectedDevice.Address, typeof (ModbusClientBase))
        };

        [Order(0)]
        [Saved]
        [Category("Common")]
        [DisplayName("Selected Device")]
        [TypeEditor("componentpicker",typeof(ModbusClientBase))]
        [BlockProperty(ConfigurationOption.EditableInConfigurationMode, ConfigurationOption.EditableInConfigurationMode)]
        public string SelectedDevice
        {
            get => _selectedDevice.Address;
            set
            {
                // Assigning the same address again returns early, so no change notification is
                // raised.
                if (_selectedDevice.Address == value)
                    return;

                _selectedDevice.Address = value;
                OnPropertyChanged(() => SelectedDevice);
            }
        }

        protected override void ExecuteSequence()
        {
            // There are two separate checks: the reference must resolve first, and then the
            // resolved device must report its own connection. Either failure throws before
            // ExecuteBlock is reached.
            if (!_selectedDevice.IsConnected)
                throw new InvalidOperationException("A ModbusClient must be selected before execution.");

            var device = GetSelectedDevice();
            if (!device.IsConnected)
                throw new InvalidOperationException($"The ModbusClient '{SelectedDevice}' is not connected.");

            ExecuteBlock(device);
        }

        /// <summary>
        /// Returns null when the reference is unresolved; ExecuteSequence has already ruled that
        /// case out before calling it.
        /// </summary>
        ModbusClientBase? GetSelectedDevice()
        {
            if (!_selectedDevice.IsConnected)
                return null;

            return _selectedDevice.Source;
        }

        /// <summary>
        /// Within this class it is called only from ExecuteSequence, after both connection checks
        /// have passed.
        /// </summary>
        protected abstract void ExecuteBlock(ModbusClientBase device);
    }
}
