/*
 * Lets the user edit Modbus settings: the maximum connection count and idle timeout are clamped to
 * fixed ranges whenever they are set, and a user data bypass flag is kept alongside them.
 * LoadSettings copies values from an FfpSettings into the properties and keeps a copy of that
 * FfpSettings as AppliedSettings. StoreSettings writes the current values back out.
 * ValidateProtocolProperties compares the current values with AppliedSettings to decide whether a
 * restart is required.
 */
using System.Runtime.CompilerServices;
using Cognex.Utilities.Controls.ViewModels.Common;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
    public class ModbusViewModel : BaseFactoryProtocolViewModel
    {
        private int maxConnections;
        private int idleTimeout;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ModbusViewModel()
        {
            // Both ranges are inclusive and fixed for the life of the type. Each setter below
            // clamps through them, so a value outside 1–6 or 1–3600 is never what gets stored.
            MaxConnectionsRange = new InclusiveRange<int>(1, 6);
            IdleTimeoutRange = new InclusiveRange<int>(1, 3600);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModbusViewModel(FactoryProtocolsViewModel parent)
            : base(parent, FfpType.Modbus)
        {
            // These base flags are fixed here for Modbus; neither LoadSettings nor StoreSettings
            // changes them.
            UseTimeout = true;
            UsePokeWrite = false;
            // The defaults go through the clamping setters, just like loaded values do.
            MaxConnections = ModbusSettings.DefaultMaxConnections;
            IdleTimeout = ModbusSettings.DefaultIdleTimeout;
        }

        public static InclusiveRange<int> MaxConnectionsRange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public int MaxConnections
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => maxConnections;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The clamped value, not the raw one, is what SetField receives. For example, a
                // loaded MaxConnections of 10 is stored as 6.
                var clamped = MaxConnectionsRange.Clamp(value);
                SetField(ref maxConnections, clamped);
            }
        }

        public static InclusiveRange<int> IdleTimeoutRange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public int IdleTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => idleTimeout;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                var clamped = IdleTimeoutRange.Clamp(value);
                SetField(ref idleTimeout, clamped);
            }
        }

        /// <summary>
        /// Enable user data bypass feature
        /// </summary>
        public bool EnableUserDataBypass
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => GetBaggedField<bool>();
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetBaggedField(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAfterPropertyChanged(string propertyName)
        {
            base.OnAfterPropertyChanged(propertyName);

            // Runs after the base handling on every property change, including the clamped setters
            // and the bagged bypass flag.
            NotifyValidationNeeded();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void StoreSettings(FfpSettings settings)
        {
            {
                settings.ProtocolType = FfpType.Modbus;
                settings.EnableUserDataBypass = EnableUserDataBypass;
            }

            // A new ModbusSettings object replaces whatever the settings already held, rather than
            // being merged with it.
            settings.ModbusSettings = new ModbusSettings
            {
                MaxConnections = MaxConnections,
                IdleTimeout = IdleTimeout,
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LoadSettings(FfpSettings settings)
        {
            EnableUserDataBypass = settings.EnableUserDataBypass;

            // When the Modbus section is missing, MaxConnections and IdleTimeout keep their
            // current values. The bypass flag above is still loaded.
            if (settings.ModbusSettings != null)
            {
                MaxConnections = settings.ModbusSettings.MaxConnections;
                IdleTimeout = settings.ModbusSettings.IdleTimeout;
            }

            // The copy is taken after the properties are assigned and becomes the baseline that
            // ValidateProtocolProperties compares against.
            AppliedSettings = settings.Copy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ValidateProtocolProperties(FfpValidation ffpValidation)
        {
            // Only the bypass flag and the protocol type decide a restart; changes to
            // MaxConnections or IdleTimeout never do. For example, applied bypass false and
            // current true gives true. This assignment overwrites any RestartRequired value that
            // was already on the object.
            ffpValidation.RestartRequired = EnableUserDataBypass != AppliedSettings.EnableUserDataBypass
                || AppliedSettings.ProtocolType != ProtocolType;
        }
    }
}
