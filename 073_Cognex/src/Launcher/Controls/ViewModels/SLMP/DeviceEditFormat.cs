using System.ComponentModel;
using Cognex.Common.Localization;

namespace Cognex.Launcher.Controls.ViewModels.SLMP
{
    /// <summary>
    /// Describes the format that device values can be displayed in
    /// </summary>
    [DefaultResourceManager(typeof(Properties.Resources))]
    [TypeConverter(typeof(LocalizedEnumTypeConverter<DeviceEditFormat>))]
    public enum DeviceEditFormat
    {
        /// <summary>
        /// Bit display format
        /// </summary>
        [LocalizedDisplayName(nameof(Properties.Resources.Units_Bits))]
        Bit = 1,

        /// <summary>
        /// Word display format
        /// </summary>
        [LocalizedDisplayName(nameof(Properties.Resources.Units_Words))]
        Word = 16
    }
}
