// Written for this project: no part holds BackgroundColorBlendCollection. The gradient color table fills it with
// the two colors of a gradient (start at position 0, end at position 1).
using System.Collections.ObjectModel;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>One color of a gradient and its position along the gradient (0 to 1).</summary>
    public class BackgroundColorBlend
    {
        public BackgroundColorBlend(Color color, float position)
        {
            Color = color;
            Position = position;
        }

        public Color Color { get; set; }

        public float Position { get; set; }
    }

    /// <summary>The colors of a gradient, in order of position.</summary>
    public class BackgroundColorBlendCollection : Collection<BackgroundColorBlend>
    {
        /// <summary>
        /// Makes the collection a two-color gradient from the RGB value color1 to the RGB value color2.
        /// </summary>
        public static void InitializeCollection(BackgroundColorBlendCollection collection, int color1, int color2)
        {
            collection.Clear();
            collection.Add(new BackgroundColorBlend(Color.FromArgb(255, Color.FromArgb(color1)), 0f));
            collection.Add(new BackgroundColorBlend(Color.FromArgb(255, Color.FromArgb(color2)), 1f));
        }
    }
}
