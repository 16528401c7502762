/*
 * Draws a single line of text shifted by a scroll controller's start offset inside a clip
 * rectangle, and adds left and right step buttons when the text runs past either edge. A press on
 * an enabled step button moves the controller by -10 or 10. A press anywhere else starts a drag
 * that the controller follows through MouseDown, MouseMove and MouseUp. Mouse capture is held from
 * press to release. The buttons are created lazily during drawing from the bounds current at that
 * time, and are thrown away whenever the client bounds change.
 */
namespace Cognex.Telvaren.View.Implementation
{
    using System;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Imaging.Implementation;

    /// <summary>
    /// Displays a single line of text along with scroll bars to scroll
    /// the text in order to allow for text which is too large to fit into
    /// the displayed box at one time.
    /// </summary>
    /// <remarks>
    /// The height of the text determines the size of the scroll buttons.
    /// <para>
    /// This class optimizes drawing by allowing the view to be scrolled
    /// without regenerating the text if no actual change has been made 
    /// to the text. The text is pre-drawn into a view aligned to the left
    /// and scrolling merely moves the view accordingly.
    /// </para>
    /// </remarks>
    public class TelvarenScrollableTextView : TelvarenTextView
    {
        /// <summary>
        /// Holds the scroll position. Each draw calls Setup with the text width and the visible
        /// width, then reads StartOffset, TextWidth, AtBeginning and AtEnd from it.
        /// </summary>
        private readonly TelvarenScrollController _controller;

        /// <summary>
        /// True only between a press outside both buttons and its release, so OnMouseUp forwards
        /// the release to the controller only for drags.
        /// </summary>
        private bool _scrolling;
        /// <summary>
        /// Both buttons stay null until the text overflows on their side. They are not added as
        /// subviews: DrawString draws them and OnMouseDown hit-tests them by hand.
        /// </summary>
        private TelvarenButtonView _btnMoveLeft;
        private TelvarenButtonView _btnMoveRight;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TelvarenScrollableTextView()
            : this(null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">A <see cref="TelvarenNamedItem"/> object.</param>
        public TelvarenScrollableTextView(TelvarenNamedItem name)
            : base(name)
        {
            _controller = new TelvarenScrollController();
        }

        /// <summary>
        /// Performs application-defined tasks associated 
        /// with freeing, releasing, or resetting unmanaged 
        /// resources.
        /// </summary>
        /// <param name="disposing">
        /// Indicates whether or not unmanaged resources are being removed from memory</param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed step buttons are released here; the base class handles the rest in
            // both cases.
            if (disposing)
            {
                if (_btnMoveLeft != null)
                {
                    _btnMoveLeft.Dispose();
                    _btnMoveLeft = null;
                }
                if (_btnMoveRight != null)
                {
                    _btnMoveRight.Dispose();
                    _btnMoveRight = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <inheritdoc/>
        public override bool Enabled
        {
            get
            {
                return EnabledProperty.Value;
            }

            set
            {
                EnabledProperty.Value = value;
            }
        }

        /// <inheritdoc/>
        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            // If capture is still held from an earlier press whose release never arrived, the
            // stale drag is ended before the new press is handled.
            if (MouseCaptured)
            {
                _controller.MouseUp(location);
            }

            // A button hidden because the text reached that end also has Enabled false, so this
            // test skips it.
            if (_btnMoveLeft != null && _btnMoveLeft.Enabled)
            {
                TelvarenRectangleF rect = _btnMoveLeft.ClientBounds;

                if (rect.Contains(location))
                {
                    // Shows the button as pressed until OnMouseUp sets it back to False.
                    _btnMoveLeft.Value = TelvarenCondition.True;

                    // Redraws only when Step reports a change, so a step that does nothing costs
                    // no repaint.
                    if (_controller.Step(-10))
                    {
                        OnInvalidated();
                    }

                    MouseCaptured = true;
                    return true;
                }
            }

            if (_btnMoveRight != null && _btnMoveRight.Enabled)
            {
                TelvarenRectangleF rect = _btnMoveRight.ClientBounds;

                if (rect.Contains(location))
                {
                    _btnMoveRight.Value = TelvarenCondition.True;

                    if (_controller.Step(10))
                    {
                        OnInvalidated();
                    }

                    MouseCaptured = true;
                    return true;
                }
            }

            // A press outside both buttons is treated as the start of a drag.
            _scrolling = true;

            if (_controller.MouseDown(location))
            {
                OnInvalidated();
            }

            // Capture is taken even if the controller did not move, so later moves and the release
            // come to this view.
            MouseCaptured = true;
            return true;
        }

        /// <inheritdoc/>
        public override bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            // Moves without capture are left unhandled and return false.
            if (MouseCaptured)
            {
                if (_controller.MouseMove(location))
                {
                    OnInvalidated();
                }
                return true;
            }
            return false;
        }

        /// <inheritdoc/>
        public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            if (MouseCaptured)
            {
                if (_scrolling)
                {
                    _scrolling = false;
                    if (_controller.MouseUp(location))
                    {
                        OnInvalidated();
                    }
                }
                // Any pressed button is reset on release, whether the press was a step or a drag,
                // and each reset triggers a redraw.
                if (_btnMoveLeft != null && _btnMoveLeft.Value != TelvarenCondition.False)
                {
                    _btnMoveLeft.Value = TelvarenCondition.False;
                    OnInvalidated();
                }
                if (_btnMoveRight != null && _btnMoveRight.Value != TelvarenCondition.False)
                {
                    _btnMoveRight.Value = TelvarenCondition.False;
                    OnInvalidated();
                }
                MouseCaptured = false;
                return true;
            }
            return false;
        }

        /// <inheritdoc/>
        protected override void DrawString(ITelvarenSurface surface, string txt, ITelvarenFont font, ITelvarenBrush brush, TelvarenRectangleF rect, TelvarenStringFormat format)
        {
            // get the original clipping rectangle
            TelvarenRectangleF origClipBounds = surface.ClipBounds;

            // and temporarily clip to the given rect
            surface.ClipBounds = new TelvarenRectangleF(rect.Location, rect.Size);

            // Measures the view's whole Text rather than the txt argument, so the scroll range
            // follows Text.
            _controller.Setup(surface.MeasureString(Text, font).X, rect.SizeX);

            // The rectangle is shifted left by StartOffset and made as wide as the full text, so
            // the clip shows only the scrolled window. For example, rect.X 10 with StartOffset 30
            // starts the text at x = -20.
            TelvarenRectangleF bigRect = new TelvarenRectangleF(
                rect.X - _controller.StartOffset,
                rect.Y,
                _controller.TextWidth,
                rect.SizeY);

            surface.DrawString(Text, font, brush, bigRect, format);
            
            // put the clipping rect back the way it was
            surface.ClipBounds = origClipBounds;

            // add buttons if overflow
            if (!_controller.AtBeginning)
            {
                // The button is sized from the clip bounds that were in force before the temporary
                // clip. The size is fixed at creation until OnClientBoundsChanged discards the
                // button.
                if (_btnMoveLeft == null)
                {
                    _btnMoveLeft = CreateStepButton(origClipBounds, true);
                }
                // The button is drawn after the original clip is restored, so it is not cut off by
                // the text rectangle.
                _btnMoveLeft.Enabled = _btnMoveLeft.Visible = true;
                _btnMoveLeft.Draw(surface);
            }
            else if (_btnMoveLeft != null && _btnMoveLeft.Enabled)
            {
                // Disabling the button also takes it out of OnMouseDown's hit tests.
                _btnMoveLeft.Enabled = _btnMoveLeft.Visible = false;
            }
            if (!_controller.AtEnd)
            {
                if (_btnMoveRight == null)
                {
                    _btnMoveRight = CreateStepButton(origClipBounds, false);
                }
                _btnMoveRight.Enabled = _btnMoveRight.Visible = true;
                _btnMoveRight.Draw(surface);
            }
            else if (_btnMoveRight != null && _btnMoveRight.Enabled)
            {
                _btnMoveRight.Enabled = _btnMoveRight.Visible = false;
            }
        }

        /// <inheritdoc/>
        protected override void OnClientBoundsChanged()
        {
            // The buttons are disposed so that the next DrawString rebuilds them with sizes for
            // the new bounds.
            if (_btnMoveLeft != null)
            {
                _btnMoveLeft.Dispose();
                _btnMoveLeft = null;
            }
            if (_btnMoveRight != null)
            {
                _btnMoveRight.Dispose();
                _btnMoveRight = null;
            }
            base.OnClientBoundsChanged();
        }

        private TelvarenButtonView CreateStepButton(TelvarenRectangleF rect, bool onLeft)
        {
            TelvarenButtonView btn = new TelvarenButtonView();
            btn.Container = this;
            btn.Background = TelvarenColors.LightGray;
            btn.Border = new TelvarenBorder(TelvarenBorderShape.Rounded, TelvarenBorderEffect.Recessed, 6, 0, 0, false);
            btn.HorizontalIconAlignment = TelvarenHorizontalAlignment.Center;
            btn.VerticalIconAlignment = TelvarenVerticalAlignment.Center;
            btn.Enabled = true;
            btn.Visible = true;
            // The icon is a cached bitmap resource chosen by side.
            btn.Icon = TelvarenImage.CacheBitmap(onLeft ? Cognex.Telvaren.Properties.Resources.ScrollTextLeft : Cognex.Telvaren.Properties.Resources.ScrollTextRight);

            // For a zero-area rectangle the button keeps its default bounds and the initial border
            // width of 6.
            if (rect.SizeX * rect.SizeY > 0)
            {
                int height = (int)rect.SizeY;
                // The width is the smallest of the height, a quarter of the width, and 50. A
                // rectangle 40 high and 400 wide gives min(40, 100, 50) = 40; one 40 high and 100
                // wide gives 25.
                int width = (int)Math.Min(Math.Min(height, rect.SizeX / 4), 50);
                btn.ClientBounds = new TelvarenRectangleF(onLeft ? rect.X : rect.LastX - width, rect.Y, width, rect.SizeY);

                // change the border accordingly
                int borderSize = Math.Min(height, width);
                // The border width is one sixth of the smaller side, clamped to 1..6. A 25-wide
                // button gets 25 / 6 = 4.
                btn.Border = new TelvarenBorder(
                    TelvarenBorderShape.Rounded,
                    TelvarenBorderEffect.Recessed,
                    Math.Max(1, Math.Min(6, borderSize / 6)),
                    0,
                    0,
                    false);
            }

            return btn;
        }
    }

}
