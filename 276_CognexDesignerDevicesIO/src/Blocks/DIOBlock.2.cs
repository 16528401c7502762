using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Sequences;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Devices.IO.Blocks
{
    /// <summary>
    /// The base abstract block for DIO blocks.
    /// </summary>
    public abstract class DIOBlock : DeviceHandlerBlock<IDIOProvider>, IIOBlock
    {
        private IList<IOLineDescriptor> m_deviceLines;

        private bool m_loaded;

        private PinCollectionVisibility m_pinCollectionVisibility;

        private static readonly ILogger logger = LogManager.GetLogger(typeof(DIOBlock));

        /// <summary>
        /// Initializes a new instance of the <see cref="DIOBlock"/> class.
        /// </summary>
        /// <param name="register">An instance of a class implementing IRegister.</param>
        protected DIOBlock(IRegister register) : base(register)
        {
            // The visibility object must exist before UpdateAvailablePins writes to it.
            PinCollectionVisibility = new PinCollectionVisibility();
            UpdateAvailablePins();
        }

        [DisplayName(typeof(Properties.Resources), nameof(Cognex.Designer.Devices.IO.Properties.Resources.SelectedDevice))]
        [Order(0)]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        [Saved]
        [Category(typeof(Properties.Resources), nameof(Cognex.Designer.Devices.IO.Properties.Resources.Common))]
        [TypeEditor("componentpicker", typeof(IDiscreteIODevice))]
        public string SelectedDevice
        {
            get => base.SelectedDevice;
            set => base.SelectedDevice = value;
        }

        [Category(typeof(Properties.Resources), nameof(Cognex.Designer.Devices.IO.Properties.Resources.Common))]
        [Saved]
        [DisplayName(typeof(Properties.Resources), nameof(Cognex.Designer.Devices.IO.Properties.Resources.VisiblePins))]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        public PinCollectionVisibility PinCollectionVisibility
        {
            get => m_pinCollectionVisibility;
            protected set
            {
                // Assigning the same instance again must not subscribe the handler a second time.
                if (m_pinCollectionVisibility == value)
                {
                    return;
                }

                // Unhooks the old collection so its changes no longer rebuild this block's pins.
                if (m_pinCollectionVisibility != null)
                {
                    m_pinCollectionVisibility.VisiblePinsChanged -= PinCollectionVisibility_VisiblePinsChanged;
                }

                m_pinCollectionVisibility = value;
                m_pinCollectionVisibility.VisiblePinsChanged += PinCollectionVisibility_VisiblePinsChanged;

                OnPropertyChanged(() => PinCollectionVisibility);
            }
        }

        /// <summary>
        /// Gets the I/O Line Characteristic the block depends on when populating the AvailablePins and VisiblePins lists
        /// of PinCollectionVisibility.
        /// </summary>
        protected abstract LineCharacteristicType BlockCharacteristicType { get; }

        /// <summary>
        /// Gets whether Input pins are used in this block.
        /// </summary>
        protected abstract bool InputPinsUsed { get; }

        /// <summary>
        /// Called after the block has been loaded and all internal storage is restored to the block.
        /// </summary>
        protected override void CompleteLoading()
        {
            base.CompleteLoading();

            IDIOProvider device = GetDevice();
            if (device != null)
            {
                // Keeps only lines matching this block's characteristic plus bidirectional lines.
                // UpdatePinList reads pin types from this list.
                m_deviceLines = device.DeviceFamilyIOLines.Where(line =>
                    line.Characteristic == BlockCharacteristicType || line.Characteristic == LineCharacteristicType.InOut).ToList();

                bool pinsRemoved = UpdateAvailableAndVisiblePins();

                if (pinsRemoved)
                {
                    logger.Warn(string.Format(Cognex.Designer.Devices.IO.Helpers.Constants.DEPRECATED_PIN_WARNING, GetType().Name, Handle != null ? Handle.Name : null));
                }

                UpdatePinList();
            }
            else if (PinCollectionVisibility.VisiblePins.Any())
            {
                logger.Warn(string.Format(Cognex.Designer.Devices.IO.Helpers.Constants.INCONSISTENT_PIN_WARNING, GetType().Name, Handle != null ? Handle.Name : null));
                // With no device, a saved selection cannot be backed by lines, so it is cleared.
                PinCollectionVisibility.VisiblePins = new List<string>();
                // AvailablePins still holds the saved names here, so this removes their pins.
                UpdatePinList();
            }

            // This runs on every path. Without a device it clears AvailablePins, so the next call
            // has no pins to add or remove.
            UpdateAvailablePins();
            UpdatePinList();

            // The selection can be edited only while a device is bound.
            PinCollectionVisibility.IsEditable = device != null;

            m_loaded = true;
        }

        /// <summary>
        /// Called when the SelectedDevice property has changed.
        /// </summary>
        /// <param name="newDevice">The device the block has been set to.</param>
        protected override void OnSelectedDeviceChanged(IDIOProvider newDevice)
        {
            // Before loading completes, device changes only toggle editability. CompleteLoading
            // rebuilds the lines and pins once the saved state is restored.
            if (m_loaded)
            {
                if (newDevice != null)
                {
                    m_deviceLines = newDevice.DeviceFamilyIOLines.Where(line => 
                        line.Characteristic == BlockCharacteristicType || line.Characteristic == LineCharacteristicType.InOut).ToList();

                    var previousAvailablePins = PinCollectionVisibility.AvailablePins.ToList();
                    UpdateAvailablePins();
                    // This only fills the selection when it is empty, so an existing choice
                    // survives a device change.
                    SetDefaultVisiblePins();

                    // Drops visible names that the new device's available list does not contain.
                    if (PinCollectionVisibility.VisiblePins.Except(PinCollectionVisibility.AvailablePins).Any())
                    {
                        // Some pins are visible that are no longer in available pins, probably changed version of device, so remove them.
                        PinCollectionVisibility.VisiblePins = PinCollectionVisibility.VisiblePins.Where(x => PinCollectionVisibility.AvailablePins.Contains(x)).ToList();
                    }

                    // UpdatePinList only walks the new available pins, so pins of lines the new
                    // device no longer offers are removed here.
                    var collection = InputPinsUsed ? Inputs : Outputs;
                    foreach (var pinName in previousAvailablePins.Except(PinCollectionVisibility.AvailablePins))
                    {
                        if (collection.ContainsKey(pinName))
                        {
                            collection.Remove(pinName);
                        }
                    }
                }
            }

            PinCollectionVisibility.IsEditable = newDevice != null;
        }

        /// <summary>
        /// Returns true if the device is connected.
        /// </summary>
        /// <param name="device">The device to test.</param>
        /// <returns>True if the device is connected, false if it is not.</returns>
        protected override bool IsDeviceConneted(IDIOProvider device)
        {
            return device.IsConnected;
        }

        /// <summary>
        /// Updates the AvailablePins property from the lines of the current device.
        /// </summary>
        private void UpdateAvailablePins()
        {
            IDIOProvider device = GetDevice();

            var newAvailablePins = new List<string>();
            if (device != null)
            {
                newAvailablePins = m_deviceLines.Select(line => line.Name).ToList();
            }

            PinCollectionVisibility.AvailablePins = newAvailablePins;
            OnPropertyChanged(() => PinCollectionVisibility);
        }

        /// <summary>
        /// Makes the lines of the current device visible when no pins are visible yet.
        /// </summary>
        private void SetDefaultVisiblePins()
        {
            if (PinCollectionVisibility.VisiblePins.Any())
            {
                return;
            }

            IDIOProvider device = GetDevice();

            var newVisiblePins = new List<string>();
            if (device != null)
            {
                // Default visibility uses the device's own lines, while AvailablePins uses the
                // wider family list. A family line the device lacks starts out available but
                // hidden.
                newVisiblePins = device.DeviceIOLines.Where(line =>
                    line.Characteristic == BlockCharacteristicType || line.Characteristic == LineCharacteristicType.InOut).Select(line => line.Name).ToList();
            }

            PinCollectionVisibility.VisiblePins = newVisiblePins;
            OnPropertyChanged(() => PinCollectionVisibility);
        }

        /// <summary>
        /// Updates the AvailablePins and VisiblePins properties based on the current device.
        /// </summary>
        /// <returns>True if pins are no longer available on the device.</returns>
        private bool UpdateAvailableAndVisiblePins()
        {
            IDIOProvider device = GetDevice();

            var currentAvailablePins = PinCollectionVisibility.AvailablePins.ToList();
            var newAvailablePins = device.DeviceFamilyIOLines.Where(line =>
                line.Characteristic == BlockCharacteristicType || line.Characteristic == LineCharacteristicType.InOut).Select(line => line.Name).ToList();

            var pinsRemoved = currentAvailablePins.Except(newAvailablePins).ToList();
            var pinsAdded = newAvailablePins.Except(currentAvailablePins).ToList();

            // When the device offers the same lines as before, the saved selection is kept
            // untouched.
            if (!pinsRemoved.Any() && !pinsAdded.Any())
            {
                return false;
            }

            PinCollectionVisibility.AvailablePins = newAvailablePins;
            // Lines that are gone leave the selection and new lines join it as visible. With
            // visible {A, B}, B removed and D added, the selection becomes {A, D}.
            PinCollectionVisibility.VisiblePins = PinCollectionVisibility.VisiblePins.ToList().Except(pinsRemoved).Union(pinsAdded).ToList();
            return pinsRemoved.Any();            
        }

        /// <summary>
        /// Updates the pin collection to match the VisiblePins property.
        /// </summary>
        private void UpdatePinList()
        {
            int order = 0;

            // The block exposes either input pins or output pins, never both.
            var collection = InputPinsUsed ? Inputs : Outputs;

            foreach (var pinName in PinCollectionVisibility.AvailablePins)
            {
                if (collection.ContainsKey(pinName) && !PinCollectionVisibility.VisiblePins.Contains(pinName))
                {
                    collection.Remove(pinName);
                }

                if (!collection.ContainsKey(pinName) && PinCollectionVisibility.VisiblePins.Contains(pinName))
                {
                    // Single requires exactly one device line with this name. It holds because
                    // AvailablePins is built from m_deviceLines, so both lists must be refreshed
                    // from the same device before this runs.
                    var lineType = m_deviceLines.Single(p => p.Name == pinName).Type;

                    var newPin = new Pin
                    {
                        Name = pinName,
                        Type = lineType,
                        IsInput = InputPinsUsed,
                        Parent = this,
                        Index = order
                    };                 

                    collection.Add(pinName, newPin);
                }

                // The counter advances for every available pin, hidden ones included, so Index is
                // the pin's position in AvailablePins. With A, B, C available and only A and C
                // visible, C gets Index 2.
                order++;
            }

            // Called after all adds and removes so the pin order is announced once.
            collection.NotifyPinOrderChanged();
        }

        /// <summary>
        /// A user edit of the visible selection adds or removes pins immediately.
        /// </summary>
        private void PinCollectionVisibility_VisiblePinsChanged(object sender, EventArgs e)
        {
            UpdatePinList();
            OnPropertyChanged(() => PinCollectionVisibility);
        }
    }
}
