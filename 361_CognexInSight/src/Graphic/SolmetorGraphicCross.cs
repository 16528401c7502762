/*
 * Holds an editable cross graphic: a center, an angle, a height and a width, plus an arrow-drawing
 * flag and edit bounds and flags limited to location, size and rotation. Values come from a
 * stream, a copy, explicit arguments or Initialize. Setters and Initialize call CheckLock first
 * and then raise OnPropertyChanged. The explicit ISolmetorEditableGraphic members expose the edit
 * settings read-only and copy every cross field from another cross.
 */
namespace Cognex.InSight.Graphic
{
  using System;
  using System.Drawing;
  using System.Runtime.InteropServices;

  using Cognex.InSight.Internal;

  [Serializable]
  [Guid("692FC651-CA36-4012-A395-74D3392D01CB")]
  public sealed class SolmetorGraphicCross : SolmetorGraphic, ISolmetorEditableGraphic
  {
    private SolmetorImageLocation mCenter;   // center row and column
    private float mAngle;      // angle
    private float mHeight;      // height
    private float mWidth;       // width
    private Rectangle mEditBounds;
    /// <summary>
    /// Starts true. It becomes false only through the two-argument stream constructor, the
    /// DrawArrows setter, or copying from a cross where it is already false.
    /// </summary>
    private bool mDrawArrows = true; // TRUE to draw arrows on graphic.
    /// <summary>
    /// The default allows all three kinds of edit, and the EditFlags setter keeps only these bits.
    /// </summary>
    private SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location |
                                      SolmetorEditFlags.Size |
                                      SolmetorEditFlags.Rotation;

    internal SolmetorGraphicCross(IspReader br)
    {
      this.ReadBinary(br);
      // always draw arrows when non-editable
      mDrawArrows = true;
    }

    internal SolmetorGraphicCross(IspReader br, bool drawArrows)
    {
      this.ReadBinary(br);
      // Lets the caller keep arrows off for a cross read from a stream; the single-argument
      // constructor always leaves them on.
      mDrawArrows = drawArrows;
    }

    public SolmetorGraphicCross(SolmetorGraphicCross graphic)
      : base(graphic)
    {
      this.mCenter = graphic.Center;
      this.mAngle = graphic.Angle;
      this.mHeight = graphic.Height;
      this.mWidth = graphic.Width;
      this.mEditBounds = graphic.mEditBounds;
      this.mEditFlags = graphic.mEditFlags;
      // Copies the edit settings and arrow flag too, so the new cross edits and draws the same way
      // as its source.
      this.mDrawArrows = graphic.DrawArrows;
    }

    public SolmetorGraphicCross(SolmetorCellLocation cellLocation,
        SolmetorImageLocation center, float angle, float height, float width, string label)
      : base(cellLocation, label)
    {
      this.mCenter = center;
      this.mAngle = angle;
      this.mHeight = height;
      this.mWidth = width;
      // Edit bounds and flags keep their field defaults.
      this.mDrawArrows = true;
    }

    public SolmetorGraphicCross()
    {
      Initialize(0, 0, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, "");
    }

    public void Initialize(
      int cellRow,
      int cellCol,
      float centerRow, float centerCol,
      float crossAngle, float crossHeight, float crossWidth,
      string crossLabel)
    {
      CheckLock();

      this.mCellLocation = new SolmetorCellLocation(cellRow, cellCol);

      this.mCenter = new SolmetorImageLocation(centerRow, centerCol);
      this.mAngle = crossAngle;
      this.mHeight = crossHeight;
      this.mWidth = crossWidth;

      this.mLabel = crossLabel;

      // Initialize turns arrow drawing back on but leaves the edit bounds and edit flags as they
      // were.
      mDrawArrows = true;

      this.OnPropertyChanged(null);
    }

    internal override object InternalClone()
    {
      return new SolmetorGraphicCross(this);
    }

    // center row, column, angle, height, and width
    internal override float[] InternalData
    {
      get
      {
        // Order is center row, center column, angle, height, width, the same order ReadBinary
        // reads from the stream.
        var retVal = new float[5];

        retVal[0] = (float)this.mCenter.Row;
        retVal[1] = (float)this.mCenter.Column;
        retVal[2] = (float)this.mAngle;
        retVal[3] = (float)this.mHeight;
        retVal[4] = (float)this.mWidth;

        return retVal;
      }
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

    // height
    public float Height
    {
      get
      {
        return this.mHeight;
      }
      set
      {
        CheckLock();
        this.mHeight = value;
        OnPropertyChanged("Height");
      }
    } // end Height

    // width
    public float Width
    {
      get
      {
        return this.mWidth;
      }
      set
      {
        CheckLock();
        this.mWidth = value;
        OnPropertyChanged("Width");
      }
    } // end Width

    // angle
    public float Angle
    {
      get
      {
        return this.mAngle;
      }
      set
      {
        CheckLock();
        this.mAngle = value;
        OnPropertyChanged("Angle");
      }
    } // end Angle

    public bool DrawArrows
    {
      get
      {
        return mDrawArrows;
      }
      set
      {
        CheckLock();
        this.mDrawArrows = value;
        OnPropertyChanged("DrawArrows");
      }
    }

    public SolmetorEditFlags EditFlags
    {
      get { return this.mEditFlags; }
      set
      {
        CheckLock();
        // Any bit outside Location, Size and Rotation is dropped before storing.
        this.mEditFlags = value & (
          SolmetorEditFlags.Location | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation);
        OnPropertyChanged("EditFlags");
      }
    }

    public Rectangle EditBounds
    {
      get { return this.mEditBounds; }
      set
      {
        CheckLock();
        this.mEditBounds = value;
        OnPropertyChanged("EditBounds");
      }
    }

    SolmetorEditFlags ISolmetorEditableGraphic.EditFlags
    {
      get { return this.mEditFlags; }
    }

    Rectangle ISolmetorEditableGraphic.EditBounds
    {
      get { return this.mEditBounds; }
    }

    void ISolmetorEditableGraphic.CopyFrom(ISolmetorEditableGraphic source)
    {
      // The CheckCopy result is read as a cross. The class-level CopyFrom runs before the cross
      // fields are copied, and one null notification covers all the changed properties.
      SolmetorGraphicCross cross = CheckCopy<SolmetorGraphicCross>(source);
      this.CopyFrom(source);
      mCenter = cross.mCenter;
      mAngle = cross.mAngle;
      mHeight = cross.mHeight;
      mWidth = cross.mWidth;
      mDrawArrows = cross.mDrawArrows;
      mEditBounds = cross.EditBounds;
      mEditFlags = cross.mEditFlags;
      OnPropertyChanged(null);
    }

    // read graphic from stream
    internal override void ReadBinary(IspReader br)
    {
      // call base implementation
      base.ReadBinary(br);

      this.mCenter.Row = br.ReadSingle();
      this.mCenter.Column = br.ReadSingle();
      this.mAngle = br.ReadSingle();
      this.mHeight = br.ReadSingle();
      this.mWidth = br.ReadSingle();

      // The label follows the five floats in the stream.
      this.mLabel = br.ReadLabel();
    } // end ReadBinary(br)
  } // end public sealed class SolmetorGraphicCross
}
