/*
 * Shows a DataMan result as an image, its read string, or both, depending on the flags given at
 * construction. The constructor builds only the requested child views. UpdateSubViewBounds stacks
 * the text strip under the image, and Refresh copies the result's image and read string into
 * whichever children exist. Either child field stays null when its flag was false, so ImageView
 * and TextView can return null.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.IO;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.DataMan
{
    internal class DataManDisplayView : DataManViewBase
    {
        #region Members
        /// <summary>
        /// Null unless showImage was true; its image, zoom/pan and flip/rotate services come from
        /// the provider passed to the constructor.
        /// </summary>
        private TelvarenImageView _imageView = null;
        private TelvarenTextView _textView = null;
        private TelvarenImageConfiguration _nativeImageConfiguration;
        #endregion

        #region Constructor
        public DataManDisplayView(TelvarenNamedItem name, ITelvarenServiceProvider services, TelvarenImageConfiguration img_cfg,
                                  bool showImage, bool showGraphics, bool showText)
            : base(services, name)
        {
            _nativeImageConfiguration = img_cfg;
            if (showImage)
            {
                this.BackBrush = TelvarenBrushes.Graphite;
                this.BackgroundImage = new TelvarenImage(Resources.DiamondPlateDark);
                _imageView = new TelvarenImageView(null, true);
                _imageView.ImageConfigureService = (ITelvarenImageConfigureService)services.GetService(typeof(ITelvarenImageConfigureService));
                _imageView.ZoomPanSettings = (ITelvarenZoomPanSettingsService)services.GetService(typeof(ITelvarenZoomPanSettingsService));
                _imageView.FlipRotateSettings = (ITelvarenFlipRotateSettingsService)services.GetService(typeof(ITelvarenFlipRotateSettingsService));
                _imageView.ShowGraphicsProperty.ChangeValue(showGraphics);
                this.AddView(_imageView);
            }
            if (showText)
            {
                TelvarenStringFormat format;
                // With an image, the text is a single unwrapped, vertically centred line in a
                // short strip that can scroll. Without one, it is a top-aligned, wrapping block
                // that gets nearly the whole view.
                if (showImage)
                {
                    _textView = new TelvarenScrollableTextView();
                    format = new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.NoWrap);
                }
                else
                {
                    _textView = new TelvarenTextView();
                    format = new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Top, TelvarenStringFormatFlags.None);
                }
                _textView.Text = String.Empty;
                _textView.DrawingFormat = new TelvarenDrawingFormat(format, TelvarenFonts.SansSerif5, TelvarenColors.White, TelvarenColors.Graphite);
                _textView.DisabledDrawingFormat = new TelvarenDrawingFormat(format, TelvarenFonts.SansSerif5, TelvarenColors.White.Grayscale, TelvarenColors.Graphite.Grayscale);
                this.AddView(_textView);
            }
        }
        #endregion

        #region Properties
        public TelvarenImageView ImageView
        {
            get { return _imageView; }
        }
        public TelvarenTextView TextView
        {
            get { return _textView; }
        }
        #endregion

        #region Base Class Overrides
        protected override void UpdateSubViewBounds(ITelvarenView view)
        {
            TelvarenRectangleF clientBounds = this.ClientBounds;
            // A zero-size view returns before BeginUpdate, so no update is opened that would need
            // closing.
            if (clientBounds.IsZeroSize)
            {
                return;
            }

            try
            {
                this.BeginUpdate();
                // The 4-pixel margin and the text strip exist only when there is a text view. With
                // text alone, the strip fills the height less both margins. With an image, the
                // strip is a fifth of the height clamped to 32..50: height 300 gives 60, capped to
                // 50; height 100 gives 20, raised to 32.
                int margin = _textView == null ? 0 : 4;
                int textHeight = _textView == null ? 0 : (_imageView == null ? ((int)ClientBounds.SizeY - margin - margin) : Math.Max(32, Math.Min(50, (int)(ClientBounds.SizeY / 5.0f))));
                // The text sits at the bottom, inset by the margin on the left, right and bottom.
                // The image takes the full width and everything above the strip and its margin, so
                // with no text it fills the view.
                if (view == _textView)
                {
                    view.ClientBounds = new TelvarenRectangleF(ClientBounds.X + margin, ClientBounds.LastY - textHeight - margin,
                                                          ClientBounds.SizeX - margin - margin, textHeight);
                }
                else if (view == _imageView)
                {
                    view.ClientBounds = new TelvarenRectangleF(ClientBounds.X, ClientBounds.Y,
                                                          ClientBounds.SizeX, ClientBounds.SizeY - textHeight - margin);
                }
            }
            finally
            {
                // EndUpdate runs in finally so each BeginUpdate is paired even if setting bounds
                // throws.
                this.EndUpdate();
            }
        }
        protected override void Refresh(ITelvarenToolResult result)
        {
            // A result of any other type leaves both children unchanged, but base.Refresh still
            // runs for it.
            TelvarenDataManResult toolResult = result as TelvarenDataManResult;
            if (toolResult != null)
            {
                if (_textView != null)
                {
                    _textView.Text = (result == null ? string.Empty : toolResult.ReadString);
                }
                if (_imageView != null)
                {
                    _imageView.Image = (result == null ? null : toolResult.Image);
                }
            }
            base.Refresh(result);
        }
        #endregion
    }
}
