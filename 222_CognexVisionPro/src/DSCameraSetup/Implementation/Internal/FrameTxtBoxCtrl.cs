/*
 * Declares five enums and an internal interface whose single get-only property hands out a WPF
 * TextBox; ButtonArrowType and HMSType are byte-backed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;


namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    public enum ButtonArrowType : byte { Down, Up, Left, Right };
    internal enum HMSType : byte { Hour, HHour, hour, hhour, minute, mminute, second, ssecond, t, tt, unknown };
    /// <summary>
    /// System_Defined is zero here and in the next two enums, making it their default.
    /// </summary>
    public enum DecimalSeparatorType { System_Defined, Point, Comma }
    public enum NegativeSignType { System_Defined, Minus }
    public enum NegativeSignSide { System_Defined, Prefix, Suffix }

    internal interface IFrameTxtBoxCtrl
    {
        TextBox TextBox { get; }
    }

}
