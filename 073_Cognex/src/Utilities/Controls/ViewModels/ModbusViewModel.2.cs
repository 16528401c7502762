/*
 * Protocol view model for Modbus with two numeric settings held in static inclusive ranges, plus
 * the bypass flag. StoreSettings writes all three values, building a new ModbusSettings object
 * each call. LoadSettings reads them back and keeps a copy as the applied baseline. Every property
 * change requests validation, but RestartRequired depends only on the flag and protocol type.
 */
using Cognex.Foundations.Mvvm.Common;
using Cognex.Utilities.Controls.ViewModels.Common;
using Cognex.Utilities.Sdk.InSightController;
using System;

namespace Cognex.Utilities.Controls.ViewModels
{
    public partial class ModbusViewModel : BaseFactoryProtocolViewModel
    {
        /// <summary>
        /// Shared by all instances; bounds 1 and 6 are set in the static constructor.
        /// </summary>
        public static Cognex.Utilities.Controls.ViewModels.Common.InclusiveRange<int> MaxConnectionsRange
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ModbusViewModel.maxConnectionsRange;
            }
        }

        public int MaxConnections
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.maxConnections;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Every assignment, including those from LoadSettings, passes through Clamp
                // against the 1 to 6 range before being stored.
                int clamp = ModbusViewModel.MaxConnectionsRange.Clamp(value);
                this.SetField(ref this.maxConnections, clamp, nameof(MaxConnections));
            }
        }

        /// <summary>
        /// Shared by all instances; bounds 1 and 3600 are set in the static constructor.
        /// </summary>
        public static Cognex.Utilities.Controls.ViewModels.Common.InclusiveRange<int> IdleTimeoutRange
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ModbusViewModel.idleTimeoutRange;
            }
        }

        public int IdleTimeout
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.idleTimeout;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Incoming values pass through Clamp against the 1 to 3600 range, so stored values
                // are kept to that range.
                int clamp = ModbusViewModel.IdleTimeoutRange.Clamp(value);
                this.SetField(ref this.idleTimeout, clamp, nameof(IdleTimeout));
            }
        }

        /// <summary>
        /// Kept in the base class's bag by name, like the EthernetIP flag.
        /// </summary>
        public bool EnableUserDataBypass
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.GetBaggedField<global::System.Boolean>(nameof(EnableUserDataBypass));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                base.SetBaggedField<global::System.Boolean>(value, true, nameof(EnableUserDataBypass));
            }
        }

        /// <summary>
        /// Any property change, numeric or flag, raises ValidationNeeded after base handling.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnAfterPropertyChanged(global::System.String propertyName)
        {
            base.OnAfterPropertyChanged(propertyName);
            this.NotifyValidationNeeded();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void StoreSettings(Cognex.Utilities.Sdk.InSightController.FfpSettings settings)
        {
            settings.ProtocolType = Cognex.Utilities.Sdk.InSightController.FfpType.Modbus;
            settings.EnableUserDataBypass = this.EnableUserDataBypass;
            // The previous ModbusSettings object on settings is replaced, not edited; the values
            // written are the already clamped ones.
            settings.ModbusSettings = new ModbusSettings
            {
                MaxConnections = this.MaxConnections,
                IdleTimeout = this.IdleTimeout,
            };
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void LoadSettings(Cognex.Utilities.Sdk.InSightController.FfpSettings settings)
        {
            this.EnableUserDataBypass = settings.EnableUserDataBypass;
            // When the settings carry no Modbus block, MaxConnections and IdleTimeout keep their
            // current values. The flag is still loaded and the baseline still replaced.
            if (settings.ModbusSettings != null)
            {
                this.MaxConnections = settings.ModbusSettings.MaxConnections;
                this.IdleTimeout = settings.ModbusSettings.IdleTimeout;
            }
            this.AppliedSettings = settings.Copy();
        }

        /// <summary>
        /// The numeric settings are not compared. Changing only MaxConnections or IdleTimeout
        /// leaves RestartRequired false.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ValidateProtocolProperties(Cognex.Utilities.Sdk.InSightController.FfpValidation ffpValidation)
        {
            ffpValidation.RestartRequired =
                (this.EnableUserDataBypass != this.AppliedSettings.EnableUserDataBypass ||
                 this.AppliedSettings.ProtocolType != this.ProtocolType);
        }

        /// <summary>
        /// Runs before any static member is accessed, so both range properties return initialized
        /// ranges.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ModbusViewModel()
        {
            ModbusViewModel.maxConnectionsRange = new Cognex.Utilities.Controls.ViewModels.Common.InclusiveRange<System.Int32>(1, 6);
            ModbusViewModel.idleTimeoutRange = new Cognex.Utilities.Controls.ViewModels.Common.InclusiveRange<System.Int32>(1, 3600);
        }
    }
}
