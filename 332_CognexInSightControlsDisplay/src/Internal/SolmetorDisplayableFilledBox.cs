namespace Cognex.InSight.Controls.Display.Internal
{
    using System.Drawing;

    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;

    /// <summary>
    /// Draws a SolmetorGraphicFilledBox: the area of a region (location, size, angle, curve as a
    /// region has them) filled in the graphic's color, with its label above it.
    /// </summary>
    internal class SolmetorDisplayableFilledBox : SolmetorDisplayableGraphic
    {
        private readonly SolmetorGraphicFilledBox mBox;

        public SolmetorDisplayableFilledBox(SolmetorGraphicFilledBox box)
            : base(box.Color)
        {
            mBox = box;
        }

        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            SolmetorGraphicRegion shape = new SolmetorGraphicRegion(mBox.CellLocation, mBox.Location,
                mBox.Height, mBox.Width, mBox.Angle, mBox.Curve, mBox.Label);
            SolmetorDisplayableRegion.RegionDimensions dim = new SolmetorDisplayableRegion.RegionDimensions(shape);
            Color color = context.GetDrawColor(mBox.CellLocation, mBox.Color);
            using (Region area = dim.CreateRegion(context))
            using (Brush brush = new SolidBrush(color))
            {
                Graphics g = buffer.GetGraphics();
                try
                {
                    g.FillRegion(brush, area);
                }
                finally
                {
                    buffer.ReleaseGraphics();
                }
            }
            if (!string.IsNullOrEmpty(mBox.Label))
            {
                Point[] corners = dim.GetCornerClientPoints(context);
                Point top = corners[0];
                foreach (Point p in corners)
                {
                    if (p.Y < top.Y)
                    {
                        top = p;
                    }
                }
                SolmetorFont font = context.GetGraphicCellFont(mBox.CellLocation) ?? buffer.DefaultFont;
                SizeF size = buffer.MeasureString(mBox.Label, font);
                Color fore = mBox.LabelForeColor.IsEmpty ? color : mBox.LabelForeColor;
                buffer.DrawString(mBox.Label, font, fore, mBox.LabelBackColor,
                    new Rectangle(top.X, (int)(top.Y - size.Height - 1), (int)size.Width + 2, (int)size.Height + 1),
                    SolmetorTextFormat.Top);
            }
        }
    }
}
