/*
 * Scales and offsets rectangles from HMI space into screen space using a stored origin and
 * per-axis scale, which start at (0,0) and 1 so mapping is the identity until updated.
 * UpdateScreenOriginAndScale is the only writer of that state and raises ScaleChanged and
 * RenderedSpaceChanged when it changes. Both events use lock-free compare-and-swap subscription.
 */
using System;
using System.Threading;
using System.Windows;

#nullable disable
namespace Cognex.Designer.HMI.Internal.Runtime;

/// <summary>
/// Class that maps UI object bounds from HMI space to actual rendered screen space,
/// if the two are different.
/// </summary>
public class UICoordinateMapper
{
  private double _screenOriginX;
  private double _screenOriginY;
  private EventHandler _invalidRenderSpaceChanged;
  private EventHandler _renderScaleChanged;

  public event EventHandler RenderedSpaceChanged
  {
    // Combines the handler into a snapshot and swaps it in only if the field still holds that
    // snapshot; otherwise it retries with the newer value, so concurrent subscriptions are not
    // lost.
    add
    {
      EventHandler eventHandler = this._invalidRenderSpaceChanged;
      EventHandler comparand;
      do
      {
        comparand = eventHandler;
        eventHandler = Interlocked.CompareExchange<EventHandler>(ref this._invalidRenderSpaceChanged, (EventHandler) Delegate.Combine((Delegate) comparand, (Delegate) value), comparand);
      }
      while (eventHandler != comparand);
    }
    remove
    {
      EventHandler eventHandler = this._invalidRenderSpaceChanged;
      EventHandler comparand;
      do
      {
        comparand = eventHandler;
        eventHandler = Interlocked.CompareExchange<EventHandler>(ref this._invalidRenderSpaceChanged, (EventHandler) Delegate.Remove((Delegate) comparand, (Delegate) value), comparand);
      }
      while (eventHandler != comparand);
    }
  }

  /// <summary>
  /// Same compare-and-swap pattern as RenderedSpaceChanged, backed by _renderScaleChanged.
  /// </summary>
  public event EventHandler ScaleChanged
  {
    add
    {
      EventHandler eventHandler = this._renderScaleChanged;
      EventHandler comparand;
      do
      {
        comparand = eventHandler;
        eventHandler = Interlocked.CompareExchange<EventHandler>(ref this._renderScaleChanged, (EventHandler) Delegate.Combine((Delegate) comparand, (Delegate) value), comparand);
      }
      while (eventHandler != comparand);
    }
    remove
    {
      EventHandler eventHandler = this._renderScaleChanged;
      EventHandler comparand;
      do
      {
        comparand = eventHandler;
        eventHandler = Interlocked.CompareExchange<EventHandler>(ref this._renderScaleChanged, (EventHandler) Delegate.Remove((Delegate) comparand, (Delegate) value), comparand);
      }
      while (eventHandler != comparand);
    }
  }

  public Rect DefaultHmiBounds { get; set; }

  public Point ScreenOrigin
  {
    get
    {
      return new Point(this._screenOriginX, this._screenOriginY);
    }
  }

  public double ScreenScaleX { get; private set; } = 1.0;

  public double ScreenScaleY { get; private set; } = 1.0;

  /// <summary>Maps HMI space bounds to screen space bounds.</summary>
  public Rect MapHmiToScreenBounds(Rect currentBounds)
  {
    // Position is scaled then offset; size is only scaled. Example: bounds (10,20,100,50), scale
    // (2,1.5), origin (5,5) gives (25,35,200,75).
    return new Rect(currentBounds.Left * this.ScreenScaleX + this._screenOriginX, currentBounds.Top * this.ScreenScaleY + this._screenOriginY, currentBounds.Width * this.ScreenScaleX, currentBounds.Height * this.ScreenScaleY);
  }

  /// <summary>Updates the screen origin and scale and raises the change events.</summary>
  public void UpdateScreenOriginAndScale(Point origin, double scaleX, double scaleY, bool forceUpdate = false)
  {
    // flag1 marks any origin or scale change, and flag2 marks a scale change only.
    bool flag1 = false;
    bool flag2 = false;
    // Differences of 1E-07 or less are ignored; if either axis differs, both coordinates are
    // replaced.
    if (Math.Abs(this._screenOriginX - origin.X) > 1E-07 || Math.Abs(this._screenOriginY - origin.Y) > 1E-07)
    {
      this._screenOriginX = origin.X;
      this._screenOriginY = origin.Y;
      flag1 = true;
    }
    if (Math.Abs(this.ScreenScaleX - scaleX) > 1E-07 || Math.Abs(this.ScreenScaleY - scaleY) > 1E-07)
    {
      this.ScreenScaleX = scaleX;
      this.ScreenScaleY = scaleY;
      // A scale change also counts as a render-space change, so both events fire.
      flag1 = true;
      flag2 = true;
    }
    // ScaleChanged is raised before RenderedSpaceChanged; forceUpdate raises both even when
    // nothing changed.
    if (flag2 || forceUpdate)
    {
      // Copying to a local before the null check keeps a concurrent removal from nulling the
      // delegate between check and call.
      EventHandler renderScaleChanged = this._renderScaleChanged;
      if (renderScaleChanged != null)
        renderScaleChanged((object) this, EventArgs.Empty);
    }
    if (!flag1 && !forceUpdate)
      return;
    EventHandler renderSpaceChanged = this._invalidRenderSpaceChanged;
    if (renderSpaceChanged == null)
      return;
    renderSpaceChanged((object) this, new EventArgs());
  }
}
