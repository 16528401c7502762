using System;
using System.Windows;

namespace Cognex.Designer.HMI.Internal.Runtime
{
  /// <summary>
  /// Used to map assembly coordinates (0,0 top-left origin) into WPF screen
  /// space coordinates.
  /// </summary>
  public class UICoordinateMapper
  {
    #region Public Events

    /// <summary>
    /// Event called when the aggregate height and width of the HMI controls
    /// has changed.
    /// </summary>
    public event EventHandler RenderedSpaceChanged;

    /// <summary>
    /// Event called when the scale of the mapper changes.
    /// </summary>
    public event EventHandler ScaleChanged;

    #endregion

    #region Public Properties

    /// <summary>
    /// Rectangle that represents the default screen coordinates of the HMI content.
    /// </summary>
    public Rect DefaultHmiBounds
    {
      get { return mDefaultHmiBounds; }
      set { mDefaultHmiBounds = value; }
    }

    /// <summary>
    /// Gets the origin of the HMI area in screen coordinates.
    /// </summary>
    public Point ScreenOrigin
    {
      // The width and height fields hold the origin's X and Y. This returns the offset last passed
      // to UpdateScreenOriginAndScale, or (0,0) before any call.
      get { return new Point(width, height); }
    }

    /// <summary>
    /// Gets the scale applied to shape lengths/locations/etc in the X dimension.
    /// </summary>
    public double ScreenScaleX
    {
      get { return mScreenScaleX; }
      private set { mScreenScaleX = value; }
    }

    /// <summary>
    /// Gets the scale applied to shape lengths/locations/etc in the Y dimension.
    /// </summary>
    public double ScreenScaleY
    {
      get { return mScreenScaleY; }
      private set { mScreenScaleY = value; }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Converts from the HMI space to WPF Screen coordinates
    /// </summary>
    /// <param name="currentBounds">HMI rectangle</param>
    /// <returns>Rectangle in screen coordinates</returns>
    public Rect MapHmiToScreenBounds(Rect currentBounds)
    {
      // The position is scaled and then offset by the origin, while sizes are only scaled.
      // Example: Left 10, ScreenScaleX 2 and origin X 100 give X 120, and Width 30 gives 60.
      Rect result = new Rect(currentBounds.Left * ScreenScaleX + width,
                             currentBounds.Top * ScreenScaleY + height,
                             currentBounds.Width * ScreenScaleX,
                             currentBounds.Height * ScreenScaleY);
      return result;
    }

    /// <summary>
    /// Updates the mapper to accommodate the current scale for the given environment. Fires events when onscreen size and bounds has changed.
    /// </summary>
    /// <param name="origin">Origin of the HMI area in screen coordinates</param>
    /// <param name="scaleX">Applied scale to shape sizes in the X dimension</param>
    /// <param name="scaleY">Applied scale to shape sizes in the Y dimension</param>
    /// <param name="forceUpdate">If the values have not changed, update anyway</param>
    public void UpdateScreenOriginAndScale(Point origin, double scaleX, double scaleY, bool forceUpdate = false)
    {
      bool hasSizeChanged = false;
      bool posChanged = false;
      // Differences of 1e-7 or less count as no change. Repeated calls with the same layout keep
      // the stored values and raise no events.
      if (Math.Abs(width - origin.X) > .0000001 || Math.Abs(height - origin.Y) > .0000001)
      {
        width = origin.X;
        height = origin.Y;
        hasSizeChanged = true;
      }

      // A scale change also marks the rendered space as changed, because every mapped size depends
      // on the scale.
      if (Math.Abs(ScreenScaleX - scaleX) > .0000001 || Math.Abs(ScreenScaleY - scaleY) > .0000001)
      {
        ScreenScaleX = scaleX;
        ScreenScaleY = scaleY;
        hasSizeChanged = true;
        posChanged = true;
      }

      // ScaleChanged is raised before RenderedSpaceChanged. An origin move alone raises only
      // RenderedSpaceChanged.
      if (forceUpdate || posChanged)
      {
        if (this.ScaleChanged != null)
          this.ScaleChanged(this, EventArgs.Empty);
      }

      if (forceUpdate || hasSizeChanged)
      {
        if (this.RenderedSpaceChanged != null)
          this.RenderedSpaceChanged(this, new EventArgs());
      }
    }

    #endregion

    #region Private Fields 

    private double width;
    private double height;
    private Rect mDefaultHmiBounds;
    private double mScreenScaleX = 1.0;
    private double mScreenScaleY = 1.0;

    #endregion
  }
}
