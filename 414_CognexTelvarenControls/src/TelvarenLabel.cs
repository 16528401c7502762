using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation.Provider;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.Controls
{
    // =====================================================================
    /// <summary>
    /// This class is used on TELVAREN forms to display a label with an optional
    /// bitmap image.
    /// </summary>
    public class TelvarenLabel : TelvarenControl
    {
        private TelvarenRectangleF _layoutRectangle;

        // The image that is displayed.
        private Image _image;
        private ITelvarenImage _telvarenImage;

        // Information about how the image and text are arranged.
        private TelvarenStringFormat _stringFormat = TelvarenDrawing.GetFormat(TelvarenAlignment.MiddleLeft);

        // ----------------------------------------------------------------
        /// <summary>
        /// Construct a label object.
        /// </summary>
        public TelvarenLabel()
        {
            Size = new Size(64, 20);
            Border = new TelvarenBorder();
        }

        // ----------------------------------------------------------------
        /// <summary>
        /// Paints the border, the image and the text of the label.
        /// </summary>
        /// <param name="surface">Surface to draw on.</param>
        protected override void OnPaint(ITelvarenSurface surface)
        {
            using (TelvarenTraceControls.GUI.TelvarenControls.TraceBlock("TelvarenLabelPaint"))
            {
                TelvarenRectangleF rect = TelvarenClientRect;
                // With no indent and no effect, no frame is drawn; the whole border width is still
                // reserved so text sits where it would inside a drawn frame.
                if ((Border.IndentSize == 0)
                    && (Border.Effect == TelvarenBorderEffect.None))
                {
                    rect.Shrink(Border.TotalSize);
                }
                else
                {
                    // Order matters: indent is drawn on the full rectangle, the body inside the
                    // indent, and the content inside the border line.
                    DrawIndent(surface, rect);
                    rect.Shrink(Border.IndentSize);
                    DrawControlBody(surface, rect, TelvarenBackBrush);
                    rect.Shrink(Border.Size);
                }

                // The image is placed first so the remaining text bounds can be reduced around it;
                // with no image the rectangle is left for the text.
                TelvarenDrawing.DrawImage(surface, _telvarenImage, rect, ImageAlign, Border.Margin);
                AdjustTextBoundsForImage(ref rect, _telvarenImage);

                DrawControlText(surface, Text, rect, TextDecoration.DropShadow, Enabled ? TelvarenForeBrush : TelvarenDisabledBrush, TelvarenBackBrush);
            }
        }

        // Controls text comes from this Label instead of a view.
        /// <summary>
        /// This value is specified in the designer or code for the label.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Sets the icon to display over the label.
        /// </summary>
        [Category("Appearance"), Description("Optional icon image to show on label.")]
        public Image Image
        {
            get { return _image; }
            set
            {
                // Assigning the same reference does nothing, so no repaint and no recaching.
                if (_image != value)
                {
                    _image = value;
                    // Cleared first so a non-bitmap image or null leaves no stale cached image to
                    // be painted.
                    _telvarenImage = null;

                    // Only Bitmap instances are cached for drawing; other Image types are kept but
                    // not painted by OnPaint.
                    if (_image is Bitmap)
                        _telvarenImage = Cognex.Telvaren.Imaging.Implementation.TelvarenImage.CacheBitmap((Bitmap)_image);

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Sets the icon to display over the label using the TELVAREN image implementation.
        /// </summary>
        [Browsable(false)]
        public ITelvarenImage TelvarenImage
        {
            get { return _telvarenImage; }
            set
            {
                if (_telvarenImage != value)
                {
                    _telvarenImage = value;
                    // The two image properties are exclusive: setting the drawing image drops the
                    // Windows Forms image.
                    _image = null;

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Responds to a resize by resetting the layout rectangle, then invoking base.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // An empty layout rectangle marks the cached layout as stale so it is rebuilt at the
            // new size.
            _layoutRectangle = TelvarenRectangleF.Empty;
            base.OnResize(e);
        }

        #region IRawElementProviderFragment Members

        /// <summary>
        /// Gets a TELVAREN UI Automation provider for the view element.
        /// </summary>
        /// <returns>A UI Automation provider, or null.</returns>
        public override IRawElementProviderFragment Provider
        {
            get
            {
                // The provider is created once on first request and reused afterwards.
                if (_provider == null)
                {
                    _provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenLabelProvider");
                }

                return _provider;
            }
        }

        #endregion
    }
}
