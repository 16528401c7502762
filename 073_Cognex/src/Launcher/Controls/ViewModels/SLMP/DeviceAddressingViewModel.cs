/*
 * Holds the editable addressing of one mapped SLMP block: a device type, a start offset and a
 * device count. It turns these into a SlmpMappedBlockEntry and reads them back from one. Callers
 * first supply candidate device types through UpdateAvailableDeviceTypes. Before that call, only
 * the none configuration can be selected, so Load and the CurrentConfiguration setter cannot pick
 * a real type. Choosing a configuration resets the allowed count range and rescales the count so
 * the bit size is kept across unit changes. Every change is raised through SetField so bound views
 * refresh.
 */
using System;
using System.Annotations;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels.SLMP
{
    /// <summary>
    /// Defines operations for validating the addresses of mapped devices.
    /// </summary>
    [PublicAPI]
    public class DeviceAddressingViewModel : BaseViewModel
    {
        /// <summary>
        /// Codes allowed by this block. UpdateAvailableDeviceTypes drops any offered type whose
        /// code is not in this set, except the none configuration, which is always kept.
        /// </summary>
        [NotNull]
        private readonly HashSet<string> _availableCodes;
        /// <summary>
        /// When set, the count is locked to this value. It is also the fixed count used when no
        /// device type is selected; without it that fixed count is zero.
        /// </summary>
        private readonly int? _readonlyLength;

        /// <summary>
        /// Copied unchanged into every entry built by GetMappedBlock.
        /// </summary>
        private readonly SlmpMappedBlockEntry.SlmpMappedBlockEntryType _type;
        [NotNull]
        private readonly string _name;
        [NotNull]
        private readonly string _description;
        private int _offset;
        /// <summary>
        /// Offsets are clamped to this range. It is never narrowed after construction, so only
        /// negative values are changed, and they become zero.
        /// </summary>
        private InclusiveRange<int> _offsetRange;
        private int _numberOfDevices;
        /// <summary>
        /// Starts as zero to zero. Each configuration change replaces it before the count is
        /// reapplied.
        /// </summary>
        private InclusiveRange<int> _numberOfDevicesRange;
        private bool _isNumberOfDevicesReadOnly;
        private bool _canEditOffsetAndNumberOfDevices;

        /// <summary>
        /// Starts as the none instance, so CurrentConfiguration is never null after construction.
        /// </summary>
        private DeviceTypeConfiguration _currentConfiguration;
        /// <summary>
        /// Stays null until UpdateAvailableDeviceTypes runs. While it is null, the
        /// CurrentConfiguration setter accepts only the none instance.
        /// </summary>
        [CanBeNull]
        private IEnumerable<DeviceTypeConfiguration> _availableDeviceTypes;

        
        ///<summary>
        /// Initializes a new instance of the <see cref="DeviceAddressingViewModel" /> class.
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceAddressingViewModel(
            SlmpMappedBlockEntry.SlmpMappedBlockEntryType type,
            [NotNull] string name,
            [NotNull] string description,
            [NotNull] IEnumerable<string> availableCodes,
            int? readonlyLength = default(int?))
        {
            _name = name;
            _description = description;
            _type = type;
            _currentConfiguration = NoneDeviceTypeConfiguration.Instance;
            _readonlyLength = readonlyLength;
            _availableCodes = new HashSet<string>(availableCodes);

            _canEditOffsetAndNumberOfDevices = true;

            _offsetRange = new InclusiveRange<int>(0, int.MaxValue);
            _numberOfDevicesRange = new InclusiveRange<int>(0, 0);
            // A read-only length widens the range so the given count lies inside it. It also
            // blocks later writes through the public NumberOfDevices setter.
            if (readonlyLength != null)
            {
                _numberOfDevicesRange = new InclusiveRange<int>(0, int.MaxValue);
                _numberOfDevices = readonlyLength.Value;
                _isNumberOfDevicesReadOnly = true;
            }
            else
            {
                _isNumberOfDevicesReadOnly = false;
            }
        }

        ///<summary>
        /// Gets the name for this device
        ///</summary>
        [NotNull]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._name;
            }
        }

        ///<summary>
        /// Gets the description for this device
        ///</summary>
        [NotNull]
        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._description;
            }
        }

        ///<summary>
        /// The offset of the device.
        ///</summary>
        public int Offset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._offset;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Update the offset only after clamping it.
                var newOffset = this.OffsetRange.Clamp(value);
                // The clamp always runs first, so a bound view that writes -5 receives 0 back.
                this.SetField(ref this._offset, newOffset);
            }
        }

        ///<summary>
        /// The allowed range of offsets for the device.
        ///</summary>
        [NotNull]
        public InclusiveRange<int> OffsetRange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._offsetRange;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.SetField(ref this._offsetRange, value);
            }
        }

        ///<summary>
        /// The number of devices
        ///</summary>
        public int NumberOfDevices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._numberOfDevices;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Writes are ignored silently rather than rejected. Internal updates go through
                // UpdateBindingsInternal to get past this check.
                if (this.IsNumberOfDevicesReadOnly)
                {
                    return;
                }

                // Update the number of devices only after clamping it.
                var newNumberOfDevices = this.NumberOfDevicesRange.Clamp(value);
                this.SetField(ref this._numberOfDevices, newNumberOfDevices);
                // The bit count depends on the device count, so views bound to it must be told
                // that it changed too.
                this.FirePropertyChangedExplicit(nameof(this.NumberOfDevicesInBits));
            }
        }

        ///<summary>
        /// The number of devices exposed in bits
        ///</summary>
        public int NumberOfDevicesInBits
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The count is expressed in units of the current edit format. For example, 3
                // devices with a format value of 16 give 48 bits.
                return this.NumberOfDevices * (int) this.CurrentConfiguration.EditFormat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Integer division drops any remainder, so 50 bits at a format value of 16 become
                // 3 devices. The result is then clamped, and it is ignored while the count is
                // read-only.
                this.NumberOfDevices = value / (int) this.CurrentConfiguration.EditFormat;
            }
        }

        ///<summary>
        /// The allowed range of number of devices
        ///</summary>
        [NotNull]
        public InclusiveRange<int> NumberOfDevicesRange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._numberOfDevicesRange;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.SetField(ref this._numberOfDevicesRange, value);
            }
        }


        ///<summary>
        /// Whether the number of devices is readonly
        ///</summary>
        public bool IsNumberOfDevicesReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._isNumberOfDevicesReadOnly;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.SetField(ref this._isNumberOfDevicesReadOnly, value);
            }
        }

        ///<summary>
        /// Whether the parameter can be edited outside of disabling the current mapped block
        ///</summary>
        [UsedImplicitly]
        public bool CanEditOffsetAndNumberOfDevices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._canEditOffsetAndNumberOfDevices;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.SetField(ref this._canEditOffsetAndNumberOfDevices, value);
            }
        }

        ///<summary>
        /// The current configuration for this device.
        ///</summary>
        public DeviceTypeConfiguration CurrentConfiguration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._currentConfiguration;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Early out if we're trying to set a configuration not in our list of available device types
                if (value != NoneDeviceTypeConfiguration.Instance
                    && (this.AvailableDeviceTypes == null || !this.AvailableDeviceTypes.Contains(value)))
                {
                    return;
                }

                // This runs before the field is assigned, so the outgoing configuration is still
                // readable. The new range must be in place before the count is reapplied.
                this.ApplyConfigurationChange(this._currentConfiguration, value);
                this.SetField(ref this._currentConfiguration, value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateBindingsInternal(int numberOfDevices)
        {
            var readOnlyValue = this.IsNumberOfDevicesReadOnly;
            // The read-only flag is lifted only for this one write, so the new count still passes
            // through the clamp against the range set just before. The flag is then restored.
            this.IsNumberOfDevicesReadOnly = false;
            this.NumberOfDevices = numberOfDevices;
            this.IsNumberOfDevicesReadOnly = readOnlyValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyConfigurationChange(DeviceTypeConfiguration oldConfiguration, DeviceTypeConfiguration newConfiguration)
        {
            if (newConfiguration == NoneDeviceTypeConfiguration.Instance)
            {
                // Without a device type, the number of devices is fixed to the read-only length (or zero).
                var number = this._readonlyLength ?? 0;

                // The range collapses to the single allowed value, so the clamp in
                // UpdateBindingsInternal forces the count to it.
                this.NumberOfDevicesRange = new InclusiveRange<int>(number, number);

                this.UpdateBindingsInternal(number);

                this.CanEditOffsetAndNumberOfDevices = false;
                return;
            }

            this.CanEditOffsetAndNumberOfDevices = true;

            // When the unit is unchanged, both the count and its range are left exactly as they
            // were.
            if (newConfiguration.EditFormat == oldConfiguration.EditFormat)
            {
                return;
            }

            // The edit format changes.  We need to convert the number of devices
            // given the unit of the new configuration.
            var numberOfDevicesToMaintain = this.NumberOfDevices * (int) oldConfiguration.EditFormat;
            var numNewFormatDevices = numberOfDevicesToMaintain / (int) newConfiguration.EditFormat;

            // The upper bound scales inversely with the unit. For a format value of 16 it is 15360
            // / 16 = 960 devices.
            var maximumNumberOfDevices = 15360 / (int) newConfiguration.EditFormat;
            this.NumberOfDevicesRange = new InclusiveRange<int>(1, maximumNumberOfDevices);

            // This runs after the range is replaced, so the converted count is clamped to the new
            // limits.
            this.UpdateBindingsInternal(numNewFormatDevices);
        }

        /// <summary>
        /// The set of available device types.
        /// </summary>
        public IEnumerable<DeviceTypeConfiguration> AvailableDeviceTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._availableDeviceTypes;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.SetField(ref this._availableDeviceTypes, (value));
            }
        }

        /// <summary>
        /// Updates the set of device types available for editing, and returns whether the list of available device types actually changed.
        /// </summary>
        [MustUseReturnValue]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateAvailableDeviceTypes([NotNull] IEnumerable<DeviceTypeConfiguration> deviceTypes)
        {
            // A null argument is rejected before any state changes.
            if (deviceTypes is null)
            {
                throw new ArgumentNullException(nameof(deviceTypes));
            }

            var oldDeviceTypes = this.AvailableDeviceTypes;
            // The code is kept so the method can report whether the selection changed.
            var codeToMaintain = this.CurrentConfiguration.Code;
            // The array is built once here, so later Contains and FirstOrDefault calls check this
            // fixed filtered snapshot rather than filtering again.
            this.AvailableDeviceTypes = deviceTypes
                .Where(this.IsAvailableDeviceType)
                .ToArray();

            if (oldDeviceTypes == null)
            {
                // On the first call, the selection is reset to none even if one of the new types
                // could match.
                this.CurrentConfiguration = NoneDeviceTypeConfiguration.Instance;
            }
            else
            {
                var currentCode = this.CurrentConfiguration?.Code;
                // A match is found by code rather than by instance, because the setter only
                // accepts entries from the new array. If no type in the new list has the old code,
                // the selection falls back to none.
                var value = this.AvailableDeviceTypes.FirstOrDefault(c => c.Code == currentCode)
                            ?? NoneDeviceTypeConfiguration.Instance;
                this.CurrentConfiguration = value;
            }

            // This returns true when the code of the selected type differs from the code held
            // before the call.
            return this.CurrentConfiguration.Code != codeToMaintain;
        }

        ///<summary>
        /// Loads the mapped block data.
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load([NotNull] SlmpMappedBlockEntry entry)
        {
            // The device types passed in are the current filtered list. If the parsed type is not
            // in that list, the next assignment is ignored and the previous configuration stays.
            MelvirixPlcAddressConverter.Parse(entry.Address, this.AvailableDeviceTypes, out var offset, out var deviceType);
            // The configuration is set first because it resets the count range and the edit unit.
            // The offset and bit size that follow depend on that state.
            this.CurrentConfiguration = deviceType;
            this.Offset = offset;
            // The bit size is converted to a device count using the unit just selected, then
            // clamped to its range.
            this.NumberOfDevicesInBits = entry.BitSize;
        }

        ///<summary>
        /// Returns a new mapped block entry to use based on the current configuration
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [NotNull]
        public SlmpMappedBlockEntry GetMappedBlock()
        {
            // The address is built from the selected type and the clamped offset. The bit size
            // comes from the count times the current unit.
            var convertedAddress = MelvirixPlcAddressConverter.ConvertToAddress(this.CurrentConfiguration, this.Offset);
            return new SlmpMappedBlockEntry
            {
                Address = convertedAddress,
                BitSize = this.NumberOfDevicesInBits,
                Type = this._type
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsAvailableDeviceType(DeviceTypeConfiguration deviceType)
        {
            // None passes the filter regardless of its code, so it can always be kept or restored
            // as a fallback.
            return deviceType == NoneDeviceTypeConfiguration.Instance || _availableCodes.Contains(deviceType.Code);
        }
    }
}
