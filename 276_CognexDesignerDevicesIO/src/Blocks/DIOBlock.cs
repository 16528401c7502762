namespace Cognex.Designer.Devices.IO.Blocks
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Devices.IO.Helpers;
    using Cognex.Designer.Sequences;
    using Cognex.Diagnostics.Logging;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Specifies the base for discrete I/O blocks.
    /// </summary>
    /// <seealso cref="IDIOProvider"/>
    public abstract class DIOBlock : DeviceHandlerBlock<IDIOProvider>, IIOBlock
    {
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(DIOBlock));
        private IList<IOLineDescriptor> _lines;

        private bool _isBlockLoaded;
        private PinCollectionVisibility _pinCollectionVisibility;

        /// <summary>
        /// Initializes a new instance of the <see cref="DIOBlock"/> class.
        /// </summary>
        /// <param name="register">The block registration.</param>
        protected DIOBlock(IRegister register) : base(register)
        {
            // This must be assigned before UpdateAvailablePins, which writes into this instance.
            this.PinCollectionVisibility = new PinCollectionVisibility();
            this.UpdateAvailablePins();
        }

        /// <summary>
        /// Gets the line characteristic handled by this block.
        /// </summary>
        protected abstract LineCharacteristicType BlockCharacteristicType { get; }

        /// <summary>
        /// Gets a value indicating whether the block exposes its lines as input pins.
        /// </summary>
        protected abstract bool InputPinsUsed { get; }

        /// <summary>
        /// Gets or sets the selected device to provide discrete input/outputs.
        /// </summary>
        /// <value>
        /// The device identifier that is registered with the <see cref="Cognex.Designer.Core.Internal.IComponentManager"/>.
        /// </value>
        [TypeEditor("componentpicker", new object[] { typeof(IDiscreteIODevice) }), DisplayName(typeof(Properties.Resources), "SelectedDevice"), Category(typeof(Properties.Resources), "Common"), Saved, Order(0), BlockProperty]
        public new string SelectedDevice
        {
            get
            {
                return base.SelectedDevice;
            }
            set
            {
                base.SelectedDevice = value;
            }
        }

        /// <summary>
        /// Gets the pin collection visibility. This includes the visible and available pins for the device the block is connected to.
        /// </summary>
        /// <seealso cref="PinCollectionVisibility"/>
        [DisplayName(typeof(Properties.Resources), "VisiblePins"), Category(typeof(Properties.Resources), "Common"), Saved, BlockProperty]
        public PinCollectionVisibility PinCollectionVisibility
        {
            get
            {
                return this._pinCollectionVisibility;
            }

            protected set
            {
                if (this._pinCollectionVisibility == value)
                {
                    return;
                }

                if (this._pinCollectionVisibility != null)
                {
                    this._pinCollectionVisibility.VisiblePinsChanged -= _pinCollectionVisibility_VisiblePinsChanged;
                }

                this._pinCollectionVisibility = value;
                // value must not be null; it is dereferenced here. The handler is moved so only
                // the current instance drives UpdatePins.
                this._pinCollectionVisibility.VisiblePinsChanged += _pinCollectionVisibility_VisiblePinsChanged;
                this.OnPropertyChanged(() => this.PinCollectionVisibility);
            }
        }

        /// <summary>
        /// Completes the loading of this block.
        /// </summary>
        protected override void CompleteLoading()
        {
            base.CompleteLoading();
            var device = this.GetDevice();

            if (device != null)
            {
                // Keep lines of this block's characteristic plus bidirectional InOut lines.
                this._lines = device.DeviceFamilyIOLines.Where(x => x.Characteristic == this.BlockCharacteristicType || x.Characteristic == LineCharacteristicType.InOut).ToList();

                if(AreNotVisibleLinesUsed())
                {
                    // Log Deprecated Pin warning here
                    _logger.Warn(string.Format(Helpers.Constants.DEPRECATED_PIN_WARNING, this.GetType().Name, this.Handle?.Name ));
                }

                UpdatePins();
            }
            else if (this.PinCollectionVisibility.VisiblePins.Any())
            {
                // Pins are configured but there is no device to provide them.
                _logger.Warn(string.Format(Helpers.Constants.INCONSISTENT_PIN_WARNING, this.GetType().Name, this.Handle?.Name));
                // Pins without a device cannot be backed by lines, so the selection is cleared.
                this.PinCollectionVisibility.VisiblePins = new List<string>();
            }

            UpdateAvailablePins();
            UpdatePins();

            // The pin selection can only be edited while a device supplies lines.
            this.PinCollectionVisibility.IsEditable = device != null; // If we have a device, allow editing
            // Set last, so any device change raised during deserialization returns early in
            // OnSelectedDeviceChanged and leaves the saved visible pins intact.
            this._isBlockLoaded = true; // Set here to ensure that anyone modifying the deserialized property limits doesn't mess stuff up.
        }

        /// <summary>
        /// Called when the selected device changes.
        /// </summary>
        /// <param name="newDevice">The new device.</param>
        /// <seealso cref="IDIOProvider"/>
        protected override void OnSelectedDeviceChanged(IDIOProvider newDevice)
        {
            // Before loading completes, the saved visible pins must not be replaced by defaults.
            if(!this._isBlockLoaded || newDevice == null)
            {
                this.PinCollectionVisibility.IsEditable = newDevice != null;
                return; // CompleteLoading handles setting up visible pins
            }

            // _lines must be replaced before UpdateAvailablePins, which builds the available names
            // from it.
            this._lines = newDevice.DeviceFamilyIOLines.Where(x => x.Characteristic == BlockCharacteristicType || x.Characteristic == LineCharacteristicType.InOut).ToList();

            var previousAvailablePins = this.PinCollectionVisibility.AvailablePins.ToList();
            this.UpdateAvailablePins(); // Update to match new available pins.
            // This only fills an empty selection. It uses DeviceIOLines, while available pins come
            // from DeviceFamilyIOLines, so names outside the available list are dropped below.
            this.UpdateVisiblePins();

            // We check if we can maintain the current visible pins by comparing them against the available device lines.
            if (this.PinCollectionVisibility.VisiblePins.Except(this.PinCollectionVisibility.AvailablePins).Any())
            {
                // Eliminate the visible pins the new device cannot expose.
                this.PinCollectionVisibility.VisiblePins = this.PinCollectionVisibility.VisiblePins.Where(x => this.PinCollectionVisibility.AvailablePins.Contains(x)).ToList();
            }

            // Remove the pins of lines the new device no longer offers.
            var pins = this.InputPinsUsed ? this.Inputs : this.Outputs;
            foreach (var line in previousAvailablePins.Except(this.PinCollectionVisibility.AvailablePins))
            {
                if (pins.ContainsKey(line))
                {
                    pins.Remove(line);
                }
            }

            this.PinCollectionVisibility.IsEditable = newDevice != null;
        }

        /// <summary>
        /// Determines whether the connected device is still connected.
        /// </summary>
        /// <param name="device">
        /// The connected device.
        /// </param>
        /// <returns>
        /// <c>True</c> if the device is connected; <c>False</c> otherwise.
        /// </returns>
        protected override bool IsDeviceConneted(IDIOProvider device)
        {
            // This throws InvalidCastException if the provider does not implement
            // ICommunicationDevice.
            return ((ICommunicationDevice)device).IsConnected;
        }

        /// <summary>
        /// Updates the pins based on the currently visible lines.
        /// </summary>
        private void UpdatePins()
        {
            PinCollection pins;

            // The block exposes its lines either as inputs or as outputs, never both.
            pins = this.InputPinsUsed ? this.Inputs : this.Outputs;

            // The index counts every available line, visible or not. With available [A, B, C] and
            // visible [A, C], A gets index 0 and C gets index 2.
            int pinIndex = 0; // The pin index follows the position of the line in the available pins.
            foreach (var line in this.PinCollectionVisibility.AvailablePins)
            {
                // Remove the not visible pins.
                if (pins.ContainsKey(line) && !this.PinCollectionVisibility.VisiblePins.Contains(line))
                {
                    pins.Remove(line);
                }

                // Add the new visible pins.
                if (!pins.ContainsKey(line) && this.PinCollectionVisibility.VisiblePins.Contains(line))
                {
                    // Each available name must match exactly one entry in _lines. Single throws if
                    // none match or several share a name.
                    var type = this._lines.Single(p => p.Name == line).Type;

                    pins.Add(line, new Pin { Name = line, Type = type, IsInput = this.InputPinsUsed, Parent = this ,Index = pinIndex });
                }

                pinIndex++;
            }

            pins.NotifyPinOrderChanged();   // Make sure all pins are in the correct order.

        }

        /// <summary>
        /// Called when the visible pins event is raised.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void _pinCollectionVisibility_VisiblePinsChanged(object sender, EventArgs e)
        {
            // Pins are rebuilt before the property change is raised, so listeners see the updated
            // pins.
            this.UpdatePins();
            this.OnPropertyChanged(() => this.PinCollectionVisibility);
        }

        /// <summary>
        /// Updates the available pins.
        /// </summary>
        private void UpdateAvailablePins()
        {
            List<string> availableNames = new List<string>();

            var device = this.GetDevice();

            if (device != null)
            {
                // _lines is assigned only in CompleteLoading and OnSelectedDeviceChanged, so it
                // must be set before this runs with a device present.
                availableNames = this._lines.Select(line => line.Name).ToList();
            }

            this.PinCollectionVisibility.AvailablePins = availableNames;

            OnPropertyChanged(() => PinCollectionVisibility);
        }

        /// <summary>
        /// Updates the visible pins for when the visible pins list is empty to expose the device lines.
        /// </summary>
        private void UpdateVisiblePins()
        {
            // A non-empty selection is kept. Only an empty one is replaced by all the device's
            // lines for this block.
            if (this.PinCollectionVisibility.VisiblePins.Any())
            {
                return;
            }

            List<string> visibleNames = new List<string>();

            var device = this.GetDevice();

            if(device != null)
            {
                visibleNames = device.DeviceIOLines.Where(x => x.Characteristic == BlockCharacteristicType || x.Characteristic == LineCharacteristicType.InOut)
                    .Select(x => x.Name).ToList();                
            }

            this.PinCollectionVisibility.VisiblePins = visibleNames; 
            OnPropertyChanged(() => this.PinCollectionVisibility);
        }

        /// <summary>
        /// Determines whether lines are used for the block but not included in the visible pins list.
        /// </summary>
        /// <returns>
        /// <c>true</c> if there are lines used for the block but not included in the visible pins list; otherwise, <c>false</c>.
        /// </returns>
        private bool AreNotVisibleLinesUsed()
        {
            // The device must be non-null; the only caller is inside the device != null branch of
            // CompleteLoading.
            var device = this.GetDevice();

            List<string> availables = this.PinCollectionVisibility.AvailablePins.ToList();

            List<string> allLinesForBlockType = device.DeviceFamilyIOLines.Where(x => x.Characteristic == BlockCharacteristicType || x.Characteristic == LineCharacteristicType.InOut)
                .Select(line => line.Name).ToList();

            // Example: saved available [A, B, C] and device lines [A, C, D] give deprecated [B]
            // and left [D]; saved visible [A, B] becomes [A, D]. New lines are always appended as
            // visible.
            List<string> deprecated = availables.Except(allLinesForBlockType).ToList();
            List<string> left = allLinesForBlockType.Except(availables).ToList();

            // Only removed lines count as deprecated and return true, which logs a warning. Added
            // lines alone are merged without a warning.
            if (deprecated.Any())   // If there are any configured lines that aren't in the list of available lines
            {
                this.PinCollectionVisibility.AvailablePins = allLinesForBlockType; // Update the available lines list.
                this.PinCollectionVisibility.VisiblePins = this.PinCollectionVisibility.VisiblePins.ToList().Except(deprecated).Union(left).ToList();  // Update the visible pins to remove the now unavailable deprecated lines and to add any new lines.
                return true;
            }
            else if (left.Any()) // Check if anything remains that hasn't been configured, but has been added to a newer Feature Pack.
            {
                // Update the available and visible pin collections.
                this.PinCollectionVisibility.AvailablePins = allLinesForBlockType;
                this.PinCollectionVisibility.VisiblePins = this.PinCollectionVisibility.VisiblePins.ToList().Except(deprecated).Union(left).ToList();
                return false;
            }

            return false;
        }
    }
}
