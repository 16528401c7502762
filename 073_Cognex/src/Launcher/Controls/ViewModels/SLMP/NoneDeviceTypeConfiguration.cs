using System.Annotations;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.ViewModels.SLMP
{
    /// <summary>
    /// Defines a device configuration used to indicate no device configuration items.
    /// </summary>
    public class NoneDeviceTypeConfiguration : DeviceTypeConfiguration
    {
        /// <summary>
        /// One shared instance. Callers compare against it by reference to detect "no device type".
        /// </summary>
        [NotNull]
        private static readonly NoneDeviceTypeConfiguration _instance;

        /// <summary>
        /// Gets the single instance of this configuration.
        /// </summary>
        [NotNull]
        public static NoneDeviceTypeConfiguration Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _instance;
            }
        }

        private NoneDeviceTypeConfiguration() : base(string.Empty, Properties.Resources.None, DeviceEditFormat.Word, 10) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static NoneDeviceTypeConfiguration()
        {
            // Created once in the static constructor, so every read of Instance returns the same
            // object.
            _instance = new NoneDeviceTypeConfiguration();
        }
    }
}
