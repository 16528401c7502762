using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Cognex.VisionProUI.Controls.Internal;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <summary>
    /// The custom tab control is to add the functionality to change the TabSize of the Tab control,
    /// we can't use multiline of Tab control to change the TabSize. The multiline property won't change.
    /// And also we added the function to change tabs to left, right, bottom of head tiles
    /// </summary>
    public class CustomTabControl : System.Windows.Forms.TabControl
    {
        /// <summary>
        /// Gets or sets the Background Color.
        /// </summary>
        [Category("Custom")]
        [Description("Component Background Color.")]
        [DefaultValue(typeof(System.Drawing.Color), "240, 242, 245")]
        public Color BackgroundColor { get; set; } = Theme.BackgroundColor;

        /// <summary>
        /// Gets or sets the Header Background Color.
        /// </summary>
        [Category("Custom")]
        [Description("Background Color of the Tabs header.")]
        [DefaultValue(typeof(System.Drawing.Color), "Color.Transparent")]
        public Color HeaderBackgroundColor { get; set; } = Color.Transparent;

        /// <summary>
        /// Gets or sets the Border Color.
        /// </summary>
        [Category("Custom")]
        [Description("Component Border Color.")]
        [DefaultValue(typeof(System.Drawing.Color), "184, 191, 199")]
        public Color BorderColor { get; set; } = Theme.SecondaryColor;

        /// <summary>
        /// Gets or sets the ActiveTab Color.
        /// </summary>
        [Category("Custom")]
        [Description("Active Tab Color.")]
        [DefaultValue(typeof(System.Drawing.Color), "184, 191, 199")]
        public Color ActiveTabColor { get; set; } = Theme.SecondaryColor;

        /// <summary>
        /// Gets or sets the hovered Tab Color.
        /// </summary>
        [Category("Custom")]
        [Description("Hovered Tab Color.")]
        [DefaultValue(typeof(System.Drawing.Color), "240, 242, 245")]
        public Color HoveredTabColor { get; set; } = Theme.BackgroundColor;

        /// <summary>
        /// Gets or sets the InActive Tab Color.
        /// </summary>
        [Category("Custom")]
        [Description("InActive Tabs Color.")]
        [DefaultValue(typeof(System.Drawing.Color), "223, 226, 230")]
        public Color InActiveTabColor { get; set; } = Theme.PrimaryColor;

        /// <summary>
        /// Gets or sets the Active Tab Text Color.
        /// </summary>
        [Category("Custom")]
        [Description("Active Tab Text Color.")]
        [DefaultValue(typeof(System.Drawing.Color), "26, 26, 26")]
        public Color ActiveTextColor { get; set; } = Theme.DarkGrey;

        /// <summary>
        /// Gets or sets the InActive Tab Text Color.
        /// </summary>
        [Category("Custom")]
        [Description("InActive Tab Text Color.")]
        [DefaultValue(typeof(System.Drawing.Color), "26, 26, 26")]
        public Color InActiveTextColor { get; set; } = Theme.DarkGrey;

        /// <summary>
        /// Gets or sets the tab font.
        /// </summary>
        [Category("Custom")]
        [Description("Tab Font.")]
        [DefaultValue(typeof(System.Drawing.Font), "Segoe UI, 9")]
        public Font TabFont { get; set; } = new Font("Segoe UI", 9);
        /// <summary>
        /// Width of the border pen, also used to inset the tab fill inside its outline.
        /// </summary>
        private readonly int _borderSize = 1;
        private bool _hovering;
        /// <summary>
        /// -1 means no tab is hovered yet. The value is kept after the mouse leaves, but it is read
        /// only while _hovering is true.
        /// </summary>
        private int _hoverIndex = -1;

        /// <summary>
        /// Constructs CustomTabControl object.
        /// </summary>
        public CustomTabControl()
        {
            // UserPaint with AllPaintingInWmPaint makes OnPaint draw everything, including the
            // background. OptimizedDoubleBuffer prevents flicker from the frequent Invalidate
            // calls on mouse move.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.CacheText | ControlStyles.OptimizedDoubleBuffer, true);
            Alignment = TabAlignment.Top;
            Margin = new Padding(0);
            Padding = new Point(0, 0);
        }
      
        /// <summary>
        /// When mouse moves inside Custom Tab Control this function highlights the selected tab.
        /// </summary>
        /// <param name="e">We use the Mouse Event Args to determine on which tab control is pressed.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_hovering)
            {
                _hoverIndex = -1;
                for (int i = 0; i < TabCount; i++)
                {
                    // Uses the global cursor position mapped to client coordinates rather than
                    // e.Location. Moving over the area with no tab clears the hovered index.
                    if (GetTabRect(i).Contains(PointToClient((Control.MousePosition))))
                    {
                        _hoverIndex = i;
                        break;
                    }
                }
                // The whole control is redrawn on every mouse move while hovering, even when the
                // hovered tab did not change.
                Invalidate();
            }
        }
    

        /// <summary>
        /// Changes the HoveredTab Color When mouse is Inside the Tab Control.
        /// </summary>
        /// <param name="e">MouseEvent Args.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            SetHoverState(true);
            Invalidate();
        }
    
        /// <summary>
        /// Changes the HoveredTab Color When mouse is outside the Tab Control.
        /// </summary>
        /// <param name="e">MouseEvent Args.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHoverState(false);
            Invalidate();
        }

        /// <summary>
        /// Paints / Redraws the entire custom tab control.
        /// </summary>
        /// <param name="e">Painting Event Args to determine which control to be redrawn.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // In the designer nothing is painted here. With UserPaint set, the control then
            // appears blank at design time.
            if (DesignMode)
            {
                return;
            }

            // Nothing is drawn without tabs, because GetTabRect(0) below would throw.
            if (TabCount == 0)
            {
                return;
            }

            using (var borderPen = new Pen(BorderColor, _borderSize))
            using (var activeBrush = new SolidBrush(ActiveTabColor))
            using (var inactiveBrush = new SolidBrush(InActiveTabColor))
            using (var hoveredBrush = new SolidBrush(HoveredTabColor))
            using (var activeTextBrush = new SolidBrush(ActiveTextColor))
            using (var inactiveTextBrush = new SolidBrush(InActiveTextColor))
            using (var backgroundBrush = new SolidBrush(BackgroundColor))
            using (var headerBackgroundBrush = new SolidBrush(HeaderBackgroundColor))
            {
                borderPen.Alignment = PenAlignment.Inset;
                // Parent must not be null when painting, since its back color fills the area the
                // tabs do not cover.
                e.Graphics.Clear(Parent.BackColor);

                // The height of the first tab is used for the whole header strip, which assumes
                // top-aligned tabs of equal height. Left, right or bottom alignment still puts the
                // page area below this strip.
                int tabHeight = GetTabRect(0).Height;
                Rectangle headerAreaRect = new Rectangle(0, 0, Width - 1, (tabHeight));
                // The page area starts one pixel below the header and is two pixels shorter. With
                // a Height of 300 and tabs 24 high, it runs from y=25 with a height of 274.
                Rectangle tabPageAreaRect = new Rectangle(0, tabHeight + 1, Width - 1, Height - (tabHeight) - 2);

                e.Graphics.FillRectangle(headerBackgroundBrush, headerAreaRect);

                e.Graphics.FillRectangle(backgroundBrush, tabPageAreaRect);
                e.Graphics.DrawRectangle(borderPen, tabPageAreaRect);

                // Render the tabs into the control.
                for (int i = 0; i < TabCount; i++)
                {
                    RenderTab(e, borderPen, activeBrush, inactiveBrush, hoveredBrush, activeTextBrush, inactiveTextBrush, i);
                }
            }
        }
        
        /// <summary>
        /// This function renders all the Tab Controls in the Custom Tab Control.
        /// </summary>
        /// <param name="e">Paint Event Arg to determine the event of the render method to take ahead.</param>
        /// <param name="borderPen">Color of the Border Pen.</param>
        /// <param name="activeBrush">Color of the Active Brush.</param>
        /// <param name="inactiveBrush">Color of the In-Active Brush.</param>
        /// <param name="hoveredBrush">Color of the Hover Brush.</param>
        /// <param name="activeTextBrush">Color of the Active Text Brush.</param>
        /// <param name="inactiveTextBrush">Color of the InActive Text Brush.</param>
        /// <param name="tabIndex">Tab Control Index to be Rendered.</param>
        private void RenderTab(PaintEventArgs e, Pen borderPen, SolidBrush activeBrush, SolidBrush inactiveBrush, SolidBrush hoveredBrush, SolidBrush activeTextBrush,SolidBrush inactiveTextBrush ,int tabIndex)
        {
            Rectangle tabRect = GetTabRect(tabIndex);
            // Moves the fill one border width right and down so the outline drawn first stays
            // visible. The width and height shrink by the same amount.
            Rectangle tabAreaRect = new Rectangle(tabRect.X + _borderSize, tabRect.Y + _borderSize, tabRect.Width - _borderSize, tabRect.Height - _borderSize);
            
            e.Graphics.DrawRectangle(borderPen, tabRect);

            if (_hovering)
            {
                // While hovering, the selected tab stays active even if it is hovered. Only
                // unselected tabs show the hover color.
                if (SelectedIndex != tabIndex && _hoverIndex == tabIndex)
                {
                    e.Graphics.FillRectangle(hoveredBrush, tabAreaRect);
                }
                else if (SelectedIndex != tabIndex && _hoverIndex != tabIndex)
                {
                    e.Graphics.FillRectangle(inactiveBrush, tabAreaRect);
                }
                else
                {
                    e.Graphics.FillRectangle(activeBrush, tabAreaRect);
                }
            }
            else
            {
                if (SelectedIndex == tabIndex)
                {
                    e.Graphics.FillRectangle(activeBrush, tabAreaRect);
                }
                else
                {
                    e.Graphics.FillRectangle(inactiveBrush, tabAreaRect);
                }
            }

            RenderText(e, tabRect, activeTextBrush, inactiveTextBrush, tabIndex);
        }
        
        /// <summary>
        /// This function calculates the text location based on the Alignment.
        /// Positions the text in center of the Tab Controls.
        /// </summary>
        /// <param name="e">Paint Event Args to determine the Paint event that is to be taken further.</param>
        /// <param name="tabAreaRect">Tab Length.</param>
        /// <param name="activeTextBrush">Color of the active text highlighted on the tab control.</param>
        /// <param name="inactiveTextBrush">color of the in-active text highlighted on the tab control.</param>
        /// <param name="tabIndex">Tab Control length index to Highlight the tab control with in the tab length.</param>
        private void RenderText(PaintEventArgs e, Rectangle tabAreaRect, SolidBrush activeTextBrush, SolidBrush inactiveTextBrush, int tabIndex)
        {
            // Left and right tabs rotate the text by 270 and 90 degrees so it runs along the tab.
            int degree = 0;

            if (Alignment == TabAlignment.Right)
            {
                degree = 90;
            }
            if (Alignment == TabAlignment.Left)
            {
                degree = 270;
            }

            float xTextLocation = 0;
            float yTextLocation = 0;

            // Bottom to Top to Center the TabControl !
            if (Alignment == TabAlignment.Top || Alignment == TabAlignment.Bottom)
            {
                // Integer division: a tab with X 10 and Width 81 centers at x=50.
                xTextLocation = tabAreaRect.X + (tabAreaRect.Width / 2);
            }

            // Bottom to Top to Center the TabControl Header !
            if (Alignment == TabAlignment.Right || Alignment == TabAlignment.Left)
            {
                xTextLocation = tabAreaRect.X;
                yTextLocation = tabAreaRect.Y + (tabAreaRect.Height / 2);
            }

            // Left to Right to Center the TabControl Header !
            if (Alignment == TabAlignment.Top || Alignment == TabAlignment.Bottom)
            {
                // For top tabs the center is moved down one pixel: Y 0 and Height 25 give
                // 0+1+12=13.
                yTextLocation = (tabAreaRect.Y + ((Alignment == TabAlignment.Top) ? 1 : 0) + ((tabAreaRect.Height - 1) / 2));
            }

            // Right to Left to Center the TabControl Header !
            if (Alignment == TabAlignment.Right || Alignment == TabAlignment.Left)
            {
                xTextLocation = xTextLocation + ((Alignment == TabAlignment.Right) ? 0 : 1) + ((tabAreaRect.Width - 1) / 2);
            }

            // The origin moves to the tab center before rotating, so the text turns around its own
            // middle. The string is then drawn offset by half its measured size.
            e.Graphics.TranslateTransform(xTextLocation, yTextLocation);

            var stringBounds = e.Graphics.MeasureString(TabPages[tabIndex].Text, TabFont).ToSize();
            e.Graphics.RotateTransform(degree);

            float xStringLocation = -stringBounds.Width / 2.0f;
            float yStringLocation = -stringBounds.Height / 2.0f;

            e.Graphics.DrawString(TabPages[tabIndex].Text, TabFont, (SelectedIndex == tabIndex ? activeTextBrush : inactiveTextBrush), new PointF(xStringLocation, yStringLocation));
            // Resets the transform so the next tab, and any drawing after it, starts from the
            // normal coordinate space.
            e.Graphics.ResetTransform();
        }
      
        /// <summary>
        /// To set the Boolean value if the mouse is Hover state or not.
        /// </summary>
        /// <param name="mouseHover">Boolean value for te mouse point.</param>
        private void SetHoverState(bool mouseHover)
        {
            _hovering = mouseHover;
        }
    }
}
