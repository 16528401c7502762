/*
 * Wraps a SequenceLink for the sequence editor, exposing its source and destination blocks and
 * pins, its endpoint positions, an opacity and the straight segments drawn along it. Assigning
 * Model moves the event subscriptions from the old link to the new one, rebuilds the segment list
 * and raises change notifications. After that, each Changed, Connected, Broken or Disconnected
 * event from the link repeats the rebuild, and bend point collection changes are also passed on to
 * the editor view model. Disposing clears Model, which unsubscribes from the link, and then raises
 * Disposing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;

using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  [ExportAsBlockViewModel(typeof(ViewModelBase), typeof(SequenceLinkViewModel), typeof(SequenceLink))]
  [Shared]
  public class SequenceLinkViewModel : ViewModelBase, ITaskEditorAware
  {
    /// <summary>
    /// Starts with no link; the link can be assigned through Model later.
    /// </summary>
    public SequenceLinkViewModel() : this(null)
    {
    }

    public SequenceLinkViewModel(SequenceLink model)
    {
      Model = model;
    }

    public SequenceLink Model
    {
      get
      {
        return _model;
      }

      // Synchronized locks on the instance, so two concurrent assignments cannot interleave their
      // unsubscribe and subscribe steps.
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        // Assigning the same link again does nothing, so its handlers are never subscribed twice.
        if (_model != value)
        {
          // Unsubscribing first stops the old link from calling back into this view model once it
          // is replaced.
          UninstallEventHandler(_model);
          _model = value;
          InstallEventHandler(_model);

          // When the new value is null or not connected, this leaves the segment list empty.
          RefreshBendPoints();
          Update();
        }
      }
    }

    public bool IsConnected
    {
      get
      {
        if (_model != null)
        {
          return _model.IsConnected;
        }

        return false;
      }
    }

    /// <summary>
    /// The add and remove accessors use a lock-free retry loop, so concurrent subscribers do not
    /// overwrite each other's changes.
    /// </summary>
    public event EventHandler Disposing
    {
      add
      {
        EventHandler handler;
        EventHandler handler2;

        do
        {
          handler = _disposingEventHandlers;
          handler2 = handler;
          // CompareExchange returns the delegate it found; if another thread changed the field
          // after the snapshot, the two differ and the loop rebuilds from the newer value.
          handler2 = Interlocked.CompareExchange(ref _disposingEventHandlers, (EventHandler)Delegate.Combine(handler2, value), handler2);
        } while (handler != handler2);
      }

      remove
      {
        EventHandler handler;
        EventHandler handler2;

        do
        {
          handler = _disposingEventHandlers;
          handler2 = handler;
          handler2 = Interlocked.CompareExchange(ref _disposingEventHandlers, (EventHandler)Delegate.Remove(handler2, value), handler2);
        } while (handler != handler2);
      }
    }

    public bool IsBackLink
    {
      get
      {
        var source = SourceBlock;
        if (source == null) return false;

        var destination = DestinationBlock;
        if (destination == null) return false;

        // For example, a source at X 300 and a destination at X 100 make this a back link; equal X
        // values do not.
        return source.OffsetX > destination.OffsetX;
      }
    }

    public IBlock SourceBlock
    {
      get
      {
        if (_model != null)
        {
          return (IBlock)_model.Source;
        }

        return null;
      }
    }

    public Pin SourcePin
    {
      get
      {
        if (_model == null) return null;

        var b = (IBlock)_model.Source;

        if (b == null) return null;

        // The result of the lookup is ignored, so a path the block does not have yields the out
        // value as TryGetValue leaves it.
        _ = b.Outputs.TryGetValue(_model.SourcePath, out var result);

        return result;
      }
    }

    public Point SourcePoint
    {
      get
      {
        return new Point(_sourcePoint.OffsetX, _sourcePoint.OffsetY);
      }

      set
      {
        // Notifications are raised only on a real move, and properties computed from the endpoints
        // are notified together with it.
        if (_sourcePoint.OffsetX != value.X || _sourcePoint.OffsetY != value.Y)
        {
          _sourcePoint.OffsetX = value.X;
          _sourcePoint.OffsetY = value.Y;

          OnPropertyChanged("SourcePoint");
          OnPropertyChanged("Opacity");
          OnPropertyChanged("IsBackLink");
          OnPropertyChanged("IsConnected");
          OnPropertyChanged("Lines");
        }
      }
    }

    public IBlock DestinationBlock
    {
      get
      {
        if (_model != null)
        {
          return _model.Destination;
        }

        return null;
      }
    }

    public Pin DestinationPin
    {
      get
      {
        if (_model == null) return null;

        var b = _model.Destination;

        if (b == null) return null;

        _ = b.Inputs.TryGetValue(_model.DestinationPath, out var result);

        return result;
      }
    }

    public Point DestinationPoint
    {
      get
      {
        return new Point(_destinationPoint.OffsetX, _destinationPoint.OffsetY);
      }

      set
      {
        if (_destinationPoint.OffsetX != value.X || _destinationPoint.OffsetY != value.Y)
        {
          _destinationPoint.OffsetX = value.X;
          _destinationPoint.OffsetY = value.Y;

          OnPropertyChanged("DestinationPoint");
          OnPropertyChanged("Opacity");
          OnPropertyChanged("IsBackLink");
          OnPropertyChanged("IsConnected");
          OnPropertyChanged("Lines");
        }
      }
    }

    /// <summary>
    /// Adds pt to the model's bend points ahead of the end point of the given segment, then clears
    /// the editor's selection if an editor and a selection collection exist.
    /// </summary>
    public void Break(LinkLineViewModel line, BendPoint pt)
    {
      Model.InsertBendPoint(pt, line.End);

      SequenceEditor target = BlockSelectionManager.CurrentEditor;
      if (target == null)
      {
        return;
      }

      var editorViewModel = target.ViewModel;
      if (editorViewModel == null || editorViewModel.SelectedElements == null)
      {
        return;
      }

      editorViewModel.SelectedElements.Clear();
    }

    public LinkLineViewModel[] Lines
    {
      get
      {
        // Returns a copy, so callers cannot change the internal list and a later rebuild does not
        // alter arrays already handed out.
        return _lines.ToArray();
      }
    }

    public double Opacity
    {
      get
      {
        var d = DestinationPoint - SourcePoint;
        // The part above 0.5 halves every 200 units of distance: 0 gives 1.0, 200 gives 0.75, 400
        // gives 0.625, and long links approach 0.5. A back link at 200 gives 0.75 × 0.75 = 0.5625.
        var distanceOpacityMultiplyer = 0.5 + (0.5 * Math.Pow(2d, -0.005 * d.Length));

        if (IsBackLink)
          distanceOpacityMultiplyer *= 0.75;

        return distanceOpacityMultiplyer;
      }
    }

    public ITaskViewModel SequenceEditorViewModel
    {
      get
      {
        return _viewModel;
      }

      set
      {
        _viewModel = value;
      }
    }

    /// <summary>
    /// Raises change notifications for the properties read from the model; subclasses may override
    /// it.
    /// </summary>
    public virtual void Update()
    {
      OnPropertyChanged("Model");
      OnPropertyChanged("SourceBlock");
      OnPropertyChanged("SourcePin");
      OnPropertyChanged("DestinationBlock");
      OnPropertyChanged("DestinationPin");
    }

    /// <summary>
    /// Rebuilds the segments, then forwards the added and removed items to the editor view model
    /// when one is set.
    /// </summary>
    private void Model_BendPointsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      RefreshBendPoints();

      var viewModel = SequenceEditorViewModel;

      if (viewModel == null) return;

      viewModel.NotifyDisplayElementsChanged(e.NewItems, e.OldItems);
    }

    private void Model_Changed(object sender, EventArgs e)
    {
      RefreshBendPoints();
      Update();
    }

    private void RefreshBendPoints()
    {
      _lines.Clear();

      // A link that is null or not connected draws no segments.
      if (_model != null && IsConnected)
      {
        // The endpoints wrap a copy of the model's bend points, so n bend points give n + 1
        // segments; for example, 2 bend points give 4 points and 3 segments.
        var points = new List<BendPoint>(_model.BendPoints);
        points.Insert(0, _sourcePoint);
        points.Add(_destinationPoint);
        for (var i = 1; i < points.Count; i++)
        {
          _lines.Add(new LinkLineViewModel(this, points[i - 1], points[i]));
        }
      }

      OnPropertyChanged("Lines");
    }

    private void InstallEventHandler(SequenceLink link)
    {
      if (link != null)
      {
        link.Changed += Model_Changed;
        link.Connected += Model_Changed;
        link.Broken += Model_Changed;
        link.BendPointsCollectionChanged += Model_BendPointsCollectionChanged;
        link.Disconnected += Model_Changed;
      }
    }

    private void UninstallEventHandler(SequenceLink link)
    {
      if (link != null)
      {
        link.Changed -= Model_Changed;
        link.Connected -= Model_Changed;
        link.Broken -= Model_Changed;
        link.BendPointsCollectionChanged -= Model_BendPointsCollectionChanged;
        link.Disconnected -= Model_Changed;
      }
    }

    /// <summary>
    /// Setting Model to null goes through its setter, which unsubscribes from the link and empties
    /// the segments. The handler is copied to a local first so that a concurrent unsubscribe cannot
    /// null it between the check and the call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        Model = null;

        var handler = _disposingEventHandlers;
        if (handler != null)
        {
          handler(this, EventArgs.Empty);
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Holds the endpoint positions set through SourcePoint and DestinationPoint; RefreshBendPoints
    /// places them first and last in each rebuilt chain.
    /// </summary>
    private BendPoint _sourcePoint = new BendPoint();
    private SequenceLink _model = null;
    private BendPoint _destinationPoint = new BendPoint();
    private List<LinkLineViewModel> _lines = new List<LinkLineViewModel>();
    private EventHandler _disposingEventHandlers;
    private ITaskViewModel _viewModel;
  }
}
