/*
 * Holds an arc graphic: a center, a radius and start and end angles in degrees, plus the cell
 * location and label kept by the base graphic. An arc is filled from a stream, by copying, from
 * explicit values or through Initialize. The public setters and Initialize call CheckLock before
 * changing anything and then raise OnPropertyChanged. Angles read from the stream are shifted by
 * 90 degrees.
 */
namespace Cognex.InSight.Graphic
{
  using System;
  using System.Runtime.InteropServices;

  using Cognex.InSight.Internal;

  [Serializable]
  [Guid("2AE9CEA9-E04B-43c5-8C46-CFD1BC5EB43F")]
  public sealed class SolmetorGraphicArc : SolmetorGraphic
  {
    // center row and column
    private SolmetorImageLocation mCenter;

    // starting angle, in degrees
    private float mStartAngle;

    // ending angle, in degrees
    private float mEndAngle;

    // radius
    private float mRadius;

    /// <summary>
    /// Runs the base default constructor first, then ReadBinary fills every field from the stream,
    /// including the base's.
    /// </summary>
    internal SolmetorGraphicArc(IspReader br)
    {
      this.ReadBinary(br);    
    }

    public SolmetorGraphicArc(SolmetorGraphicArc graphic)
      : base(graphic)
    {
      this.mCenter = graphic.Center;
      this.mStartAngle = graphic.StartAngle;
      this.mEndAngle = graphic.EndAngle;
      this.mRadius = graphic.Radius;
    }

    public SolmetorGraphicArc(SolmetorCellLocation cellLocation,
                         SolmetorImageLocation center,
                         float startAngle, float endAngle, float radius,
                         string label)
      : base(cellLocation, label)
    {
      this.mCenter = center;
      this.mStartAngle = startAngle;
      this.mEndAngle = endAngle;
      this.mRadius = radius;
    }

    public SolmetorGraphicArc()
    {
      // Goes through Initialize, so even a default arc passes CheckLock and raises a change
      // notification.
      Initialize(0, 0, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, "");
    }

    public void Initialize(
      int cellRow,
      int cellCol,
      float centerRow,
      float centerCol,
      float startAngle,
      float endAngle,
      float radius,
      string label)
    {
      CheckLock();

      this.mCellLocation = new SolmetorCellLocation(cellRow, cellCol);

      this.mCenter = new SolmetorImageLocation(centerRow, centerCol);
      this.mStartAngle = startAngle;
      this.mEndAngle = endAngle;
      this.mRadius = radius;

      this.mLabel = label;

      // Null instead of one property name, because the cell location, center, angles, radius and
      // label all change together.
      this.OnPropertyChanged(null);
    }

    internal override object InternalClone()
    {
      return new SolmetorGraphicArc(this);
    }

    // center row and column
    public SolmetorImageLocation Center
    {
      get
      {
        return this.mCenter;
      }
      set
      {
        CheckLock();
        this.mCenter = value;
        OnPropertyChanged("Center");
      }
    } // end Center

    // starting angle, in degrees
    public float StartAngle
    {
      get
      {
        return this.mStartAngle;
      }
      set
      {
        CheckLock();
        this.mStartAngle = value;
        OnPropertyChanged("StartAngle");
      }
    } // end StartAngle

    // ending angle, in degrees
    public float EndAngle
    {
      get
      {
        return this.mEndAngle;
      }
      set
      {
        CheckLock();
        this.mEndAngle = value;
        OnPropertyChanged("EndAngle");
      }
    } // end EndAngle

    // radius
    public float Radius
    {
      get
      {
        return this.mRadius;
      }
      set
      {
        CheckLock();
        this.mRadius = value;
        OnPropertyChanged("Radius");
      }
    } // end Radius

    public bool CounterClockwise
    {
      get
      {
        // Equal angles count as counterclockwise. For example, start 10 and end 350 gives true,
        // and start 350 and end 10 gives false. The stored values are compared with no wrapping
        // into 0 to 360.
        return this.mEndAngle >= this.mStartAngle;
      }
    }

    // read graphic from stream
    internal override void ReadBinary(IspReader br)
    {      
      // call base implementation
      base.ReadBinary(br);

      this.mCenter.Row = br.ReadSingle();
      this.mCenter.Column = br.ReadSingle();
      this.mRadius = br.ReadSingle();
      // Stored angles are 90 degrees less than the stream values, so a stream value of 90 becomes
      // 0 and 0 becomes -90.
      this.mStartAngle = br.ReadSingle() - 90.0f;
      this.mEndAngle = br.ReadSingle() - 90.0f;

      // Consumes a 32-bit value the arc does not keep, so the label is read from the right stream
      // position.
      int dummy = br.ReadInt32();

      this.mLabel = br.ReadLabel();
    }
  }
}
