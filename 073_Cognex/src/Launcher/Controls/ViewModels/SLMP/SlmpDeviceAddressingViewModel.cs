/*
 * Holds the four SLMP device-addressing blocks (control, status, input, output) and moves
 * mapped-block entries between them and the settings. LoadMappedBlocks routes each entry by its
 * type into the matching block, and GetMappedBlocks builds entries back from every block not set
 * to the none configuration. Choosing a controller configuration narrows the device types each
 * block offers and tells the parent settings view model when any block was reset. Any property
 * change on any block raises ValidationNeeded, and problems found while loading or reconfiguring
 * are reported through the parent's AddMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels.SLMP
{
    public class SlmpDeviceAddressingViewModel : BaseViewModel
    {
        /// <summary>
        /// Filled once in the constructor with exactly two options, FX and IQ_RQL, and exposed
        /// read-only through AvailableConfigurations.
        /// </summary>
        private readonly IReadOnlyCollection<ControllerConfiguration> AvailableControllerOptions;

        private readonly SlmpSettingsViewModel parent;

        private readonly DeviceAddressingViewModel ControlDataBlockViewModel;
        private readonly DeviceAddressingViewModel StatusDataBlockViewModel;
        private readonly DeviceAddressingViewModel InputBlockDataBlockViewModel;
        private readonly DeviceAddressingViewModel OutputBlockDataBlockViewModel;

        private EventHandler _validationNeeded;

        #region Constructors

        public SlmpDeviceAddressingViewModel(SlmpSettingsViewModel parent)
        {
            AvailableControllerOptions = new List<ControllerConfiguration>
            {
                AvailableControllerConfigurations.FX,
                AvailableControllerConfigurations.IQ_RQL
            }.AsReadOnly();

            this.parent = parent;

            // Control and Status allow ten device letters and receive an extra numeric argument
            // (80 and 112), while the Input and Output blocks further down allow only four letters
            // and take no such argument.
            ControlDataBlockViewModel = new DeviceAddressingViewModel(
                SlmpMappedBlockEntry.SlmpMappedBlockEntryType.Control,
                Resources.DataBlock_Control_DisplayName,
                Resources.DataBlock_Control_Description,
                new[] { "D", "M", "L", "B", "F", "V", "X", "Y", "R", "W" },
                80);
            StatusDataBlockViewModel = new DeviceAddressingViewModel(
                SlmpMappedBlockEntry.SlmpMappedBlockEntryType.Status,
                Resources.DataBlock_Status_DisplayName,
                Resources.DataBlock_Status_Description,
                new[] { "D", "M", "L", "B", "F", "V", "X", "Y", "R", "W" },
                112);

            InputBlockDataBlockViewModel = new DeviceAddressingViewModel(
                SlmpMappedBlockEntry.SlmpMappedBlockEntryType.VisionSystemInput,
                Resources.DataBlock_InputBlock_DisplayName,
                Resources.DataBlock_InputBlock_Description,
                new[] { "D", "M", "L", "B" });
            OutputBlockDataBlockViewModel = new DeviceAddressingViewModel(
                SlmpMappedBlockEntry.SlmpMappedBlockEntryType.VisionSystemOutput,
                Resources.DataBlock_OutputBlock_DisplayName,
                Resources.DataBlock_OutputBlock_Description,
                new[] { "D", "M", "L", "B" });

            // DeviceAddressings reads the four fields, so this loop must run after all four are
            // assigned; otherwise a null block would throw when the handler is attached.
            foreach (var addressViewModel in DeviceAddressings)
            {
                addressViewModel.PropertyChanged += OnDeviceAddressingChanged;
            }
        }

        #endregion

        /// <summary>
        /// A null array is treated as empty. Each entry is loaded into the block for its type, and
        /// a repeated type is loaded again into the same block. Entries of an unknown type are
        /// skipped, and a single error message is posted after the loop however many were skipped.
        /// </summary>
        public void LoadMappedBlocks(SlmpMappedBlockEntry[] mappedEntries)
        {
            var isValid = true;
            if (mappedEntries == null)
            {
                mappedEntries = Array.Empty<SlmpMappedBlockEntry>();
            }

            foreach (var mappedBlock in mappedEntries)
            {
                var matchingViewModel = GetAddressViewModelFromType(mappedBlock.Type);
                if (matchingViewModel != null)
                {
                    matchingViewModel.Load(mappedBlock);
                    continue;
                }

                // Reached only when GetAddressViewModelFromType returned null for the entry's
                // type.
                isValid = false;
            }

            if (!isValid)
            {
                parent.AddMessage(new ErrorMessageViewModel
                {
                    Message = Resources.InvalidBlockDetectedMessage
                });
            }
        }

        public SlmpMappedBlockEntry[] GetMappedBlocks()
        {
            // The none configuration is a singleton, so the comparison is by reference. The result
            // keeps the order Control, Status, Input, Output; for example, with only Status set to
            // none, three entries come back.
            var output = new[] { ControlDataBlock, StatusDataBlock, InputBlockDataBlock, OutputBlockDataBlock }
                .Where(dvm => dvm.CurrentConfiguration != NoneDeviceTypeConfiguration.Instance)
                .Select(dvm => dvm.GetMappedBlock())
                .ToArray();

            return output;
        }

        #region Properties

        public IReadOnlyCollection<ControllerConfiguration> AvailableConfigurations => AvailableControllerOptions;

        /// <summary>
        /// Each enumeration yields the same four blocks in this fixed order.
        /// </summary>
        public IEnumerable<DeviceAddressingViewModel> DeviceAddressings
        {
            get
            {
                yield return ControlDataBlock;
                yield return StatusDataBlock;
                yield return InputBlockDataBlock;
                yield return OutputBlockDataBlock;
            }
        }

        public ControllerConfiguration SelectedConfiguration
        {
            get => GetBaggedField<ControllerConfiguration>(nameof(SelectedConfiguration));
            set
            {
                // When SetBaggedField returns false, the device types are not refreshed and no
                // reset message is posted.
                if (!SetBaggedField(value, true, nameof(SelectedConfiguration)))
                {
                    return;
                }

                RefreshAvailableDeviceTypes(value);
            }
        }

        public DeviceAddressingViewModel ControlDataBlock => ControlDataBlockViewModel;

        public DeviceAddressingViewModel StatusDataBlock => StatusDataBlockViewModel;

        public DeviceAddressingViewModel InputBlockDataBlock => InputBlockDataBlockViewModel;

        public DeviceAddressingViewModel OutputBlockDataBlock => OutputBlockDataBlockViewModel;

        #endregion

        #region Helpers

        /// <summary>
        /// Any type outside the four known values returns null, which LoadMappedBlocks counts as an
        /// invalid block.
        /// </summary>
        public DeviceAddressingViewModel GetAddressViewModelFromType(SlmpMappedBlockEntry.SlmpMappedBlockEntryType type)
        {
            switch (type)
            {
                case SlmpMappedBlockEntry.SlmpMappedBlockEntryType.Control:
                    return ControlDataBlock;
                case SlmpMappedBlockEntry.SlmpMappedBlockEntryType.Status:
                    return StatusDataBlock;
                case SlmpMappedBlockEntry.SlmpMappedBlockEntryType.VisionSystemInput:
                    return InputBlockDataBlock;
                case SlmpMappedBlockEntry.SlmpMappedBlockEntryType.VisionSystemOutput:
                    return OutputBlockDataBlock;
                default:
                    return null;
            }
        }

        private void RefreshAvailableDeviceTypes(ControllerConfiguration controllerConfiguration)
        {
            // The non-short-circuiting | makes all four updates run. With ||, a true result from
            // Control would leave Status, Input and Output still offering the previous
            // controller's device types.
            var hasResetOccurred =
                ControlDataBlock.UpdateAvailableDeviceTypes(controllerConfiguration.ControlOptions) |
                StatusDataBlock.UpdateAvailableDeviceTypes(controllerConfiguration.StatusOptions) |
                InputBlockDataBlock.UpdateAvailableDeviceTypes(controllerConfiguration.InputBlockOptions) |
                OutputBlockDataBlock.UpdateAvailableDeviceTypes(controllerConfiguration.OutputBlockOptions);

            // A single informational message covers all blocks, whether one or all four were
            // reset.
            if (hasResetOccurred)
            {
                parent.AddMessage(new InformationalMessageViewModel
                {
                    Heading = Resources.PlcDevicesResetHeading,
                    Message = Resources.PlcDevicesResetMessage,
                });
            }
        }

        protected void NotifyValidationNeeded()
        {
            // With no subscribers the delegate is null and nothing is raised.
            _validationNeeded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The custom accessors let handlers be added and removed from several threads without
        /// losing any.
        /// </summary>
        public event EventHandler ValidationNeeded
        {
            add
            {
                EventHandler oldValidation;
                EventHandler newValidation;
                do
                {
                    // Read the current delegate, build the combined one, and store it only if the
                    // field still holds what was read; if another thread changed it in between,
                    // CompareExchange returns a different value and the loop retries.
                    oldValidation = _validationNeeded;
                    newValidation = (EventHandler)Delegate.Combine(oldValidation, value);
                } while (oldValidation != System.Threading.Interlocked.CompareExchange(ref _validationNeeded, newValidation, oldValidation));
            }

            remove
            {
                EventHandler oldValidation;
                EventHandler newValidation;
                do
                {
                    // Same retry pattern as add, but removing the handler from the current
                    // delegate.
                    oldValidation = _validationNeeded;
                    newValidation = (EventHandler)Delegate.Remove(oldValidation, value);
                } while (oldValidation != System.Threading.Interlocked.CompareExchange(ref _validationNeeded, newValidation, oldValidation));
            }
        }

        /// <summary>
        /// Raises ValidationNeeded whichever block or property changed, without looking at
        /// e.PropertyName.
        /// </summary>
        private void OnDeviceAddressingChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyValidationNeeded();
        }

        #endregion
    }
}
