/*
 * Edits a vertical color gradient through markers ("calipers"), each owning a GradientStop.
 * Assigning an adapter rebuilds the calipers from its colors, sets Calib from its scale range, and
 * publishes GradientStops made of the calipers' own stop objects, so moving a marker reshapes the
 * gradient directly. Double-clicking adds a caliper colored by interpolation at that height.
 * Dragging recomputes the published range and writes the offset-sorted colors back to the adapter.
 * Right-dragging a marker far sideways removes it. FreezeColors decides whether adding, removing
 * and recoloring are allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.ColorGradientEditor.ColorPicker;
using Cognex.ColorGradientEditor.Events;
using Cognex.ColorGradientEditor.Interfaces;
using ColorGradientEditor.Structs;
using ColorGradientEditorAdapters;

namespace Cognex.ColorGradientEditor
{
  public partial class ColorGradientEdit : UserControl
  {
    /// <summary>
    /// Horizontal room kept beside the gradient for the markers; a marker polygon spans x from -6
    /// to 24, which is 30 units.
    /// </summary>
    private static double markerAreaWidth = 30;

    /// <summary>
    /// Height of a marker polygon (y from 0 to 12). It is subtracted from track heights so a marker
    /// at offset 1 still fits inside the track.
    /// </summary>
    private static double markerHeight = 12;

    /// <summary>
    /// All live calipers, in creation order rather than offset order; code that needs offset order
    /// sorts by GetStop().Offset.
    /// </summary>
    private readonly List<CaliperBase> calipers = new List<CaliperBase>();

    /// <summary>
    /// Changing this property rebuilds every caliper from the new adapter.
    /// </summary>
    public static readonly DependencyProperty ColorGradientSubjectDependencyProperty = DependencyProperty.Register("ColorGradientSubject", typeof(IColorGradientEditorAdapter), typeof(ColorGradientEdit), new PropertyMetadata(new PropertyChangedCallback(OnColorGradientSubjectChanged)));

    /// <summary>
    /// Defaults to Unfrozen, which permits adding, removing and recoloring calipers.
    /// </summary>
    public static readonly DependencyProperty FreezeColorsDependencyProperty = DependencyProperty.Register("FreezeColors", typeof(FreezeColorsEnumeration), typeof(ColorGradientEdit), new FrameworkPropertyMetadata(FreezeColorsEnumeration.Unfrozen));

    public static readonly DependencyProperty GradientStopCollectionProperty = DependencyProperty.Register("GradientStopCollection", typeof(GradientStopCollection), typeof(ColorGradientEdit), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnGradientStopsChanged)));

    public static readonly DependencyProperty ColorRangeProperty = DependencyProperty.Register(nameof(ColorRange), typeof(Range), typeof(ColorGradientEdit));

    /// <summary>
    /// Receives the Top/Bottom range that UpdateRange computes on every rebuild and move.
    /// </summary>
    private readonly Subject<Range> rangeSubject = new Subject<Range>();

    private readonly double minAspectRatio;

    public IColorGradientEditorAdapter ColorGradientSubject
    {
      get
      {
        return (IColorGradientEditorAdapter)GetValue(ColorGradientSubjectDependencyProperty);
      }
      set
      {
        SetValue(ColorGradientSubjectDependencyProperty, value);
      }
    }

    private static void OnColorGradientSubjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (e.NewValue != e.OldValue)
      {
        ((ColorGradientEdit)d).RebuildCalipers((IColorGradientEditorAdapter)e.NewValue);
      }
    }

    private void RebuildCalipers(IColorGradientEditorAdapter adapter)
    {
      if (adapter == null)
      {
        return;
      }

      // The list is copied because RemoveCaliper mutates calipers, and changing a List during
      // foreach would throw InvalidOperationException.
      CaliperBase[] oldCalipers = new CaliperBase[calipers.Count];
      calipers.CopyTo(oldCalipers);
      foreach (CaliperBase caliper in oldCalipers)
      {
        // RemoveCaliper detaches OnCaliperRemoved before RaiseRemoved runs, so clearing old
        // calipers does not edit the adapter's colors.
        RemoveCaliper(caliper);
        caliper.RaiseRemoved();
      }
      calipers.Clear();

      Range range = GradientColorProjector.GetScaleRange(adapter);
      calipers.AddRange(GradientColorProjector.ProjectColorOffsets<CaliperBase>(adapter, new Func<Color, double, CaliperBase>(CreateCaliperForOffset)));
      // Calib must be set before UpdateRange, which reads Value1 and Value2 to scale offsets into
      // a range.
      Calib.Value1 = range.Top;
      Calib.Value2 = range.Bottom;
      UpdateRange();

      // The new collection holds the calipers' own GradientStop objects, so later offset or color
      // changes through a caliper show up in the gradient.
      GradientStopCollection gradientStops = new GradientStopCollection();
      foreach (CaliperBase caliper in calipers)
      {
        gradientStops.Add(caliper.GetStop());
      }
      GradientStops = gradientStops;
    }

    public FreezeColorsEnumeration FreezeColors
    {
      get
      {
        return (FreezeColorsEnumeration)GetValue(FreezeColorsDependencyProperty);
      }
      set
      {
        SetValue(FreezeColorsDependencyProperty, value);
      }
    }

    public GradientStopCollection GradientStops
    {
      get
      {
        return (GradientStopCollection)GetValue(GradientStopCollectionProperty);
      }
      set
      {
        SetValue(GradientStopCollectionProperty, value);
      }
    }

    public Range ColorRange
    {
      get
      {
        return (Range)GetValue(ColorRangeProperty);
      }
      set
      {
        SetValue(ColorRangeProperty, value);
      }
    }

    private static void OnGradientStopsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (e.OldValue == e.NewValue)
      {
        ((ColorGradientEdit)d).GradientStopsChanged((GradientStopCollection)e.NewValue);
      }
    }

    private void GradientStopsChanged(GradientStopCollection gradientStops)
    {
    }

    private void UpdateAdapterColors()
    {
      // Colors are written to the adapter in ascending stop offset, not in creation order.
      IOrderedEnumerable<CaliperBase> ordered = calipers.OrderBy(caliper => caliper.GetStop().Offset);
      List<ColorOffset> colors = new List<ColorOffset>();
      foreach (CaliperBase caliper in ordered.ToList())
      {
        colors.Add(new ColorOffset
        {
          Color = caliper.GetColor(),
          Offset = caliper.Tl7RaV0FUH()
        });
      }
      ColorGradientSubject.Colors = colors;
    }

    private void OnCaliperRemoved(object sender, EventArgs e)
    {
      CaliperBase caliper = (CaliperBase)sender;
      // The removed caliper is still in calipers here, so the adapter list rebuilt by
      // UpdateAdapterColors still contains it. The index below is taken in that same offset order,
      // so RemoveAt drops the matching entry.
      UpdateAdapterColors();
      int index = calipers.OrderBy(item => item.GetStop().Offset).ToList().IndexOf(caliper);
      ColorGradientSubject.Colors.RemoveAt(index);
      // Only after the adapter entry is gone is the caliper taken out of the list and its marker
      // out of ColorControl.
      RemoveCaliper(caliper);

      MovableCaliper movable = sender as MovableCaliper;
      if (movable != null)
      {
        movable.RemoveCaliperMovedHandler(new MovableCaliper.CaliperMovedHandler(OnCaliperMoved));
      }
    }

    private void RemoveCaliper(CaliperBase caliper)
    {
      calipers.Remove(caliper);
      caliper.RemoveRemovedHandler(new EventHandler(OnCaliperRemoved));
      ColorControl.Children.Remove(caliper.GetElement());
    }

    private void OnDragEnter(object sender, DragEventArgs e)
    {
    }

    private void OnDrop(object sender, DragEventArgs e)
    {
    }

    private void OnColorControlSizeChanged(object sender, SizeChangedEventArgs e)
    {
      Size size = e.NewSize;
      // Example: a 230x112 control yields a 200x100 gradient. Math.Max keeps both sizes at or
      // above zero when the control is smaller than the marker area.
      Gradient.Width = Math.Max(0, size.Width - markerAreaWidth);
      Gradient.Height = Math.Max(0, size.Height - markerHeight);
      foreach (CaliperBase caliper in calipers)
      {
        // Markers are repositioned from their stop offsets; with a 100-high gradient, offset 0.25
        // puts the marker at top 25.
        Canvas.SetTop(caliper.GetElement(), Gradient.Height * caliper.GetStop().Offset);
      }
    }

    private void OnGradientMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
    }

    private void AddCaliperAtMouse(object sender, MouseButtonEventArgs e)
    {
      // Only the Unfrozen state allows a new caliper; both other checks in this class treat every
      // other state as locked for adding.
      if (FreezeColors != FreezeColorsEnumeration.Unfrozen)
      {
        return;
      }

      Point position = e.GetPosition(Gradient);
      // Example: a click at Y=50 on a gradient 200 high gives offset 0.25.
      double offset = position.Y / Gradient.ActualHeight;
      // The new caliper takes the color the gradient already shows at that point, so adding a
      // caliper leaves the visible gradient unchanged.
      Color color = GetColorAt(offset, GradientStops);
      ColorGradientSubject.Colors.Add(new ColorOffset
      {
        Color = color,
        Offset = offset
      });

      CaliperBase caliper = CreateCaliper(color, offset);
      calipers.Add(caliper);
      GradientStops.Add(caliper.GetStop());
      if (caliper.GetElement() == null)
      {
        return;
      }
      // Places the marker at the raw click position, overriding the placement from ApplyOffset in
      // CreateCaliper.
      Canvas.SetTop(caliper.GetElement(), position.Y);
    }

    private void OnColorControlMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      if (e.ClickCount == 2)
      {
        AddCaliperAtMouse(sender, e);
      }
    }

    /// <summary>
    /// Finds the first stop at or past offset and blends it with the stop before it. Example: red
    /// at 0 and blue at 1 with offset 0.5 blends those two halfway. Offsets below the first stop
    /// return its color, offsets past the last stop return the last color, and an empty list makes
    /// First() throw.
    /// </summary>
    private static Color GetColorAt(double offset, IList<GradientStop> gradientStops)
    {
      List<GradientStop> sorted = gradientStops.OrderBy(stop => stop.Offset).ToList();
      GradientStop previous = sorted.First();
      foreach (GradientStop stop in sorted)
      {
        if (stop.Offset >= offset)
        {
          return InterpolateColor(previous, stop, offset);
        }
        previous = stop;
      }
      return previous.Color;
    }

    private static Color InterpolateColor(GradientStop from, GradientStop to, double offset)
    {
      // Spans narrower than epsilon return the start color, which avoids dividing by a near-zero
      // span.
      double epsilon = 0.001;
      double span = to.Offset - from.Offset;
      double distance = offset - from.Offset;
      if (distance <= 0)
      {
        return from.Color;
      }
      if (span < epsilon)
      {
        return from.Color;
      }
      if (distance >= span)
      {
        return to.Color;
      }

      // Blending uses the scRGB (linear) float channels, with alpha stored last in each array.
      float[] fromValues = new float[] { from.Color.ScR, from.Color.ScG, from.Color.ScB, from.Color.ScA };
      float[] toValues = new float[] { to.Color.ScR, to.Color.ScG, to.Color.ScB, to.Color.ScA };
      float[] result = (float[])fromValues.Clone();
      // Example: from.Offset 0.2, to.Offset 0.6, offset 0.3 gives fraction 0.25, so each channel
      // moves a quarter of the way toward the end color.
      float fraction = (float)(distance / span);
      for (int index = 0; index < result.Length; index++)
      {
        result[index] = fromValues[index] + (toValues[index] - fromValues[index]) * fraction;
      }
      // FromScRgb takes alpha first, hence result[3] leads.
      return Color.FromScRgb(result[3], result[0], result[1], result[2]);
    }

    private void OnCaliperMoved(object sender, CaliperMoveEventArgs e)
    {
      UpdateRange();
      UpdateAdapterColors();
    }

    /// <summary>
    /// A negative offset produces a hidden, non-movable CaliperBase with no moved handler and no
    /// ApplyOffset. Otherwise a MovableCaliper is placed at the offset and wired to OnCaliperMoved.
    /// The permission callbacks follow FreezeColors at call time, not at creation.
    /// </summary>
    private CaliperBase CreateCaliper(Color color, double offset)
    {
      GradientStop gradientStop = new GradientStop(color, offset);
      if (offset < 0)
      {
        UIElement marker = CreateMarker(color);
        marker.Visibility = Visibility.Hidden;
        CaliperBase hidden = new CaliperBase(marker, ColorControl, new EventHandler(OnCaliperRemoved));
        hidden.SetColor(color);
        hidden.SetStop(gradientStop);
        hidden.CanChangeColor = new Func<bool>(CanChangeHiddenCaliperColor);
        hidden.CanRemove = new Func<bool>(CanRemoveHiddenCaliper);
        return hidden;
      }

      MovableCaliper caliper = new MovableCaliper(CreateMarker(color), ColorControl, new EventHandler(OnCaliperRemoved));
      caliper.SetColor(color);
      caliper.SetStop(gradientStop);
      caliper.CanChangeColor = new Func<bool>(CanChangeCaliperColor);
      caliper.CanRemove = new Func<bool>(CanRemoveCaliper);
      caliper.AddCaliperMovedHandler(new MovableCaliper.CaliperMovedHandler(OnCaliperMoved));
      caliper.ApplyOffset(offset);
      return caliper;
    }

    private UIElement CreateMarker(Color color)
    {
      // Points form a 24x12 body with an arrow tip at (-6, 6) pointing left toward the gradient.
      Polygon marker = new Polygon();
      PointCollection points = new PointCollection();
      points.Add(new Point(-6, 6));
      points.Add(new Point(0, 0));
      points.Add(new Point(24, 0));
      points.Add(new Point(24, 12));
      points.Add(new Point(0, 12));
      marker.Points = points;
      marker.StrokeThickness = 0.2;
      marker.Stroke = new SolidColorBrush(Colors.Black);
      marker.Fill = new SolidColorBrush(color);
      // Anchored to the canvas's right edge; the right-drag gesture and its snap-back change this
      // Right value.
      Canvas.SetRight(marker, 0);
      // The marker joins ColorControl here, which is why RemoveCaliper takes it back out of
      // ColorControl.Children.
      ColorControl.Children.Add(marker);
      return marker;
    }

    /// <summary>
    /// Gives calipers with a negative Tl7RaV0FUH value offsets spread evenly between the nearest
    /// visible offsets before and after them. It then converts the lowest and highest stop offsets
    /// into a Calib-scaled range. Pending calipers after the last visible one keep their offsets.
    /// An empty caliper list makes Min throw.
    /// </summary>
    private void UpdateRange()
    {
      Stack<CaliperBase> pending = new Stack<CaliperBase>();
      // Starting at 0 means hidden calipers before the first visible one are spread between 0 and
      // that caliper's offset.
      double previousOffset = 0;
      foreach (CaliperBase caliper in calipers)
      {
        double offset = caliper.Tl7RaV0FUH();
        if (offset < 0)
        {
          pending.Push(caliper);
          continue;
        }
        if (pending.Count > 0)
        {
          DistributeOffsets(ref pending, previousOffset, offset);
        }
        previousOffset = offset;
      }

      double minOffset = calipers.Min(caliper => caliper.GetStop().Offset);
      double maxOffset = calipers.Max(caliper => caliper.GetStop().Offset);
      double scale = Calib.Value2 - Calib.Value1;
      // Example: Value1 10 and Value2 110 give scale 100, so offsets 0.2 and 0.8 map to Top 30 and
      // Bottom 90.
      double top = minOffset * scale + Calib.Value1;
      double bottom = maxOffset * scale + Calib.Value1;
      rangeSubject.OnNext(new Range
      {
        Top = top,
        Bottom = bottom
      });
    }

    /// <summary>
    /// Walks down from upper in equal steps. Example: lower 0.2, upper 0.8 and two pending calipers
    /// give step 0.2. The last pushed caliper gets 0.6, then the earlier one 0.4, so list order is
    /// kept from low to high.
    /// </summary>
    private static void DistributeOffsets(ref Stack<CaliperBase> pending, double lower, double upper)
    {
      double divisions = pending.Count + 1d;
      double step = (upper - lower) / divisions;
      while (pending.Count > 0)
      {
        upper -= step;
        pending.Pop().ApplyOffset(upper);
      }
    }

    public double MinAspectRatio
    {
      get { return minAspectRatio; }
    }

    private void SetColorRangeAsync(Range range)
    {
      // The dependency property is set through the Dispatcher, because ColorRange must be written
      // on the control's thread.
      Dispatcher.InvokeAsync(() =>
      {
        ColorRange = range;
        return range;
      });
    }

    private CaliperBase CreateCaliperForOffset(Color color, double offset)
    {
      return CreateCaliper(color, offset);
    }

    private bool CanChangeHiddenCaliperColor()
    {
      // Recoloring is allowed when Unfrozen or NoAddDeleteCalipers. CanRemoveHiddenCaliper and
      // CanRemoveCaliper permit removal only when Unfrozen.
      return FreezeColors == FreezeColorsEnumeration.Unfrozen || FreezeColors == FreezeColorsEnumeration.NoAddDeleteCalipers;
    }

    private bool CanRemoveHiddenCaliper()
    {
      return FreezeColors == FreezeColorsEnumeration.Unfrozen;
    }

    private bool CanChangeCaliperColor()
    {
      return FreezeColors == FreezeColorsEnumeration.Unfrozen || FreezeColors == FreezeColorsEnumeration.NoAddDeleteCalipers;
    }

    private bool CanRemoveCaliper()
    {
      return FreezeColors == FreezeColorsEnumeration.Unfrozen;
    }

    internal static TimeSpan MillisecondsToTimeSpan(double milliseconds)
    {
      return TimeSpan.FromMilliseconds(milliseconds);
    }

    /// <summary>
    /// Throws InvalidCastException when element is not a FrameworkElement.
    /// </summary>
    internal static void SetDataContext(object element, object dataContext)
    {
      ((FrameworkElement)element).DataContext = dataContext;
    }

    private partial class CaliperBase : IDisposable
    {
      /// <summary>
      /// True only while a left-button press has captured the mouse; MovableCaliper's mouse-move
      /// handler uses it to decide between vertical dragging and right-button dragging.
      /// </summary>
      protected bool isDragging;

      protected Canvas trackCanvas;

      private UIElement element;

      /// <summary>
      /// Permission callbacks that CreateCaliper replaces with checks on the owner's FreezeColors.
      /// </summary>
      public Func<bool> CanRemove = () => true;

      public Func<bool> CanChangeColor = () => true;

      private Color color;

      private GradientStop stop;

      private EventHandler removed;

      public UIElement GetElement()
      {
        return element;
      }

      public Color GetColor()
      {
        return color;
      }

      public void SetColor(Color value)
      {
        color = value;
      }

      public GradientStop GetStop()
      {
        return stop;
      }

      public void SetStop(GradientStop value)
      {
        stop = value;
      }

      /// <summary>
      /// Compare-exchange loop: it retries the combine whenever removed changed between the read
      /// and the write, so a concurrent add is not lost. RemoveRemovedHandler uses the same pattern
      /// with Delegate.Remove.
      /// </summary>
      public void AddRemovedHandler(EventHandler handler)
      {
        EventHandler current = removed;
        EventHandler previous;
        do
        {
          previous = current;
          EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
          current = Interlocked.CompareExchange(ref removed, combined, previous);
        }
        while (current != previous);
      }

      public void RemoveRemovedHandler(EventHandler handler)
      {
        EventHandler current = removed;
        EventHandler previous;
        do
        {
          previous = current;
          EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
          current = Interlocked.CompareExchange(ref removed, remaining, previous);
        }
        while (current != previous);
      }

      public void ApplyOffset(double offset)
      {
        stop.Offset = offset;
        // Scales into the track height minus one marker. Example: track 112 high and offset 0.5
        // give top 50.
        double top = offset * (trackCanvas.ActualHeight - markerHeight);
        Canvas.SetTop(element, top);
      }

      public virtual void Dispose()
      {
        element.MouseLeftButtonUp -= OnMouseLeftButtonUp;
        element.MouseLeftButtonDown -= OnMouseLeftButtonDown;
        element.MouseRightButtonUp -= OnMouseRightButtonUp;
        element.MouseRightButtonDown -= OnMouseRightButtonDown;
      }

      private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
      {
        if (!sender.Equals(element))
        {
          return;
        }
        if (e.ClickCount == 2)
        {
          EditColor(sender, e);
          return;
        }
        // Dragging starts only if capture succeeds; a double-click opens the color editor instead
        // of dragging.
        isDragging = element.CaptureMouse();
      }

      private void EditColor(object sender, MouseButtonEventArgs e)
      {
        // Only Polygon markers can be recolored, and only when CanChangeColor allows it.
        Polygon marker = sender as Polygon;
        if (marker == null)
        {
          return;
        }
        if (!CanChangeColor())
        {
          return;
        }
        ColorPickerDialog dialog = new ColorPickerDialog(stop.Color);
        dialog.ShowDialog();
        // Both the stop and the cached color are updated, so the gradient and UpdateAdapterColors
        // see the new color.
        stop.Color = dialog.Color;
        SetColor(dialog.Color);
        marker.Fill = new SolidColorBrush(stop.Color);
      }

      private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
      {
        if (!isDragging)
        {
          return;
        }
        isDragging = false;
        element.ReleaseMouseCapture();
      }

      private void OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
      {
        element.CaptureMouse();
      }

      private bool IsDraggedOut()
      {
        // A marker counts as dragged out once its Right offset exceeds five marker widths in
        // either direction.
        return Math.Abs(Canvas.GetRight(element)) > 5 * element.RenderSize.Width;
      }

      /// <summary>
      /// Invokes the removed handlers first and then Dispose unhooks this caliper's mouse handlers.
      /// </summary>
      public void RaiseRemoved()
      {
        EventHandler handler = removed;
        if (handler != null)
        {
          handler(this, EventArgs.Empty);
        }
        Dispose();
      }

      private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
      {
        element.ReleaseMouseCapture();
        if (IsDraggedOut() && CanRemove())
        {
          RaiseRemoved();
          return;
        }
        // When not removed, the marker snaps back to the position given by its stop offset and to
        // the right edge.
        double top = (trackCanvas.ActualHeight - markerHeight) * stop.Offset;
        Canvas.SetTop(element, top);
        Canvas.SetRight(element, 0);
      }

      public virtual double Tl7RaV0FUH()
      {
        return -1;
      }

      internal static void AttachMouseLeftButtonDown(object target, object handler)
      {
        ((UIElement)target).MouseLeftButtonDown += (MouseButtonEventHandler)handler;
      }

      internal static void AttachMouseRightButtonUp(object target, object handler)
      {
        ((UIElement)target).MouseRightButtonUp += (MouseButtonEventHandler)handler;
      }

      internal static void AttachMouseRightButtonDown(object target, object handler)
      {
        ((UIElement)target).MouseRightButtonDown += (MouseButtonEventHandler)handler;
      }
    }

    private partial class MovableCaliper : CaliperBase
    {
      /// <summary>
      /// Delegate chain raised after each drag step; adds and removes use the same compare-exchange
      /// retry as the removed chain.
      /// </summary>
      private CaliperMovedHandler caliperMoved;

      public void AddCaliperMovedHandler(CaliperMovedHandler handler)
      {
        CaliperMovedHandler current = caliperMoved;
        CaliperMovedHandler previous;
        do
        {
          previous = current;
          CaliperMovedHandler combined = (CaliperMovedHandler)Delegate.Combine(previous, handler);
          current = Interlocked.CompareExchange(ref caliperMoved, combined, previous);
        }
        while (current != previous);
      }

      public void RemoveCaliperMovedHandler(CaliperMovedHandler handler)
      {
        CaliperMovedHandler current = caliperMoved;
        CaliperMovedHandler previous;
        do
        {
          previous = current;
          CaliperMovedHandler remaining = (CaliperMovedHandler)Delegate.Remove(previous, handler);
          current = Interlocked.CompareExchange(ref caliperMoved, remaining, previous);
        }
        while (current != previous);
      }

      public override void Dispose()
      {
        // Unhooks the extra MouseMove handler, then the base unhooks the button handlers.
        GetElement().MouseMove -= OnMouseMove;
        base.Dispose();
      }

      private void OnMouseMove(object sender, MouseEventArgs e)
      {
        if (isDragging)
        {
          Point position = e.GetPosition(trackCanvas);
          // Clamps top to the range 0 to ActualHeight minus markerHeight. Example: track 112 high
          // and pointer Y 150 give top 100 and offset 1.
          double top = position.Y < 0 ? 0 : position.Y;
          if (top > trackCanvas.ActualHeight - markerHeight)
          {
            top = trackCanvas.ActualHeight - markerHeight;
          }
          // The stop offset is written before handlers run, so OnCaliperMoved sees the new
          // position in UpdateRange and UpdateAdapterColors.
          GetStop().Offset = top / (trackCanvas.ActualHeight - markerHeight);
          Canvas.SetTop(GetElement(), top);

          CaliperMovedHandler handler = caliperMoved;
          if (handler == null)
          {
            return;
          }
          CaliperMoveEventArgs args = new CaliperMoveEventArgs();
          args.Offset = top / (trackCanvas.ActualHeight - markerHeight);
          handler(this, args);
          return;
        }

        // Without a left-button drag, holding the right button lets the marker follow the pointer
        // freely. OnMouseRightButtonUp then either removes it or snaps it back.
        if (e.RightButton != MouseButtonState.Pressed)
        {
          return;
        }
        Point point = e.GetPosition(trackCanvas);
        // Right is measured from the canvas's right edge, so pointer X maps to ActualWidth minus
        // X.
        Canvas.SetRight(GetElement(), trackCanvas.ActualWidth - point.X);
        Canvas.SetTop(GetElement(), point.Y);
      }

      public override double Tl7RaV0FUH()
      {
        return GetStop().Offset;
      }

      internal static void AttachMouseMove(object target, object handler)
      {
        ((UIElement)target).MouseMove += (MouseEventHandler)handler;
      }

      public delegate void CaliperMovedHandler(object sender, CaliperMoveEventArgs args);
    }
  }
}
