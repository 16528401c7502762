using System.Windows.Media;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro.RangeImageDisplay
{
    /// <summary>
    /// The kinds of light of the range image display, in the order of the lighting dialog's list (its selected index is
    /// the value).
    /// </summary>
    internal enum Cog3DLightingTypeConstants
    {
        Ambient = 0,
        Directional = 1,
        Point = 2,
        Spot = 3
    }

    /// <summary>
    /// The light of the range image display (the LightingSetup of CogDisplay3D), edited by the lighting dialog
    /// (LightingSettings): its kind and colour, where it shines from and to, how far it reaches, and a spot
    /// light's inner and outer cone angles.
    /// </summary>
    internal class Cog3DLighting
    {
        public Cog3DLightingTypeConstants LightingType { get; set; }

        public Color Color { get; set; }

        public Cog3DVect3 Direction { get; set; }

        public Cog3DVect3 Position { get; set; }

        public double Range { get; set; }

        public double InnerCone { get; set; }

        public double OuterCone { get; set; }
    }
}
