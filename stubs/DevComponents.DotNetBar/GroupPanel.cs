// Stands in for the commercial WinForms control suite DevComponents DotNetBar: its group panel, a plain WinForms
// Panel that paints its element style (gradient background, borders, rounded corners, its text as a title).
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eStyleBorderType
    {
        None,
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        Double,
    }

    public enum eCornerType
    {
        Inherit,
        Square,
        Rounded,
        Diagonal,
    }

    public enum eStyleTextAlignment
    {
        Near,
        Center,
        Far,
    }

    /// <summary>How a group panel paints itself: colours from parts of the scheme, borders, corners and text.</summary>
    public class ElementStyle
    {
        public string Class { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }

        internal static Color ColorOf(eColorSchemePart part, Color fallback)
        {
            return new ItemStyleColor { ColorSchemePart = part }.GetColor(fallback);
        }

        internal static StringAlignment AlignmentOf(eStyleTextAlignment alignment)
        {
            return alignment == eStyleTextAlignment.Center ? StringAlignment.Center
                : alignment == eStyleTextAlignment.Far ? StringAlignment.Far
                : StringAlignment.Near;
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class GroupPanel : Panel
    {
        public GroupPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public ElementStyle Style { get; } = new ElementStyle();

        /// <summary>The colour behind the panel's rounded corners.</summary>
        public Color CanvasColor { get; set; } = SystemColors.Control;

        public eDotNetBarStyle ColorSchemeStyle { get; set; } = eDotNetBarStyle.Office2007;

        private GraphicsPath Outline(Rectangle bounds)
        {
            var path = new GraphicsPath();
            int d = Style.CornerType == eCornerType.Rounded ? Style.CornerDiameter * 2 : 0;
            if (d <= 0 || d > bounds.Width || d > bounds.Height)
            {
                path.AddRectangle(bounds);
                return path;
            }
            path.AddArc(bounds.X, bounds.Y, d, d, 180, 90);
            path.AddArc(bounds.Right - d, bounds.Y, d, d, 270, 90);
            path.AddArc(bounds.Right - d, bounds.Bottom - d, d, d, 0, 90);
            path.AddArc(bounds.X, bounds.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle bounds = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            e.Graphics.Clear(CanvasColor);
            Color back1 = ElementStyle.ColorOf(Style.BackColorSchemePart, BackColor);
            Color back2 = ElementStyle.ColorOf(Style.BackColor2SchemePart, back1);
            using (GraphicsPath path = Outline(bounds))
            using (var brush = new LinearGradientBrush(bounds, back1, back2, Style.BackColorGradientAngle))
            {
                e.Graphics.FillPath(brush, path);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bounds = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            if (Style.BorderLeft != eStyleBorderType.None || Style.BorderTop != eStyleBorderType.None
                || Style.BorderRight != eStyleBorderType.None || Style.BorderBottom != eStyleBorderType.None)
            {
                int width = System.Math.Max(1, System.Math.Max(System.Math.Max(Style.BorderLeftWidth, Style.BorderTopWidth), System.Math.Max(Style.BorderRightWidth, Style.BorderBottomWidth)));
                using (GraphicsPath path = Outline(bounds))
                using (var pen = new Pen(ElementStyle.ColorOf(Style.BorderColorSchemePart, SystemColors.ControlDark), width))
                {
                    e.Graphics.DrawPath(pen, path);
                }
            }
            if (!string.IsNullOrEmpty(Text))
            {
                using (var brush = new SolidBrush(ElementStyle.ColorOf(Style.TextColorSchemePart, ForeColor)))
                using (var format = new StringFormat { Alignment = ElementStyle.AlignmentOf(Style.TextAlignment), LineAlignment = ElementStyle.AlignmentOf(Style.TextLineAlignment) })
                {
                    e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
                }
            }
        }
    }
}
