namespace Cognex.ColorGradientEditor
{
    /// <summary>
    /// The names the calibration strip registers its dependency properties under: each is the name
    /// of the property that wraps it, as WPF bindings and styles expect.
    /// </summary>
    internal static class PropertyNames
    {
        public const string AxisPen = "AxisPen";
        public const string TickPen = "TickPen";
        public const string TickTypeFaceName = "TickTypeFaceName";
        public const string Value1 = "Value1";
        public const string Value2 = "Value2";
    }
}
