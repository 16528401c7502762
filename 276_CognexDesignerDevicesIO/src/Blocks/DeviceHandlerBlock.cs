using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks
{
    /// <summary>
    /// Base for blocks that run against one device chosen by name. A run takes the device (or the
    /// device that simulates it), checks that it is connected, and hands it to ExecuteBlock.
    /// </summary>
    public abstract class DeviceHandlerBlock<T> : ConfigurableBlock where T : class
    {
        private readonly IRegister register;
        private readonly Reference<T> deviceReference;

        protected DeviceHandlerBlock(IRegister register)
        {
            this.register = register;
            deviceReference = new Reference<T>(register);
        }

        public string SelectedDevice
        {
            get { return deviceReference.Address; }
            set
            {
                if (value == deviceReference.Address)
                    return;
                deviceReference.Address = value;
                OnSelectedDeviceChanged(GetDevice());
                OnPropertyChanged(() => SelectedDevice);
            }
        }

        /// <summary>The device named by SelectedDevice, or null.</summary>
        protected T GetOriginalDevice()
        {
            return deviceReference.Source;
        }

        /// <summary>The device to run against: the simulation device where simulation is on, else the selected one.</summary>
        protected T GetDevice()
        {
            T device = GetOriginalDevice();
            if (device is ISimulatorHandler simulator && simulator.SimulationEnabled && !string.IsNullOrEmpty(simulator.SimulationDevice)
                && register.TryGetComponent(simulator.SimulationDevice, out IApplicationComponent simulated) && simulated is T simulatedDevice)
                return simulatedDevice;
            return device;
        }

        protected virtual void OnSelectedDeviceChanged(T newDevice)
        {
        }

        protected abstract bool IsDeviceConneted(T device);

        protected abstract void ExecuteBlock(T device);

        protected override void ExecuteSequence()
        {
            T device = GetDevice();
            if (device == null)
                throw new InvalidOperationException(string.Format("No device '{0}' is selected for this block.", SelectedDevice));
            if (!IsDeviceConneted(device))
                throw new InvalidOperationException(string.Format("The device '{0}' is not connected.", SelectedDevice));
            ExecuteBlock(device);
        }
    }
}
