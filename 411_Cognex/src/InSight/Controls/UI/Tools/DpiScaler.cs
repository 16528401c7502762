using System;
using System.Drawing;

namespace Cognex.InSight.Controls.UI.Tools
{
    /// <summary>
    /// A utility class for scaling unscaled measurements to the dpi of the computer's primary monitor.
    /// </summary>
    public static class DpiScaler
    {
        /// <summary>
        /// The default DPI X
        /// </summary>
        public const double DefaultX = 96;
        /// <summary>
        /// The default DPI Y
        /// </summary>
        public const double DefaultY = 96;

        /// <summary>
        /// Returns the computer's primary monitor's DPI X.
        /// </summary>
        public static double DpiX { get; private set; }
        /// <summary>
        /// Returns the computer's primary monitor's DPI Y.
        /// </summary>
        public static double DpiY { get; private set; }
        /// <summary>
        /// Returns the computer's primary monitor's scale factor relative to the DefaultX.
        /// </summary>
        public static double ScaleX { get; private set; }
        /// <summary>
        /// Returns the computer's primary monitor's scale factor relative to the DefaultY.
        /// </summary>
        public static double ScaleY { get; private set; }

        /// <summary>
        /// Static constructor
        /// </summary>
        static DpiScaler()
        {
            // Runs on first use, so the values reflect the DPI at that moment until Refresh is
            // called.
            Refresh();
        }

        /// <summary>
        /// Refreshes DpiScaler when the system DPI has changed.
        /// </summary>
        public static void Refresh()
        {
            // General Settings
            using (var g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // Graphics for the null window handle is the desktop's, so this is the system DPI
                // rather than any single window's.
                DpiX = g.DpiX;
                DpiY = g.DpiY;
                // For example, 144 DPI gives 1.5, so ScaleWidth(10.0) returns 15.
                ScaleX = (DpiX) / DefaultX;
                ScaleY = (DpiY) / DefaultY;
            }
        }
        /// <summary>
        /// Scales the integer value based on the computer's current monitor DPI relative to the default monitor DPI.
        /// </summary>
        public static int ScaleWidth(int width)
        {
            // Integer overloads truncate: 7 at scale 1.25 is 8.75 and returns 8.
            return (int)ScaleWidth((double)width);
        }

        /// <summary>
        /// Scales the integer value based on the computer's current monitor DPI relative to the default monitor DPI.
        /// </summary>
        public static int ScaleHeight(int height)
        {
            return (int)ScaleHeight((double)height);
        }

        /// <summary>
        /// Scales the decimal value value based on the computer's current monitor DPI relative to the default monitor DPI.
        /// </summary>
        public static float ScaleWidth(float width)
        {
            return (float)ScaleWidth((double)width);
        }

        /// <summary>
        /// Scales the decimal value value based on the computer's current monitor DPI relative to the default monitor DPI.
        /// </summary>
        public static float ScaleHeight(float height)
        {
            return (float)ScaleHeight((double)height);
        }

        /// <summary>
        /// Scales the double value value based on the computer's current monitor DPI relative to the default monitor DPI.
        /// </summary>
        public static double ScaleWidth(double width)
        {
            // Uses the cached factor, so a DPI change is seen only after Refresh.
            return width * ScaleX;
        }

        /// <summary>
        /// Scales the double value value based on the computer's current monitor DPI relative to the default monitor DPI.
        /// </summary>
        public static double ScaleHeight(double height)
        {
            return height * ScaleY;
        }
    }
}
