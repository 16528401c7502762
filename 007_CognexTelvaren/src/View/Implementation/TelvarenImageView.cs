using System;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Bitmap=System.Drawing.Bitmap;
using SystemMath=System.Math;
using TelvarenAggregateView = Cognex.Telvaren.View.Implementation.TelvarenAggregateView;
using TelvarenZoomPanView = Cognex.Telvaren.View.Implementation.TelvarenZoomPanView;
using Cognex.Telvaren;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.View.Implementation
{
    /// <para>The TelvarenImageViewClass is a view class that implements the presentation of an image within a view.</para>
    /// <para>It derives from the TelvarenZoomPanView class and allows the handling and control of image scaling and placement. It adds to this: </para>
    /// <list type="bullet">
    /// <item>
    /// <description>the presentation of the image, with or without annotations</description>
    /// </item>
    /// <item>
    /// <description>the management of scrolling</description>
    /// </item>
    /// <item>
    /// <description>the dynamic setting of the image background color</description>
    /// </item>
    /// </list>
    /// <para>Annotations can be used to display other views (such as graphics and foreground results) on top of the image.  These views are also scaled to the size of the image.</para>
    public class TelvarenImageView : TelvarenZoomPanView
    {
        #region Constructors

        /// <param name="name">The name of the view element</param>
        /// <param name="bShowImage">true to show the image</param>
        /// <summary>
        /// Constructor 
        /// </summary>
        public TelvarenImageView(ITelvarenNamedItem name, bool bShowImage)
            : base(name)
        {
            // Subviews are positioned over the frame's client-space bounds instead of filling the
            // client area, so overlays track the scaled and panned image.
            ChildViewsFill = false;

            _showImage = bShowImage;
            this.BackBrush = TelvarenBrushes.DarkSteelGray;
            // Toggling ShowGraphics only invalidates; the graphics view is created or disposed on
            // the next draw.
            this.ShowGraphicsProperty.ValueChanged += new EventHandler(OnInvalidated);
        }

        /// <summary>
        /// Constructor that shows the image.
        /// </summary>
        public TelvarenImageView(ITelvarenNamedItem name)
            : this(name, true)
        { }

        #endregion

        #region Dispose Pattern

        /// <summary>
        /// Releases the unmanaged resources used and optionally releases the 
        /// managed resources.
        /// </summary>
        /// <param name="disposing">
        ///  true to release both managed and unmanaged resources; 
        ///  false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ImageConfigureService = null;
                // The handles are cleared here and not in the finalizer path, because releasing
                // them touches managed objects.
                _image.Set(null);
                _rescaledImage.Set(null);
                if (_graphicsView != null)
                {
                    _graphicsView.Dispose();
                    _graphicsView = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Content-related members

        /// <summary>
        /// Gets the current content bounds of the view.
        /// </summary>
        protected override TelvarenRectangleF GetContentBounds()
        {
            ITelvarenImage image = _image.Get();
            // An empty rectangle is returned when no image is set, so zoom-to-fit has nothing to
            // scale.
            return image != null ? _image.Get().Bounds : TelvarenRectangleF.Empty;
        }

        /// <summary>
        /// Handles changes to the view's content.
        /// </summary>
        protected override void OnContentChanged()
        {
            Object content = this.Content;
            // A Bitmap is wrapped in a new TelvarenImage, so later reads of Image never return the
            // Bitmap itself.
            if (content is Bitmap)
            {
                // .NET Bitmaps are supported as a simple way of transferring data from external sources into 
                // the TELVAREN environment.
                content = new TelvarenImage((Bitmap)content);
            }
            ITelvarenImage newImage = content as ITelvarenImage;
            _image.Set(newImage);
            // The cached rescaled copy belongs to the previous image and must be dropped before
            // the next draw can reuse it.
            _rescaledImage.Set(null);
            // Frame bounds follow the new image size; with no image they collapse to empty.
            SetFrameBounds(newImage != null ? newImage.Bounds : TelvarenRectangleF.Empty);
        }

        /// <summary>
        /// ITelvarenImage associated with the view
        /// </summary>
        public virtual ITelvarenImage Image
        {
            get { return _image.Get(); }
            set { this.Content = value; }
        }

        /// <summary>
        /// Validates an object before assigning it as the view's content.
        /// </summary>
        /// <param name="value">
        /// The object to validate.
        /// </param>
        protected override bool ValidateContent(object value)
        {
            // This must accept every type that OnContentChanged handles; any other type is
            // rejected before it reaches Content.
            return value == null || value is ITelvarenImage || value is Bitmap;
        }

        private TelvarenReferenceHandle<ITelvarenImage> _image = new TelvarenReferenceHandle<ITelvarenImage>();

        /// <summary>
        /// Gets/sets whether the image view draws the image or not. default is true.
        /// </summary>
        public Boolean ShowImage
        {
            get { return _showImage; }
            set { _showImage = value; }
        }
        
        private bool _showImage = true;

        /// <summary>
        /// Turn annotation on/off.
        /// </summary>
        public Boolean Annotate
        {
            get { return _annotate; }
            set { _annotate = value; }
        }

        private bool _annotate = true;

        /// <summary>
        /// <para>True to show foreground graphics and results, false otherwise</para>
        /// <para><seealso cref="ShowGraphicsProperty"/></para>
        /// </summary>
        public bool ShowGraphics
        {
            get
            {
                return ShowGraphicsProperty.Value;
            }
            set
            {
                ShowGraphicsProperty.Value = value;
            }
        }

        /// <summary>
        /// <para>TelvarenEditableValue storage location of ShowGraphics</para>
        /// <para><seealso cref="ShowGraphics"/></para>
        /// </summary>
        public readonly TelvarenEditableValue<bool> ShowGraphicsProperty =
               new TelvarenEditableValue<bool>("ShowGraphics", false, delegate(object val)
               {
                   return TelvarenConvert.ToBoolean(val, System.Globalization.CultureInfo.InvariantCulture);
               },
               null);
        #endregion
        #region Scaling and panning members

        /// <summary>
        /// Gets or sets a value indicating whether the image view should 
        /// cache the zoomed-to-fit version of the image.
        /// </summary>
        public bool CacheRescaledImage
        {
            get { return _cacheRescaledImage; }
            set
            {
                if (_cacheRescaledImage != value)
                {
                    _cacheRescaledImage = value;
                    // Switching caching either way discards the cached copy, so a stale one is
                    // never drawn after caching is turned back on.
                    _rescaledImage.Set(null);
                }
            }
        }

        private bool _cacheRescaledImage;

        /// <summary>
        /// Positions a given subview based on the view's current frame-to-client and client-to-target transforms.
        /// </summary>
        protected override void UpdateSubViewBounds(ITelvarenView view)
        {
            ((TelvarenView)view).PositionView(FrameBounds.MapLinear(FrameToClientTransform));
        }

        /// <summary>
        /// Sets the frame bounds based on the view's current frame-to-client transform and client bounds. 
        /// </summary>
        protected override void UpdateFrameBoundsFromClientBounds()
        { }

        /// <summary>
        /// Updates the image source configuration when the frame-to-client transform changes.
        /// </summary>
        protected override void OnFrameToClientTransformChanged()
        {
            base.OnFrameToClientTransformChanged();
            // Each zoom or pan changes the visible area, so the acquisition size and valid bounds
            // are requested again.
            UpdateImageConfigureService();
        }

        #endregion

        #region Image Configuration Support

        /// <summary>
        /// Gets/sets the ITelvarenImageConfigureService object used to control the
        /// configuration of the image source.
        /// </summary>
        public ITelvarenImageConfigureService ImageConfigureService
        {
            get
            {
                return _imageConfigService;
            }
            set
            {
                if (_imageConfigService != value)
                {
                    if (_imageConfigService != null)
                    {
                        // The old service is unhooked first so its later change events no longer
                        // reach this view.
                        _imageConfigService.NativeImageConfigurationChanged -= ImageConfigService_NativeImageConfigurationChanged;
                    }

                    _imageConfigService = value;

                    if (_imageConfigService != null)
                    {
                        _imageConfigService.NativeImageConfigurationChanged += ImageConfigService_NativeImageConfigurationChanged;

                        // The native configuration must be loaded before
                        // UpdateImageConfigureService, which reads it.
                        RefreshNativeImageConfiguration();
                        UpdateImageConfigureService();
                    }
                    else
                    {
                        // With no service the stored configuration falls back to a default value,
                        // so ValidBounds falls back to the image bounds, and the intrinsic
                        // reorientation is reset.
                        RefreshNativeImageConfiguration();
                    }
                }
            }
        }

        private ITelvarenImageConfigureService _imageConfigService;

        /// <summary>
        /// Event handler attached to the ITelvarenImageConfigureService object's
        /// NativeImageConfigurationChanged events.
        /// </summary>
        private void ImageConfigService_NativeImageConfigurationChanged(object sender, EventArgs e)
        {
            RefreshNativeImageConfiguration();
            UpdateImageConfigureService();
        }

        /// <summary>
        /// Gets the scale factor between device and content space, corresponding
        /// to the scale between the original sensor resolution and the actual
        /// pixel size of the sensor device.
        /// </summary>
        internal float GetContentScale()
        {
            // A null image or zero width gives a neutral scale of 1 and avoids dividing by zero.
            if (Image == null || Image.Bounds.SizeX == 0) return 1.0f;

            TelvarenRectangleF clientBounds = Image.Bounds.MapLinear(FrameToClientTransform);
            float scale
                  = clientBounds.SizeX /
                    SystemMath.Max(1.0f,
                                   Image.Bounds.SizeX);

            // This is integer division, so widths under 1280 add no factor. For example, 1600/640
            // = 2 and 1280/640 = 2, while 1000/640 = 1.
            scale *= SystemMath.Max(_nativeImageConfiguration.Size.X / 640, 1);
            
            return scale;
        }

        /// <summary>
        /// Field storing the currently-configured native image
        /// configuration.
        /// </summary>
        private TelvarenImageConfiguration _nativeImageConfiguration;

        /// <summary>
        /// Loads the configuration from the ITelvarenImageConfigureService.
        /// </summary>
        private void RefreshNativeImageConfiguration()
        {
            if (_imageConfigService != null)
            {
                // The intrinsic flip or rotate turns the native orientation into the recommended
                // one; without a recommendation no intrinsic reorientation is applied.
                _nativeImageConfiguration = _imageConfigService.NativeImageConfiguration;

                ITelvarenRecommendedImageConfigureService recommendedService = _imageConfigService as ITelvarenRecommendedImageConfigureService;
                if (recommendedService != null)
                {
                    IntrinsicFlipRotateOp =
                        TelvarenOrthogonalOperation.ReorientationOperation(
                            _nativeImageConfiguration.Orientation,
                            recommendedService.RecommendedImageConfiguration.Orientation);
                }
                else
                {
                    IntrinsicFlipRotateOp = TelvarenOrthogonalOperation.Empty;
                }
            }
            else
            {
                _nativeImageConfiguration = new TelvarenImageConfiguration();

                IntrinsicFlipRotateOp = TelvarenOrthogonalOperation.Empty;
            }
        }

        /// <summary>
        /// This static value is just an optimization to avoid unnecessary
        /// calculations and allocations when calling UpdateImageConfigureService().
        /// </summary>
        private static readonly TelvarenVector2F __halfPixel = new TelvarenVector2F(0.5f, 0.5f);

        /// <summary>
        /// Updates the ImageConfigService based on the current frame-to-client
        /// transformation and the NativeImageConfiguration reported by the
        /// service.
        /// </summary>
        private void UpdateImageConfigureService()
        {
            if (_imageConfigService != null)
            {
                TelvarenRectangleF nativeValidBounds = _nativeImageConfiguration.ValidBounds;

                // The native valid area is mapped to client pixels, shifted by half a pixel,
                // clipped to the visible client area and rounded, so edges snap to whole pixels.
                // Then the half-pixel shift is undone.
                TelvarenRectangleF requiredValidBounds = nativeValidBounds.MapLinear(FrameToClientTransform);
                requiredValidBounds.Location += __halfPixel;
                requiredValidBounds = (TelvarenRectangleF)TelvarenRectangleF.Intersect(requiredValidBounds, ClientBounds).Round();
                requiredValidBounds.Location -= __halfPixel;

                // The visible area is mapped back to sensor coordinates and kept inside the
                // sensor's own valid area.
                nativeValidBounds = requiredValidBounds.MapLinear(((ITelvarenTransform2D)FrameToClientTransform).GetInverse() as ITelvarenTransform2DLinear);

                nativeValidBounds = TelvarenRectangleF.Intersect(
                    nativeValidBounds,
                    _nativeImageConfiguration.ValidBounds);

                // error is the fractional offset up to the next whole sensor coordinate. Example:
                // a location of 2.3 gives an error of 0.7, Ceiling runs on the aligned value, and
                // the error is removed again, so bounds stay on the native pixel grid.
                TelvarenVector2F error = (TelvarenVector2F)_nativeImageConfiguration.ValidBounds.Location.Ceiling() - _nativeImageConfiguration.ValidBounds.Location;

                nativeValidBounds.Location += error;

                nativeValidBounds = (TelvarenRectangleF)nativeValidBounds.Ceiling();

                nativeValidBounds.Location -= error;

                nativeValidBounds.Size = (TelvarenVector2F)nativeValidBounds.Size.Round();

                nativeValidBounds = TelvarenRectangleF.Intersect(nativeValidBounds, _nativeImageConfiguration.ValidBounds);

                // The requested image size is the visible client size in whole pixels.
                TelvarenVector2 size = requiredValidBounds.Size.Round();

                // When the view is turned by 90 degrees, the client width matches the sensor
                // height, so the axes are swapped.
                if (IsSideways)
                {
                    size = new TelvarenVector2(size.Y, size.X);
                }

                // The request is never larger than the sensor area actually visible; at low zoom
                // the native size wins and the view scales it.
                if (nativeValidBounds.SizeX < size.X || nativeValidBounds.SizeY < size.Y)
                {
                    size = nativeValidBounds.Size.Round();
                }

                // A zero-sized area, such as one that is fully panned out, sends no request.
                if (size.X > 0 && size.Y > 0)
                {
                    // find out what pixel format we need to use to render the image
                    TelvarenImageConfiguration newConfig = _nativeImageConfiguration;
                    newConfig.Size = size;
                    newConfig.PixelFormat = TelvarenApplication.ImageConfiguration.ImageRenderFormat;

                    // make the orientation match
                    newConfig.Orientation = Reorient(newConfig.Orientation);

                    // make the valid bounds match
                    if (nativeValidBounds != TelvarenRectangleF.Empty)
                    {
                        newConfig.ValidBounds = nativeValidBounds;
                    }

                    // set it back on the service
                    if (_imageConfigService.ImageConfiguration != newConfig)
                    {
                        try
                        {
                            // Image quality is carried over from the current setting; if reading
                            // it throws, the new configuration keeps the native quality.
                            newConfig.ImageQuality = _imageConfigService.ImageConfiguration.ImageQuality;
                        }
                        catch
                        {
                        }
                        try
                        {
                            // A rejected configuration is traced rather than thrown, so drawing
                            // and panning carry on with the previous settings.
                            _imageConfigService.ImageConfiguration = newConfig;
                        }
                        catch (Exception exception)
                        {
                            TelvarenTrace.TraceError(
                                "ImageConfiguration: " + exception.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the fixed bounds of the display area.  This depends on the ImageConfigureService
        /// support of the connected display being present.
        /// </summary>
        protected override TelvarenRectangleF ValidBounds
        {
            get
            {
                if (_imageConfigService != null)
                {                    
                    // When a service is present, pan and zoom limits come from the sensor's valid
                    // area rather than from the image that is currently shown.
                    return _nativeImageConfiguration.ValidBounds;
                }
                else if (this.Image != null)
                {
                    return this.Image.Bounds;
                }
                else
                {
                    return TelvarenRectangleF.Empty;
                }
            }

        }

        #endregion

        #region Drawing Members

        /// <summary>
        /// Low level draw of the image buffer to a client-to-be defined.
        /// </summary>
        protected override void InternalDraw(ITelvarenSurface surface)
        {
            bool trace = TelvarenTrace.Switch.TraceVerbose;

            if (trace)
            {
                TelvarenTrace.TraceWithTimestamp(">TelvarenImageView.InternalDraw");
            }
            ITelvarenImage image = _image.Get();

            if(image!=null && image.Buffer!= null && _showImage)
            {
                using (TelvarenPerformanceCounters.ImageView.Timing())
                {
                    // will update _image.Value to a reoriented image, if necessary.
                    ITelvarenImage reorientedImage = ReorientImage(image);
                    // ReorientImage returns the same instance when no change is needed, so
                    // reference inequality means a new image was made.
                    bool isReoriented = reorientedImage != image;
                    if (isReoriented)
                    {
                        // The stored image is replaced so the reorientation runs once and not on
                        // every draw.
                        _image.Set(reorientedImage);
                        image = _image.Get();
                    }

                    TelvarenRectangleF imageBounds = image.Bounds;
                    TelvarenRectangleF clientBounds = imageBounds.MapLinear(FrameToClientTransform);
                    // Shifting by half a pixel lines image pixel centres up with client pixels;
                    // the same offset is used when the image configuration is set up.
                    clientBounds.Location += __halfPixel;

                    // fill background with our back brush
                    TelvarenRectangleF[] subtractedRectangles = TelvarenRectangleF.Subtract(ClientBounds, clientBounds);
                    if (subtractedRectangles != null)
                    {
                        foreach (TelvarenRectangleF subtractedRegion in subtractedRectangles)
                        {
                            // Slivers thinner than one pixel left over from fractional bounds are
                            // skipped.
                            if (subtractedRegion.SizeX >= 1 && subtractedRegion.SizeY >= 1)
                            {
                                this.FillBackground(surface, subtractedRegion);
                            }
                        }
                    }

                    if (_cacheRescaledImage)
                    {
                        TelvarenVector2 intSize = clientBounds.Size.Round();

                        // A rescaled copy is only built when the buffer size differs from the
                        // display size, or when a fresh reoriented image has been made.
                        if (isReoriented || image.BufferBounds.Size != intSize)
                        {
                            ITelvarenImage cachedImage = _rescaledImage.Get();

                            // The cache is rebuilt when the float client size no longer matches,
                            // which happens on every zoom change.
                            if (cachedImage == null || (TelvarenVector2F)cachedImage.BufferBounds.Size != clientBounds.Size)
                            {
                                _rescaledImage.Set(null);
                                cachedImage = TelvarenImage.GetDeviceImage(image, true, TelvarenPixelFormat.None, intSize);
                                _rescaledImage.Set(cachedImage);
                            }

                            // Only this draw uses the rescaled copy; _image keeps the source so
                            // later draws start from it.
                            image = cachedImage;
                        }
                        else
                        {
                            _rescaledImage.Set(null);
                        }
                    }

                    // draw image
                    using (TelvarenPerformanceCounters.ImageViewDrawImage.Timing())
                    {
                        if (_showImage)
                        {
                            surface.DrawImage(image, clientBounds, imageBounds);
                        }
                    }

                }
            }
            else
            {
                // With nothing to draw, the whole client area is filled with the background.
                FillBackground(surface, ClientBounds);
            }
            if (this.ShowGraphicsProperty.Value)
            {

                if (_graphicsView == null)
                {
                    _graphicsView = new TelvarenGraphicsView(null);
                    _graphicsView.BaseView = this;
                }
                _graphicsView.ClientBounds = this.ClientBounds;
                // Graphics use the image that was actually drawn, which may be the reoriented or
                // rescaled copy.
                _graphicsView.Content = image;

                _graphicsView.Draw(surface);
            }
            else if (_graphicsView != null)
            {
                // The graphics view is released as soon as graphics are turned off, not kept for
                // later.
                _graphicsView.Dispose();
                _graphicsView = null;
            }

            // The base draw comes after the image and graphics, so subviews are painted on top.
            base.InternalDraw(surface);

            if (trace)
            {
                TelvarenTrace.TraceWithTimestamp("<TelvarenImageView.InternalDraw");
            }

        }

        private TelvarenReferenceHandle<ITelvarenImage> _rescaledImage = new TelvarenReferenceHandle<ITelvarenImage>();

        private TelvarenGraphicsView _graphicsView;

        /// <summary>
        /// Applies any needed re-orientation transformations to the image and returns a
        /// new image of the calculated orientation.  Any additional components attached to 
        /// the original image will also be attached as components to the new image,
        /// allowing results to move with the transformed image.
        /// </summary>
        /// <param name="originalImage">Image to reorient</param>
        ITelvarenImage ReorientImage(ITelvarenImage originalImage)
        {
            if (originalImage == null) return null;

            TelvarenCoordinateOrientation targetOrientation = Reorient(_nativeImageConfiguration.Orientation);

            if (originalImage.Orientation == targetOrientation) return originalImage;

            TelvarenOrthogonalOperation op = TelvarenOrthogonalOperation.ReorientationOperation(originalImage.Orientation, targetOrientation);

            ITelvarenImage orientedImage = op.ReorientImage(originalImage);
            // Components are re-added to the new image so results keep moving with the transformed
            // image.
            foreach (ITelvarenComponent component in originalImage.Components)
            {
                orientedImage.Components.Add(component);
            }

            return orientedImage;
        }

        private TelvarenCoordinateOrientation Reorient(TelvarenCoordinateOrientation cco)
        {
            // The intrinsic sensor correction is applied first, then the user's flip or rotate;
            // changing this order changes the result.
            return FlipRotateOp.Reorient(IntrinsicFlipRotateOp.Reorient(cco));
        }
        #endregion


        #region Data Registration

        /// <summary>
        /// Provides support for data-binding.
        /// </summary>
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties()
        {
            // The static cache is built on first use and then shared by all instances.
            if (__properties == null)
            {
                // Initialize the static __properties member, and combine
                // it with any properties declared on base classes.
                __properties = new TelvarenPropertyDescriptorCollection(
                    base.GetProperties(),
                    __propertyDescriptors);
            }
            return __properties;
        }

        // These properties will be added to the static list of properties
        // declared on this class, should implement the
        // TelvarenPropertyDescriptor interface.  This array is
        // used within GetProperties as shown above.
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors =
         new TelvarenPropertyDescriptor[] {
                      new TelvarenPropertyDescriptor<TelvarenImageView, object>(
                          "Source",
                          delegate(TelvarenImageView obj)
                          {
                              // Exposes ContentProperty as the data-bindable "Source".
                              return obj.ContentProperty;
                          },
                          null)
            };

        private static TelvarenPropertyDescriptorCollection __properties;

        #endregion


    }
}
