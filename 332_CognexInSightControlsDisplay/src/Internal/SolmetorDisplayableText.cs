/*
 * Draws a text label at an image location mapped to client pixels, using the inherited Color, an
 * optional font and an optional background color.
 */
using Cognex.InSight.Graphic;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    // A displayable graphic that draws a text label
    internal class SolmetorDisplayableText : SolmetorDisplayableGraphic
    {
        private readonly string mLabel;
        private readonly SolmetorImageLocation mLocation;
        // The buffer's default font is used if null.
        private SolmetorFont mFont;
        // Set to Color.Empty to make drawing transparent, otherwise opaque
        private Color mBackColor = Color.Empty;

        /// <summary>
        /// Copies the label and location from the graphic. The graphic's color replaces the
        /// inherited Color only when it is not empty, while its BackColor is kept even when empty,
        /// which leaves the text background transparent.
        /// </summary>
        public SolmetorDisplayableText(SolmetorGraphicText graphic, SolmetorFont font) : this(graphic.Label, graphic.Location)
        {
            mBackColor = graphic.BackColor;
            if (!graphic.Color.IsEmpty)
                Color = graphic.Color;
            Font = font;
        }

        public SolmetorDisplayableText(string text, SolmetorImageLocation location)
        {
            mLabel = text;
            mLocation = location;
        }

        public Color BackColor
        {
            get { return mBackColor; }
            set { mBackColor = value;  }
        }

        public SolmetorFont Font
        {
            get { return mFont; }
            set { mFont = value; }
        }

        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            Point p = GraphicMath.RoundPoint(context.SensorToClient(mLocation));
            // A null Font falls back to the buffer's default font on each paint.
            SolmetorFont fontToUse = Font == null ? buffer.DefaultFont : Font;
            // The layout rectangle runs from the rounded client point to the buffer's bottom-right
            // corner, so the text is laid out in the remaining area of the buffer.
            buffer.DrawString(mLabel, fontToUse, Color, BackColor, new Rectangle(p.X, p.Y, buffer.Size.Width - p.X, buffer.Size.Height - p.Y), default(SolmetorTextFormat));
        }
    }
}
