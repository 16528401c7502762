// Stands in for the commercial WinForms control suite DevComponents DotNetBar: its button, label and panel, built on
// the plain WinForms Button, Label and Panel; the panel paints its style (gradient, border, text) itself.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle
    {
        Office2000,
        OfficeXP,
        Office2003,
        VS2005,
        Office2007,
    }

    public enum eButtonColor
    {
        Office2007WithBackground,
        BlueWithBackground,
        OrangeWithBackground,
        BlueOrb,
    }

    public enum eBorderType
    {
        None,
        SingleLine,
        Raised,
        Sunken,
    }

    /// <summary>The parts of the colour scheme that a style colour can follow.</summary>
    public enum eColorSchemePart
    {
        None,
        PanelBackground,
        PanelBackground2,
        PanelBorder,
        PanelText,
    }

    /// <summary>A colour of a style: a fixed colour, or the colour of a part of the scheme.</summary>
    public class ItemStyleColor
    {
        public Color Color { get; set; } = Color.Empty;

        public eColorSchemePart ColorSchemePart { get; set; }

        /// <summary>The colour to draw with: the scheme part's colour when one is set, else Color.</summary>
        public Color GetColor(Color fallback)
        {
            switch (ColorSchemePart)
            {
                case eColorSchemePart.PanelBackground: return SystemColors.Control;
                case eColorSchemePart.PanelBackground2: return SystemColors.ControlLight;
                case eColorSchemePart.PanelBorder: return SystemColors.ControlDark;
                case eColorSchemePart.PanelText: return SystemColors.ControlText;
                default: return Color.IsEmpty ? fallback : Color;
            }
        }
    }

    /// <summary>How a panel paints itself.</summary>
    public class ItemStyle
    {
        public ItemStyleColor BackColor1 { get; } = new ItemStyleColor();

        public ItemStyleColor BackColor2 { get; } = new ItemStyleColor();

        public ItemStyleColor BorderColor { get; } = new ItemStyleColor();

        public ItemStyleColor ForeColor { get; } = new ItemStyleColor();

        public int GradientAngle { get; set; }

        public StringAlignment Alignment { get; set; } = StringAlignment.Near;

        public eBorderType Border { get; set; } = eBorderType.None;
    }

    /// <summary>A button that can stay pressed (Checked), with its own tooltip and an image for the disabled state.</summary>
    public class ButtonX : Button
    {
        private readonly ToolTip toolTip = new ToolTip();
        private string tooltipText;
        private bool isChecked;
        private Image image;
        private Image disabledImage;
        private eButtonColor colorTable = eButtonColor.Office2007WithBackground;

        public ButtonX()
        {
            FlatStyle = FlatStyle.Flat;
        }

        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.Office2007;

        /// <summary>The colours of the button.</summary>
        public eButtonColor ColorTable
        {
            get { return colorTable; }
            set
            {
                colorTable = value;
                ApplyColors();
            }
        }

        /// <summary>Whether the button shows pressed.</summary>
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                ApplyColors();
            }
        }

        public string Tooltip
        {
            get { return tooltipText; }
            set
            {
                tooltipText = value;
                toolTip.SetToolTip(this, value);
            }
        }

        public new Image Image
        {
            get { return image; }
            set
            {
                image = value;
                ShowImage();
            }
        }

        /// <summary>The image shown while the button is disabled (the image itself when none is set).</summary>
        public Image DisabledImage
        {
            get { return disabledImage; }
            set
            {
                disabledImage = value;
                ShowImage();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            ShowImage();
            base.OnEnabledChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ShowImage()
        {
            base.Image = !Enabled && disabledImage != null ? disabledImage : image;
        }

        private void ApplyColors()
        {
            Color normal = colorTable == eButtonColor.BlueOrb || colorTable == eButtonColor.BlueWithBackground
                ? Color.FromArgb(221, 236, 254)
                : SystemColors.Control;
            BackColor = isChecked ? ControlPaint.Dark(normal, 0.1f) : normal;
            FlatAppearance.BorderColor = isChecked ? SystemColors.Highlight : SystemColors.ControlDark;
        }
    }

    /// <summary>A label whose text alignment is given as a StringAlignment and whose border as an eBorderType.</summary>
    public class LabelX : Label
    {
        private StringAlignment textAlignment = StringAlignment.Near;
        private StringAlignment textLineAlignment = StringAlignment.Center;
        private eBorderType borderType = eBorderType.None;
        private bool wordWrap;

        public StringAlignment TextAlignment
        {
            get { return textAlignment; }
            set
            {
                textAlignment = value;
                UpdateTextAlign();
            }
        }

        /// <summary>The text's vertical alignment.</summary>
        public StringAlignment TextLineAlignment
        {
            get { return textLineAlignment; }
            set
            {
                textLineAlignment = value;
                UpdateTextAlign();
            }
        }

        /// <summary>Whether the text wraps within the label's bounds (the label then keeps its size).</summary>
        public bool WordWrap
        {
            get { return wordWrap; }
            set
            {
                wordWrap = value;
                if (value)
                {
                    AutoSize = false;
                }
            }
        }

        private void UpdateTextAlign()
        {
            int column = textAlignment == StringAlignment.Far ? 2 : textAlignment == StringAlignment.Center ? 1 : 0;
            int row = textLineAlignment == StringAlignment.Far ? 2 : textLineAlignment == StringAlignment.Near ? 0 : 1;
            // ContentAlignment's values go TopLeft = 1, TopCenter = 2, TopRight = 4, MiddleLeft = 16, ... by powers of two.
            TextAlign = (ContentAlignment)(1 << (row * 4 + column));
        }

        public eBorderType BorderType
        {
            get { return borderType; }
            set
            {
                borderType = value;
                BorderStyle = value == eBorderType.SingleLine ? BorderStyle.FixedSingle
                    : value == eBorderType.None ? BorderStyle.None
                    : BorderStyle.Fixed3D;
            }
        }
    }

    /// <summary>A panel that paints its Style: a gradient background, a border and its text.</summary>
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public ItemStyle Style { get; } = new ItemStyle();

        /// <summary>The colour behind the panel's rounded or transparent parts.</summary>
        public Color CanvasColor { get; set; } = SystemColors.Control;

        public eDotNetBarStyle ColorSchemeStyle { get; set; } = eDotNetBarStyle.Office2007;

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle bounds = ClientRectangle;
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            Color back1 = Style.BackColor1.GetColor(BackColor);
            Color back2 = Style.BackColor2.GetColor(back1);
            using (var brush = new LinearGradientBrush(bounds, back1, back2, Style.GradientAngle))
            {
                e.Graphics.FillRectangle(brush, bounds);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bounds = ClientRectangle;
            if (Style.Border != eBorderType.None || Style.BorderColor.ColorSchemePart != eColorSchemePart.None)
            {
                using (var pen = new Pen(Style.BorderColor.GetColor(SystemColors.ControlDark)))
                {
                    e.Graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                }
            }
            if (!string.IsNullOrEmpty(Text))
            {
                using (var brush = new SolidBrush(Style.ForeColor.GetColor(ForeColor)))
                using (var format = new StringFormat { Alignment = Style.Alignment, LineAlignment = StringAlignment.Center })
                {
                    e.Graphics.DrawString(Text, Font, brush, bounds, format);
                }
            }
        }
    }
}
