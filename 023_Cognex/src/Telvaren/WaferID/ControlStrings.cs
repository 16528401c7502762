namespace Cognex.Telvaren.WaferID.Controls
{
    /// <summary>
    /// The texts of the wafer ID screen's controls: button captions and the status-line formats of
    /// the selected graphic (row first, then column) and of the light power.
    /// </summary>
    public static class ControlStrings
    {
        public static string ExpandImage { get { return "Expand Image"; } }

        public static string CollapseImage { get { return "Collapse Image"; } }

        public static string Read { get { return "Read"; } }

        public static string ReadConfig { get { return "Read Config"; } }

        public static string GraphicsLocationFormat(object row, object column)
        {
            return string.Format("Row: {0} Col: {1}", row, column);
        }

        public static string GraphicsSizeFormat(object width, object height)
        {
            return string.Format("Width: {0} Height: {1}", width, height);
        }

        public static string GraphicsRotationFormat(object angle)
        {
            return string.Format("Rotation: {0}", angle);
        }

        public static string GraphicsCurveFormat(object curve)
        {
            return string.Format("Curve: {0}", curve);
        }

        public static string LightPowerFormat(object power)
        {
            return string.Format("Power: {0}", power);
        }
    }
}
