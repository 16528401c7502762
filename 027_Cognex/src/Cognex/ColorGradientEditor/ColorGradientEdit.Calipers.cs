using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.ColorGradientEditor
{
  public partial class ColorGradientEdit
  {
    /// <summary>
    /// Builds the editor from its markup; every range the markers produce is then written to
    /// <see cref="ColorRange"/> on the control's dispatcher.
    /// </summary>
    public ColorGradientEdit()
    {
      InitializeComponent();
      rangeSubject.Subscribe(range => SetColorRangeAsync(range));
    }

    private partial class CaliperBase
    {
      /// <summary>
      /// A colour marker on the track canvas. It listens to the mouse buttons on its element
      /// (the handlers that Dispose detaches again) and tells <paramref name="removed"/> when it is
      /// dragged off the track.
      /// </summary>
      public CaliperBase(UIElement element, Canvas trackCanvas, EventHandler removed)
      {
        this.element = element;
        this.trackCanvas = trackCanvas;
        AddRemovedHandler(removed);
        AttachMouseLeftButtonDown(element, new MouseButtonEventHandler(OnMouseLeftButtonDown));
        element.MouseLeftButtonUp += OnMouseLeftButtonUp;
        AttachMouseRightButtonDown(element, new MouseButtonEventHandler(OnMouseRightButtonDown));
        AttachMouseRightButtonUp(element, new MouseButtonEventHandler(OnMouseRightButtonUp));
      }
    }

    private partial class MovableCaliper
    {
      /// <summary>A marker that can also be dragged along the track (its mouse-move handler).</summary>
      public MovableCaliper(UIElement element, Canvas trackCanvas, EventHandler removed)
        : base(element, trackCanvas, removed)
      {
        AttachMouseMove(element, new MouseEventHandler(OnMouseMove));
      }
    }
  }
}
