using System.Annotations;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.ViewModels.SLMP
{
    /// <summary>
    /// Defines a single device configuration editor.
    /// </summary>
    public class DeviceTypeConfiguration
    {
        ///<summary>
        /// Initializes a new instance of the <see cref="DeviceTypeConfiguration" /> class.
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceTypeConfiguration([NotNull] string code, [NotNull] string displayName, DeviceEditFormat editFormat, int radix)
        {
            // Code identifies the type when the selection is matched or filtered. EditFormat, cast
            // to int, is used both as a multiplier and as a divisor, so it must not convert to
            // zero.
            this.Code = code;
            this.DisplayName = displayName;
            this.EditFormat = editFormat;
            this.Radix = radix;
        }

        ///<summary>
        /// Gets the code for this device editor
        ///</summary>
        [NotNull]
        public string Code { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        ///<summary>
        /// Gets the display name for the device (such as "X", "M", etc
        ///</summary>
        [NotNull]
        public string DisplayName { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        ///<summary>
        /// Defines the unit for values in the editor for this device.
        ///</summary>
        public DeviceEditFormat EditFormat { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        ///<summary>
        /// The radix for the device.
        ///</summary>
        public int Radix { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
