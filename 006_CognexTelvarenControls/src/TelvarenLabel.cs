using System;
using System.Drawing;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Controls.Diagnostics;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Controls
{
	/// <summary>
	/// TelvarenLabel derives from TelvarenControl and simply displays text and optionally an
	/// image on its surface.
	/// </summary>
	public class TelvarenLabel : TelvarenControl
    {
        private TelvarenRectangleF _layoutRectangle;
        private Image _image;
        private Cognex.Telvaren.Imaging.ITelvarenImage _telvarenImage;
        private TelvarenStringFormat _stringFormat = TelvarenDrawing.GetFormat(TelvarenAlignment.Left | TelvarenAlignment.Center);

        /// <summary>
        /// Creates a new instance of TelvarenLabel
        /// </summary>
        public TelvarenLabel()
        {
            Size = new Size(64, 20);
            Border = new TelvarenBorder();
        }

		/// <summary>
        /// Draws the control to the specified surface.
        /// </summary>
        /// <param name="surface">The surface where the control should be drawn.</param>
		protected override void OnPaint(ITelvarenSurface surface)
		{
			// Paint time is recorded under the label's own performance counter; the using block
			// closes the timing even if drawing throws.
			using (TelvarenControlPerformanceCounters.TelvarenLabelPaint.Timing())
            {
                TelvarenRectangleF imageRect = TelvarenClientRect;

                // With no indent and no border effect nothing is drawn behind the label, so the
                // rectangle is just shrunk past the whole border.
                if (Border.IndentSize == 0 && Border.Effect == TelvarenBorderEffect.None)
                {
                    imageRect.Shrink(Border.TotalSize);
                }
                else
                {
                    // The indent is drawn first and then excluded, so the body is painted inside
                    // it and the image and text sit inside the border.
                    DrawIndent(surface, imageRect);
                    imageRect.Shrink(Border.IndentSize);
                    DrawControlBody(surface, imageRect, TelvarenBackBrush);
                    imageRect.Shrink(Border.Size);
                }

				// The image is drawn before the text so the text bounds can then be moved clear of
				// the area it took.
				TelvarenDrawing.DrawImage(surface, _telvarenImage, imageRect, ImageAlign, Border.Margin);

				// Now adjust textBounds to be clear of the image that we just drew...
                AdjustTextBoundsForImage(ref imageRect, _telvarenImage);

				// A disabled label keeps its text but draws it with the disabled brush.
				DrawControlText(surface, Text, imageRect, TextDecoration.DropShadow, Enabled ? TelvarenForeBrush : TelvarenDisabledBrush, TelvarenBackBrush);
            }
        }

        /// <summary>
        /// Gets or sets the text for this label.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the image for this label.
        /// </summary>
        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                if (_image != value)
                {
                    _image = value;
                    // Any cached image from the previous Image is dropped; only a Bitmap gets a
                    // new cached image, so any other Image type leaves TelvarenImage null and
                    // nothing is drawn.
                    _telvarenImage = null;
                    if (_image is Bitmap)
                    {
                        _telvarenImage = Cognex.Telvaren.Imaging.Implementation.TelvarenImage.CacheBitmap((Bitmap)_image);
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Telvaren image for this label.
        /// </summary>
        public ITelvarenImage TelvarenImage
        {
            get
            {
                return _telvarenImage;
            }
            set
            {
                if (_telvarenImage != value)
                {
                    _telvarenImage = value;
                    // Setting the Telvaren image directly clears Image, so the two properties never
                    // describe different pictures.
                    _image = null;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Invalidates this control when it is resized.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // Clearing the cached layout rectangle makes it be recomputed for the new size.
            _layoutRectangle = TelvarenRectangleF.Empty;
            
            base.OnResize(e);
        }

        /// <summary>
        /// Gets the accessibility provider for this object.
        /// </summary>
        public override System.Windows.Automation.Provider.IRawElementProviderFragment Provider
        {
            get
            {
                // The provider is created on first request and reused afterwards.
                return _provider ?? (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenLabelProvider"));
            }
        }
    }
}
