/*
 * Holds an editable circle graphic: a center and radius, plus edit bounds and edit flags limited
 * to location and size. Values come from a stream, a copy, explicit arguments or Initialize.
 * Setters and Initialize call CheckLock first and then raise OnPropertyChanged. The
 * ISolmetorEditableGraphic members expose the edit settings read-only and copy another circle.
 * WriteBinary sends center and radius back as an edit-circle message.
 */
namespace Cognex.InSight.Graphic
{
  using System;
  using System.Drawing;
  using System.Runtime.InteropServices;

  using Cognex.InSight.Internal;

  [Serializable]
  [Guid("B5DB91A0-DCC8-4843-992A-68863A564D08")]
  public sealed class SolmetorGraphicCircle : SolmetorGraphic, ISolmetorEditableGraphic
  {
    private SolmetorImageLocation mCenter;   // center row and column
    private float mRadius;      // radius
    private Rectangle mEditBounds;
    private SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size;

    internal SolmetorGraphicCircle(IspReader br)
    {
      this.ReadBinary(br);    
    }

    public SolmetorGraphicCircle(SolmetorGraphicCircle graphic)
      : base(graphic)
    {
      this.mCenter = graphic.Center;
      this.mRadius = graphic.Radius;
      this.mEditBounds = graphic.mEditBounds;
      this.mEditFlags = graphic.mEditFlags;
    }

    public SolmetorGraphicCircle(SolmetorCellLocation cellLocation,
                            SolmetorImageLocation center, float radius, string label)
      : base(cellLocation, label)
    {
      // Edit bounds keep their default, and edit flags keep Location and Size from the field
      // initializer.
      this.mCenter = center;
      this.mRadius = radius;
    }

    public SolmetorGraphicCircle()
    {
      Initialize(0, 0, 0.0f, 0.0f, 0.0f, "");
    }

    public void Initialize(
      int cellRow,
      int cellCol,
      float centerRow, 
      float centerCol,
      float circleRadius, string label)
    {
      CheckLock();

      this.mCellLocation = new SolmetorCellLocation(cellRow, cellCol);

      this.mCenter = new SolmetorImageLocation(centerRow, centerCol);
      this.mRadius = circleRadius;

      this.mLabel = label;

      // Null in place of one name because several properties change at once. The edit bounds and
      // edit flags keep their current values.
      this.OnPropertyChanged(null);
    }

    internal override object InternalClone()
    {
      return new SolmetorGraphicCircle(this);
    }

    // center row, column, and radius
    internal override float[] InternalData
    {
      get
      {
        // Order is center row, center column, radius, the same order ReadBinary reads them.
        var retVal = new float[3];

        retVal[0] = this.mCenter.Row;
        retVal[1] = this.mCenter.Column;
        retVal[2] = this.mRadius;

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

    public SolmetorEditFlags EditFlags
    {
      get { return this.mEditFlags; }
      set
      {
        CheckLock();
        // Any bit other than Location or Size is dropped, so asking for Rotation, for example, has
        // no effect.
        this.mEditFlags = value & (SolmetorEditFlags.Location | SolmetorEditFlags.Size);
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
      // The CheckCopy result is read as a circle. The class-level CopyFrom runs before the
      // circle's own fields are copied, and one null notification follows instead of one per
      // field.
      SolmetorGraphicCircle circle = CheckCopy<SolmetorGraphicCircle>(source);
      this.CopyFrom(source);
      mCenter = circle.mCenter;
      mRadius = circle.mRadius;
      mEditBounds = circle.EditBounds;
      mEditFlags = circle.mEditFlags;
      OnPropertyChanged(null);
    }

    // read graphic from stream
    internal override void ReadBinary(IspReader br)
    {      
      // call base implementation
      base.ReadBinary(br);

      this.mCenter.Row = br.ReadSingle();
      this.mCenter.Column = br.ReadSingle();
      // In the stream the label follows the three floats.
      this.mRadius = br.ReadSingle();

      this.mLabel = br.ReadLabel();
    }

    // write edits for this graphic to stream
    internal override void WriteBinary(IspWriter bw)
    {
      // The message is built for this circle's cell location. Only center row, center column and
      // radius follow it, in that order; the label and edit settings are not written.
      bw.Compose(Cognex.InSight.Internal.IspMsgType.EditCircleEvent,
                 (short)0,
                 this.CellLocation, 32);

      bw.Write((float)this.mCenter.Row);
      bw.Write((float)this.mCenter.Column);
      bw.Write((float)this.mRadius);
    }
  } // end public sealed class SolmetorGraphicCircle
}
