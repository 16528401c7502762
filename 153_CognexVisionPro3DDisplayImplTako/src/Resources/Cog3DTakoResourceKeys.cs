namespace Cognex.VisionPro3D.Resources
{
    /// <summary>
    /// Resource keys of the strings of the 3D display's viewer back end. No part held this class; written with the
    /// keys its caller (Cog3DDisplayV2ImplTako) looks up.
    /// </summary>
    public class Cog3DTakoResourceKeys
    {
        /// <summary>
        /// The string resource key of the message that a vision data graphic is not a range image graphic.
        /// </summary>
        public static string RKTakoNoGraphic = "RKTakoNoGraphic";

        /// <summary>
        /// The string resource key of the message that a range image graphic has no range image.
        /// </summary>
        public static string RKTakoNoRangeImage = "RKTakoNoRangeImage";
    }
}
