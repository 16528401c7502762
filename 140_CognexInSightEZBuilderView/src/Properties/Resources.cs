namespace Cognex.InSight.EZBuilderView.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The images and texts of the view's own resources, looked up by name in the embedded resources
    /// "Cognex.InSight.EZBuilderView.Properties.Resources" for the current UI culture.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Cognex.InSight.EZBuilderView.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap GetBitmap(string name) => (Bitmap)ResourceManager.GetObject(name, Culture);

        internal static Bitmap _16cntrct => GetBitmap("_16cntrct");
        internal static Bitmap _16expand => GetBitmap("_16expand");
        internal static Bitmap _16srtadd => GetBitmap("_16srtadd");
        internal static Bitmap _16user => GetBitmap("_16user");
        internal static Bitmap Communication => GetBitmap("Communication");
        internal static Bitmap Filmstrip => GetBitmap("Filmstrip");
        internal static Bitmap GetConnected => GetBitmap("GetConnected");
        internal static Bitmap InputsOutputs => GetBitmap("InputsOutputs");
        internal static Bitmap InputsOutputs16 => GetBitmap("InputsOutputs16");
        internal static Bitmap InspectPart => GetBitmap("InspectPart");
        internal static Bitmap LiteUIChangePolarity => GetBitmap("LiteUIChangePolarity");
        internal static Bitmap LiteUIColorToolAdd => GetBitmap("LiteUIColorToolAdd");
        internal static Bitmap LiteUIColorToolAdditive => GetBitmap("LiteUIColorToolAdditive");
        internal static Bitmap LiteUIColorToolDelete => GetBitmap("LiteUIColorToolDelete");
        internal static Bitmap LiteUIColorToolDown => GetBitmap("LiteUIColorToolDown");
        internal static Bitmap LiteUIColorToolSubtract => GetBitmap("LiteUIColorToolSubtract");
        internal static Bitmap LiteUIColorToolSubtractive => GetBitmap("LiteUIColorToolSubtractive");
        internal static Bitmap LiteUIColorToolUp => GetBitmap("LiteUIColorToolUp");
        internal static Bitmap LiteUIFixturePin => GetBitmap("LiteUIFixturePin");
        internal static Bitmap LiteUIInvert => GetBitmap("LiteUIInvert");
        internal static Bitmap LiteUIScaleTolerance => GetBitmap("LiteUIScaleTolerance");
        internal static Bitmap LiteUIShowDetailsDisabled => GetBitmap("LiteUIShowDetailsDisabled");
        internal static Bitmap LiteUIShowDetailsEnabled => GetBitmap("LiteUIShowDetailsEnabled");
        internal static Bitmap LiteUITimeout => GetBitmap("LiteUITimeout");
        internal static Bitmap LocatePart => GetBitmap("LocatePart");
        internal static Bitmap RunJob => GetBitmap("RunJob");
        internal static Bitmap SaveJob => GetBitmap("SaveJob");
        internal static Bitmap SetUpImage => GetBitmap("SetUpImage");
        internal static Bitmap ToolType16x16 => GetBitmap("ToolType16x16");
        internal static Bitmap TrackBarArrow => GetBitmap("TrackBarArrow");
        internal static Bitmap fndcrvc16 => GetBitmap("fndcrvc16");

        /// <summary>The cursor files of the color tool's add and subtract modes.</summary>
        internal static byte[] ColorAdd => (byte[])ResourceManager.GetObject("ColorAdd", Culture);
        internal static byte[] ColorSubtract => (byte[])ResourceManager.GetObject("ColorSubtract", Culture);

        internal static string FailedUrlText => ResourceManager.GetString("FailedUrlText", Culture);
    }
}
