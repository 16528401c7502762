// Written for this project: no part holds NumericEditHelper, which the controller link's device
// row calls while an octal offset is typed. The edit box shows the octal digits as a number (octal
// 17 shows as 17), so a value with a digit 8 or 9 is not octal and the change is refused.
using System;
using System.Globalization;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Protocols
{
    internal static class NumericEditHelper
    {
        /// <summary>
        /// Cancels e when its new value is negative or not made of octal digits; returns the value
        /// shown before the change, which the caller puts back on cancel.
        /// </summary>
        public static int ProcessOctalChange(ValueChangingEventArgs e)
        {
            int oldValue = e.OldValue == null ? 0 : Convert.ToInt32(e.OldValue, CultureInfo.InvariantCulture);
            if (e.NewValue == null)
                return oldValue;
            long newValue = Convert.ToInt64(e.NewValue, CultureInfo.InvariantCulture);
            string digits = newValue.ToString(CultureInfo.InvariantCulture);
            if (newValue < 0 || digits.IndexOfAny(new[] { '8', '9' }) >= 0)
                e.Cancel = true;
            return oldValue;
        }
    }
}
