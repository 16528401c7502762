#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Services;
#endregion

namespace Cognex.Telvaren.View.Implementation
{
  /// <summary>
  /// Shows a camera image inside a zoom/pan frame, and keeps the camera's requested image
  /// configuration matched to the part of the image that is visible in the client area.
  /// </summary>
  public class TelvarenImageView : TelvarenZoomPanView
  {
    #region property getters/setters

    #region ShowImage
    bool _showImage = true;
    public bool ShowImage
    {
      get { return _showImage; }
      set { _showImage = value; }
    }
    #endregion

    #region ShowGraphicsProperty
    public readonly TelvarenEditableValue<bool> ShowGraphicsProperty = new TelvarenEditableValue<bool>(
        "ShowGraphics",
        false,
        val => TelvarenConvert.ToBoolean(val, CultureInfo.InvariantCulture),
        null);
    #endregion

    #region Image
    /// <summary>
    /// The image in this TelvarenImageView.
    /// </summary>
    public virtual ITelvarenImage Image
    {
      get { return _image.Get(); }
      set { Content = value; }
    }
    #endregion
    #endregion

    #region constructors

    public TelvarenImageView(ITelvarenNamedItem name, bool bShowImage) 
      : this(name, bShowImage, 0)
    { }
    public TelvarenImageView(ITelvarenNamedItem name, bool bShowImage, int subSystem)
      : base(name, subSystem)
    {
      ChildViewsFill = false;
      _showImage = bShowImage;
      BackBrush = TelvarenBrushes.DarkSteelGray;
      ShowGraphicsProperty.ValueChanged += OnInvalidated;
    }
    public TelvarenImageView(ITelvarenNamedItem name) : this(name, true) { }
    public TelvarenImageView(ITelvarenNamedItem name, int subSystem) : this(name, true, subSystem) { }
    #endregion

    #region nested variables
    #region _image
    /// <summary>
    /// The source image and the cached rescaled copy are held through handles, and every
    /// replacement goes through Set so the previous reference is released.
    /// </summary>
    private TelvarenReferenceHandle<ITelvarenImage> _image = new TelvarenReferenceHandle<ITelvarenImage>();
    private TelvarenReferenceHandle<ITelvarenImage> _rescaledImage = new TelvarenReferenceHandle<ITelvarenImage>();
    /// <summary>
    /// Off by default, so each draw uses the image as it is and no rescaled copy is kept.
    /// </summary>
    private bool _cacheRescaledImage = false;
    #endregion
    #endregion

    #region GetProperties
    /// <summary>
    /// A Bitmap is wrapped as an ITelvarenImage so the rest of the view only handles one image type,
    /// and any cached rescaled image belongs to the old content and is dropped.
    /// </summary>
    protected override void OnContentChanged()
    {
      object content = Content;
      if (content is Bitmap)
        content = new TelvarenImage((Bitmap)content);
      ITelvarenImage image = content as ITelvarenImage;
      _image.Set(image);
      _rescaledImage.Set(null);
      // With no content the frame collapses to an empty rectangle rather than keeping the previous
      // image's extent.
      SetFrameBounds(image != null ? image.Bounds : TelvarenRectangleF.Empty);
    }

    protected override bool ValidateContent(object value)
    {
      // Must accept the same types OnContentChanged converts, which are null, ITelvarenImage and
      // Bitmap.
      return value == null || value is ITelvarenImage || value is Bitmap;
    }

    private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[] { 
      new TelvarenPropertyDescriptor<TelvarenImageView, object>("Source", obj => obj.ContentProperty, null)
    };
    private static TelvarenPropertyDescriptorCollection __properties = null;
    /// <summary>
    /// Built on first call and then shared by every instance, so the base descriptors seen by the
    /// first caller are the ones that stay in the collection.
    /// </summary>
    public override PropertyDescriptorCollection GetProperties()
    {
      if (__properties == null)
      {
        __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
      }
      return __properties;
    }
    #endregion

    #region GetContentBounds
    protected override TelvarenRectangleF GetContentBounds()
    {
      return _image.Get() != null ? _image.Get().Bounds : TelvarenRectangleF.Empty;
    }
    #endregion

    #region CacheRescaledImage
    public bool CacheRescaledImage
    {
      get { return _cacheRescaledImage; }
      set
      {
        if (_cacheRescaledImage != value)
        {
          _cacheRescaledImage = value;
          // A cached copy made under the old setting is discarded whichever way the setting flips.
          _rescaledImage.Set(null);
        }
      }
    }
    #endregion

    #region UpdateSubViewBounds
    protected override void UpdateSubViewBounds(ITelvarenView view)
    {
      ((TelvarenView)view).PositionView(FrameBounds.MapLinear(FrameToClientTransform));
    }
    #endregion

    #region UpdateFrameBoundsFromClientBounds
    /// <summary>
    /// Left empty on purpose so that resizing the client area does not move the frame bounds, which
    /// follow the image instead.
    /// </summary>
    protected override void UpdateFrameBoundsFromClientBounds()
    {
    }
    #endregion

    #region ImageConfigureService
    ITelvarenImageConfigureService _imageConfigService;
    /// <summary>
    /// Using this interface the view asks for an image configuration that fits its visible area and
    /// observes changes of the native image configuration.
    /// </summary>
    public ITelvarenImageConfigureService ImageConfigureService
    {
      get { return _imageConfigService; }
      set
      {
        if (_imageConfigService != value)
        {
          // The handler is detached from the old service first so a replaced service can no longer
          // push configuration changes into this view.
          if (_imageConfigService != null)
          {
            _imageConfigService.NativeImageConfigurationChanged -= ImageConfigService_NativeImageConfigurationChanged;
          }
          // A multi-service is narrowed to the entry for this view's subsystem, and only that
          // entry is stored and subscribed to.
          _imageConfigService = value is ITelvarenMultiImageConfigureService
            ? ((ITelvarenMultiImageConfigureService)value)[SubSystem]
            : value;
          if (_imageConfigService != null)
          {
            _imageConfigService.NativeImageConfigurationChanged += ImageConfigService_NativeImageConfigurationChanged;
            RefreshNativeImageConfiguration();
            // Refresh has to run before the update, because the update reads
            // _nativeImageConfiguration and the intrinsic orientation set by the refresh.
            UpdateImageConfigureService();
          }
          else
            RefreshNativeImageConfiguration();
        }
      }
    }
    #endregion

    #region ImageConfigService_ImageConfigurationChanged
    private void ImageConfigService_NativeImageConfigurationChanged(object sender, EventArgs e)
    {
      RefreshNativeImageConfiguration();
      UpdateImageConfigureService();
    }

    private TelvarenImageConfiguration _nativeImageConfiguration;
    #endregion

    #region GetContentScale
    internal float GetContentScale()
    {
      if (Image == null || Image.Bounds.SizeX == 0)
        return 1f;
      TelvarenRectangleF rect = Image.Bounds.MapLinear(FrameToClientTransform);
      // The ratio of client width to image width, multiplied by the native width divided by 640
      // when that is above 1. The division is integer division, so a native width of 1280 gives a
      // factor of 2 and a width of 1000 gives 1.
      return (rect.SizeX / System.Math.Max(1, Image.Bounds.SizeX)) * System.Math.Max(_nativeImageConfiguration.Size.X / 640, 1);
    }
    #endregion

    #region nested fields
    /// <summary>
    /// Moves rectangle edges onto pixel centres so that rounding lines up the end pixels of the
    /// camera image with the end pixels of the client area.
    /// </summary>
    static readonly TelvarenVector2F __halfPixel = new TelvarenVector2F(0.5f, 0.5f);
    #endregion

    #region IDisposable

    TelvarenGraphicsView _graphicsView;

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Going through the property setter unsubscribes from the service before the view goes
        // away.
        ImageConfigureService = null;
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

    #endregion IDisposable

    #region OnFrameToClientTransformChanged
    protected override void OnFrameToClientTransformChanged()
    {
      base.OnFrameToClientTransformChanged();
      // Any zoom or pan changes which part of the image is visible, so a new camera configuration
      // is requested.
      UpdateImageConfigureService();
    }
    #endregion

    #region RefreshNativeImageConfiguration
    private void RefreshNativeImageConfiguration()
    {
      if (_imageConfigService != null)
      {
        _nativeImageConfiguration = _imageConfigService.NativeImageConfiguration;
        // The intrinsic reorientation is only taken from a service that recommends an orientation.
        // Any other service, or no service, resets it to Empty.
        if (_imageConfigService is ITelvarenRecommendedImageConfigureService)
          IntrinsicFlipRotateOp = TelvarenOrthogonalOperation.ReorientationOperation(
            _nativeImageConfiguration.Orientation,
            ((ITelvarenRecommendedImageConfigureService)_imageConfigService).RecommendedImageConfiguration.Orientation);
        else
          IntrinsicFlipRotateOp = TelvarenOrthogonalOperation.Empty;
      }
      else
      {
        _nativeImageConfiguration = default(TelvarenImageConfiguration);
        IntrinsicFlipRotateOp = TelvarenOrthogonalOperation.Empty;
      }
    }
    #endregion

    #region UpdateImageConfigureService
    /// <summary>
    /// Asks the camera for an image covering only the visible part of the valid bounds, at about
    /// the pixel size it will have on screen.
    /// </summary>
    private void UpdateImageConfigureService()
    {
      if (_imageConfigService != null)
      {
        TelvarenRectangleF imageBounds = _nativeImageConfiguration.ValidBounds;

        // map our client bounds back to the camera's image.
        TelvarenRectangleF mappedBounds = imageBounds.MapLinear(FrameToClientTransform);

        // we want the endpoints of the pixels within the camera image to map to the endpoint pixels within
        // the client area. offset and clip it back into our client bounds.
        mappedBounds.Location = mappedBounds.Location + __halfPixel;
        mappedBounds = (TelvarenRectangleF)TelvarenRectangleF.Intersect(mappedBounds, ClientBounds).Round();
        mappedBounds.Location = mappedBounds.Location - __halfPixel;

        // Clipped client pixels are mapped back into camera image coordinates.
        imageBounds = mappedBounds.MapLinear(FrameToClientTransform.GetInverse() as ITelvarenTransform2DLinear);
        // because clipping may be done, it might be off by a couple pixels, so force the bounds
        // to fit into the image bounds.
        imageBounds = TelvarenRectangleF.Intersect(imageBounds, _nativeImageConfiguration.ValidBounds);

        // position the image so that we are aligned with the image when we are zoomed in.
        var offset = (TelvarenVector2F)_nativeImageConfiguration.ValidBounds.Location.Ceiling() - _nativeImageConfiguration.ValidBounds.Location;
        imageBounds.Location = imageBounds.Location + offset;

        // get the size that it would be if we pixel align, and intersect, so we don't
        // grow our dimensions.
        imageBounds = (TelvarenRectangleF)imageBounds.Ceiling();
        imageBounds.Location = imageBounds.Location - offset;

        imageBounds.Size = (TelvarenVector2F)imageBounds.Size.Round();

        // Rounding may make the rectangle larger than the valid area, so it is clipped again.
        imageBounds = TelvarenRectangleF.Intersect(imageBounds, _nativeImageConfiguration.ValidBounds);

        // take the camera's current minimum bounds
        // transfer the image dimensions into the correct position for the
        // pipeline. pipeline transposes sideways, camera doesn't.
        TelvarenVector2 minSize = mappedBounds.Size.Round();
        if (IsSideways)
          minSize = new TelvarenVector2(minSize.Y, minSize.X);

        // the minimum dimensions may not always be realizable, so make sure they are
        // smaller than the intersection. if it is then just use the intersection dimensions
        // and hope it either still fills in or recentering helps.
        if ((imageBounds.SizeX < minSize.X) || (imageBounds.SizeY < minSize.Y))
          minSize = imageBounds.Size.Round();

        // A request is only sent when both dimensions are positive, so a view with nothing visible
        // leaves the camera alone.
        if (minSize.X > 0 && minSize.Y > 0)
        {
          // modify the camera's current configuration to reflect our new needs
          TelvarenImageConfiguration imageConfiguration = _nativeImageConfiguration;
          imageConfiguration.Size = minSize;
          imageConfiguration.PixelFormat = TelvarenApplication.ImageConfiguration.ImageRenderFormat;
          imageConfiguration.Orientation = Reorient(imageConfiguration.Orientation);
          if (imageBounds != TelvarenRectangleF.Empty)
            imageConfiguration.ValidBounds = imageBounds;

          // any changes?
          if (_imageConfigService.ImageConfiguration != imageConfiguration)
          {
            try 
            {
              // The quality the camera currently has is kept. If the service fails to report it,
              // the quality from the native configuration is used.
              imageConfiguration.ImageQuality = _imageConfigService.ImageConfiguration.ImageQuality;
            }
            catch
            {
            }

            try
            {
              // if so, set the ImageConfiguration via the service.
              _imageConfigService.ImageConfiguration = imageConfiguration;
            }
            catch (Exception e)
            {
              // A refused configuration is only traced. The camera then stays on its previous
              // configuration.
              TelvarenTrace.TraceError("ImageConfiguration: " + e.Message);
            }
          }
        }
      }
    }

    #endregion

    #region ValidBounds
    /// <summary>
    /// The valid data area of the content (image)
    /// </summary>
    protected override TelvarenRectangleF ValidBounds
    {
      get
      {
        // While a service is attached, its native valid bounds win over the bounds of the image on
        // display.
        if (_imageConfigService != null)
        {
          return _nativeImageConfiguration.ValidBounds;
        }
        else if (Image != null)
        {
          return Image.Bounds;
        }

        return TelvarenRectangleF.Empty;
      }
    }
    #endregion

    #region InternalDraw
    protected override void InternalDraw(ITelvarenSurface surface)
    {
      bool bTraceVerbose = TelvarenTrace.Switch.TraceVerbose;
      if (bTraceVerbose)
        TelvarenTrace.TraceWithTimestamp(">TelvarenImageView.InternalDraw");
      ITelvarenImage image = _image.Get();
      if (image != null && image.Buffer != null && _showImage)
      {
        using (TelvarenTraceCore.GUI.View.TraceBlock("ImageView"))
        {
          // The image is reoriented to the native orientation with both the intrinsic and the user
          // flip/rotate applied. A reoriented image replaces the stored one so the same work is
          // not repeated on the next draw.
          ITelvarenImage reorientedImage = ReorientImage(image);
          bool reoriented = reorientedImage != image;
          if (reoriented)
          {
            _image.Set(reorientedImage);
            image = _image.Get();
          }
          TelvarenRectangleF imageBounds = image.Bounds;

          // just like in UpdateImageConfigureService
          TelvarenRectangleF clientBounds = imageBounds.MapLinear(FrameToClientTransform);
          clientBounds.Location = clientBounds.Location + __halfPixel;
          // Only the client area that the image does not cover is filled, so the image area is not
          // painted twice. Strips under 1 pixel are skipped.
          TelvarenRectangleF[] excludedRectangles = TelvarenRectangleF.Subtract(ClientBounds, clientBounds);
          if (excludedRectangles != null)
            foreach (TelvarenRectangleF surroundRect in excludedRectangles)
              if (surroundRect.SizeX >= 1 && surroundRect.SizeY >= 1)
                FillBackground(surface, surroundRect);

          if (_cacheRescaledImage)
          {
            TelvarenVector2 pixelRescaledSize = clientBounds.Size.Round();
            // A rescaled copy is only needed when the buffer is not already the on-screen pixel
            // size, or when the image has just been reoriented.
            if (reoriented || image.BufferBounds.Size != pixelRescaledSize)
            {
              ITelvarenImage rescaledImage = _rescaledImage.Get();
              if (rescaledImage == null || (TelvarenVector2F)rescaledImage.BufferBounds.Size != clientBounds.Size)
              {
                _rescaledImage.Set(null);
                rescaledImage = TelvarenImage.GetDeviceImage(image, true, TelvarenPixelFormat.None, 
                  pixelRescaledSize);
                _rescaledImage.Set(rescaledImage);
              }
              // Only this frame uses the rescaled copy; the stored image keeps the source so the
              // next frame starts from it.
              image = rescaledImage;
            }
            else
            {
              _rescaledImage.Set(null);
            }
          }

          using (TelvarenTraceCore.GUI.View.TraceBlock("ImageViewDrawImage"))
          {
            if (_showImage)
              surface.DrawImage(image, clientBounds, imageBounds);
          }
        }
      }
      else
      {
        FillBackground(surface, ClientBounds);
      }

      bool bShowGraphics = ShowGraphicsProperty.Value;
      if (bShowGraphics)
      {
        // Create a helper TelvarenView that can draw all of our graphics
        // to this view.

        if (_graphicsView == null)
        {
          _graphicsView = new TelvarenGraphicsView(null);
          _graphicsView.BaseView = this;
        }

        // The helper draws overlays over the whole client area, taking the current image as its
        // content.
        _graphicsView.ClientBounds = ClientBounds;
        _graphicsView.Content = image;
        _graphicsView.Draw(surface);
      }
      else if (_graphicsView != null)
      {
        // When graphics are turned off the helper is disposed rather than kept for later.
        _graphicsView.Dispose();
        _graphicsView = null;
      }

      base.InternalDraw(surface);
      if (bTraceVerbose)
        TelvarenTrace.TraceWithTimestamp("<TelvarenImageView.InternalDraw");
    }

    private ITelvarenImage ReorientImage(ITelvarenImage originalImage)
    {
      if (originalImage == null)
        return originalImage;

      TelvarenCoordinateOrientation reoriented = Reorient(_nativeImageConfiguration.Orientation);
      if (originalImage.Orientation == reoriented)
        return originalImage;

      // Components such as overlay graphics are copied onto the reoriented image so they are still
      // there after the replacement.
      ITelvarenImage image = TelvarenOrthogonalOperation.ReorientationOperation(originalImage.Orientation, reoriented).ReorientImage(originalImage);
      foreach (ITelvarenComponent component in originalImage.Components)
        image.Components.Add(component);
      return image;
    }

    private TelvarenCoordinateOrientation Reorient(TelvarenCoordinateOrientation cco)
    {
      // The intrinsic reorientation is applied first and the user's flip/rotate second.
      return FlipRotateOp.Reorient(IntrinsicFlipRotateOp.Reorient(cco));
    }
    #endregion
  }
}
