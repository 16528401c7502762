using System;
using System.ComponentModel;
using System.Windows;
using Cognex.Designer.IDE;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Language;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// LinkLineViewModel class
  /// </summary>
  public class LinkLineViewModel : ViewModelBaseNode
  {
    /// <summary>
    /// The link that owns this segment; Break hands the split back to it, and IsBackLink is read
    /// from it.
    /// </summary>
    private readonly SequenceLinkViewModel parentLink;
    private readonly BendPoint start;
    private readonly BendPoint end;
    private bool disposed = false;
    private Point lastClickLocation;

    /// <summary>
    /// Initializes a new instance of the <see cref="LinkLineViewModel"/> class.
    /// </summary>
    /// <param name="parent">Parent connection view model</param>
    /// <param name="start">Start bend point</param>
    /// <param name="end">End bend point</param>
    public LinkLineViewModel(SequenceLinkViewModel parent, BendPoint start, BendPoint end)
      : base()
    {
      // Each argument is checked before any field is set, so a failed check leaves no event
      // handler attached to a bend point.
      if (start == null)
      {
        throw new ArgumentNullException("start");
      }

      if (end == null)
      {
        throw new ArgumentNullException("end");
      }

      if (parent == null)
      {
        throw new ArgumentNullException("parent");
      }

      this.parentLink = parent;
      this.start = start;
      this.end = end;

      // Moving either bend point raises LineSize on this segment, so the drawn line follows the
      // point. Dispose removes both handlers.
      this.start.PropertyChanged += this.OnModelPropertyChanged;
      this.end.PropertyChanged += this.OnModelPropertyChanged;
    }

    /// <summary>
    /// Gets a value indicating whether the endpoint of this connection is attached to pin
    /// </summary>
    public bool EndToPin
    {
      get
      {
        // A bend point with no Parent is taken as an end fixed to a pin rather than a free bend
        // point.
        return this.End.Parent == null;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this line is for back link or not
    /// </summary>
    public bool IsBackLink
    {
      get
      {
        return this.ParentLink.IsBackLink;
      }
    }

    /// <summary>
    /// Gets a value indicating whether start point of this connection is attached to PIN
    /// </summary>
    public bool StartToPin
    {
      get
      {
        return this.Start.Parent == null;
      }
    }

    /// <summary>
    /// Gets the end bend point of the line
    /// </summary>
    public BendPoint End
    {
      get
      {
        return this.end;
      }
    }

    /// <summary>
    /// Gets the parent link of the line
    /// </summary>
    public SequenceLinkViewModel ParentLink
    {
      get
      {
        return this.parentLink;
      }
    }

    /// <summary>
    /// Gets the start bend point of the line
    /// </summary>
    public BendPoint Start
    {
      get
      {
        return this.start;
      }
    }

    /// <summary>
    /// Gets x order of the start of the line for bend point
    /// </summary>
    public double X1
    {
      get
      {
        var startPoint = this.Start;
        // The constructor rejects null, so this zero fallback guards only against a null Start.
        if (startPoint == null)
        {
          return 0;
        }

        return startPoint.OffsetX;
      }
    }

    /// <summary>
    /// Gets x order of the end of the line for bend point
    /// </summary>
    public double X2
    {
      get
      {
        var endPoint = this.End;
        if (endPoint == null)
        {
          return 0;
        }

        return endPoint.OffsetX;
      }
    }

    /// <summary>
    /// Gets y order of the start of the line for bend point
    /// </summary>
    public double Y1
    {
      get
      {
        var startPoint = this.Start;
        if (startPoint == null)
        {
          return 0;
        }

        return startPoint.OffsetY;
      }
    }

    /// <summary>
    /// Gets y order of the end of the line for bend point
    /// </summary>
    public double Y2
    {
      get
      {
        var endPoint = this.End;
        if (endPoint == null)
        {
          return 0;
        }

        return endPoint.OffsetY;
      }
    }

    /// <summary>
    /// Gets or sets LastClickLocation point
    /// </summary>
    internal Point LastClickLocation { get => this.lastClickLocation; set => this.lastClickLocation = value; }

    /// <summary>
    ///  Break link at breakPoint.
    /// </summary>
    /// <param name="breakPoint">Bend point where link will be break.</param>
    internal void Break(BendPoint breakPoint)
    {
      this.ParentLink.Break(this, breakPoint);
    }

    /// <summary>
    ///  Break link at break point defined by LastClickLocation.
    /// </summary>
    internal void BreakAtLastClickLocation()
    {
      // The new bend point takes the last recorded click, so LastClickLocation must be set before
      // this is called. If it never was, the split falls at (0, 0).
      BendPoint breakPoint = new BendPoint();
      breakPoint.OffsetX = LastClickLocation.X;
      breakPoint.OffsetY = LastClickLocation.Y;
      this.Break(breakPoint);
    }

    /// <summary>
    /// Dispose the object
    /// </summary>
    /// <param name="disposing">true if managed objects should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Repeated Dispose calls return here, so the handlers are removed only once.
      if (this.disposed)
      {
        return;
      }

      // Unsubscribing before base.Dispose stops bend point changes from reaching a disposed view
      // model.
      this.Start.PropertyChanged -= this.OnModelPropertyChanged;
      this.End.PropertyChanged -= this.OnModelPropertyChanged;

      base.Dispose(disposing);

      this.disposed = true;
    }

    private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      this.OnPropertyChanged("LineSize");
    }
  }
}
