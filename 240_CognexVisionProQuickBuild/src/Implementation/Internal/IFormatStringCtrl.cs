using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Implemented by controls that turn a raw value into display text using a format string.
    /// </summary>
    public interface IFormatStringCtrl
    {
        /// <summary>
        /// Formatstring defined by the control.
        /// </summary>
        string FormatString { get; set; }
        /// <summary>
        /// DisplayFormatString maybe set in config, default is FormatString
        /// </summary>
        string DisplayFormatString { get; set; }
        /// <summary>
        /// Formats the given value for display according to the control's format string.
        /// </summary>
        string GetFormattedString(object value);

        /// <summary>
        /// Fired when the value changed.
        /// </summary>
        event EventHandler FormatStringChanged;
    }

}
