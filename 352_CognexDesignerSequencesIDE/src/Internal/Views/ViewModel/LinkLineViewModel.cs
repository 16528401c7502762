/*
 * Presents one straight segment of a sequence link between two bend points and exposes their
 * offsets as the line endpoints X1, Y1, X2, Y2. It listens to both bend points and re-announces
 * any change they report as a single "Point" notification. Splitting the segment is handed to the
 * owning link, either at a given bend point or at the stored click location. Dispose detaches both
 * listeners.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Cognex.Designer.IDE;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  public class LinkLineViewModel : ViewModelBaseNode
  {
    private readonly BendPoint start;
    private readonly BendPoint end;
    private bool disposed;
    private readonly SequenceLinkViewModel parentLink;
    private Point lastClickLocation;

    /// <summary>
    /// All three arguments are checked before any handler is attached, so a rejected construction
    /// leaves no subscription on either bend point.
    /// </summary>
    public LinkLineViewModel(SequenceLinkViewModel parent, BendPoint start, BendPoint end)
    {
      if(start == null)
        throw new ArgumentNullException("start");
      if(end == null)
        throw new ArgumentNullException("end");
      if(parent == null)
        throw new ArgumentNullException("parent");

      this.start = start;
      this.start.PropertyChanged += OnModelPropertyChanged;

      this.end = end;
      this.end.PropertyChanged += OnModelPropertyChanged;

      parentLink = parent;
    }

    public BendPoint End
    {
      get
      {
        return end;
      }
    }
    /// <summary>
    /// True when the end bend point has no Parent; StartToPin applies the same test to the start
    /// point.
    /// </summary>
    public bool EndToPin
    {
      get
      {
        return End.Parent == null;
      }
    }

    public bool IsBackLink
    {
      get
      {
        return ParentLink.IsBackLink;
      }
    }

    public SequenceLinkViewModel ParentLink
    {
      get
      {
        return parentLink;
      }
    }
    public BendPoint Start
    {
      get
      {
        return start;
      }
    }

    public bool StartToPin
    {
      get
      {
        return Start.Parent == null;
      }
    }

    public double X1
    {
      get
      {
        if(Start == null)
          return default(double);
        return Start.OffsetX;
      }
    }

    public double X2
    {
      get
      {
        if(End == null)
          return default(double);
        return End.OffsetX;
      }
    }
    public double Y1
    {
      get
      {
        if(Start == null)
          return default(double);
        return Start.OffsetY;
      }
    }
    public double Y2
    {
      get
      {
        if(End == null)
          return default(double);
        return End.OffsetY;
      }
    }
    /// <summary>
    /// Has an internal setter; BreakAtLastClickLocation reads it, so it must hold the click
    /// position before that call.
    /// </summary>
    internal Point LastClickLocation
    {
      get
      {
        return lastClickLocation;
      }
      set
      {
        lastClickLocation = value;
      }
    }

    internal void Break(BendPoint breakPoint)
    {
      ParentLink.Break(this, breakPoint);
    }

    /// <summary>
    /// Builds a fresh BendPoint at the stored click coordinates and passes it to the parent link,
    /// which performs the split.
    /// </summary>
    internal void BreakAtLastClickLocation()
    {
      Break(new BendPoint
            {
                OffsetX =  LastClickLocation.X,
                OffsetY = LastClickLocation.Y
            });
    }

    /// <summary>
    /// The disposed flag turns repeat calls into no-ops, so handlers are removed and the base is
    /// disposed only once; unsubscription runs whatever the disposing argument is.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(!disposed)
      {
        Start.PropertyChanged -= OnModelPropertyChanged;
        End.PropertyChanged -= OnModelPropertyChanged;
        base.Dispose(disposing);
        disposed = true;
      }
    }

    /// <summary>
    /// Raised for every property change from either bend point, without checking which property
    /// changed or which point sent it.
    /// </summary>
    private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      OnPropertyChanged("Point");
    }
  }
}
