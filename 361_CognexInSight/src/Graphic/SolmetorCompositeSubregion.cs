/*
 * Pairs one shape with a composite operation and reads and writes that pair in the Isp binary
 * format. Each public shape constructor wraps its graphic in one of four private classes behind
 * ISubregionShape, so the outer class only needs to check whether a shape exists. Reading takes an
 * operation byte and a shape-type byte, and CreateShape then picks the wrapper that reads the
 * rest. Writing emits the same two bytes and hands the payload to the wrapper.
 * WriteBufferSizeRequired must match WriteBinary byte for byte, so a buffer sized from it fits
 * exactly.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Graphic
{
  /// <summary>
  /// A subregion may hold no shape at all; ShapeType then reports None, and EditableGraphic and
  /// InSightGraphic return null.
  /// </summary>
  [Guid("778A5433-3FC4-47a6-B4C6-45F29BB0FCE1")]
  public class SolmetorCompositeSubregion
  {
    SolmetorCompositeOperation mOperation;
    ISubregionShape mShape;

    /// <summary>
    /// Used only as a blank default: Subtract with no shape, which writes as just two bytes.
    /// </summary>
    internal SolmetorCompositeSubregion()
    {
      mOperation = SolmetorCompositeOperation.Subtract;
      mShape = null;
    }

    /// <summary>
    /// Builds a new SolmetorGraphicRegion from the argument inside the Region wrapper and does not
    /// keep the caller's reference.
    /// </summary>
    public SolmetorCompositeSubregion(SolmetorGraphicRegion region, SolmetorCompositeOperation operation)
    {
      mOperation = operation;
      mShape = new Region(region);
    }

    public SolmetorCompositeSubregion(SolmetorGraphicPolygon polygon, SolmetorCompositeOperation operation)
    {
      mOperation = operation;
      mShape = new Polygon(polygon);
    }

    public SolmetorCompositeSubregion(SolmetorGraphicCircle circle, SolmetorCompositeOperation operation)
    {
      mOperation = operation;
      mShape = new Circle(circle);
    }

    public SolmetorCompositeSubregion(SolmetorGraphicAnnulus annulus, SolmetorCompositeOperation operation)
    {
      mOperation = operation;
      mShape = new Annulus(annulus);
    }

    /// <summary>
    /// Passes copyExt false, so the public copy leaves Ext on the cloned graphic as Clone produced
    /// it.
    /// </summary>
    public SolmetorCompositeSubregion(SolmetorCompositeSubregion src) : this(src, false)
    {
    }

    /// <summary>
    /// The shape is duplicated through ISubregionShape.Clone, so the copy and the source never
    /// share a wrapper object. Ext is assigned onto the new graphic only when copyExt is true.
    /// </summary>
    internal SolmetorCompositeSubregion(SolmetorCompositeSubregion src, bool copyExt)
    {
      mOperation = src.Operation;
      if (src.mShape != null)
      {
        mShape = src.mShape.Clone();
        if (copyExt)
        {
          mShape.InSightGraphic.Ext = src.InSightGraphic.Ext;
        }        
      }
      else
      {
        mShape = null;
      }
    }    

    /// <summary>
    /// The reader must be positioned at the operation byte, because ReadBinary consumes the two
    /// header bytes first.
    /// </summary>
    internal SolmetorCompositeSubregion(IspReader br)
    {
      ReadBinary(br);
    }

    public ISolmetorEditableGraphic EditableGraphic
    {
      get
      {
        return (mShape == null) ? null : mShape.EditableGraphic;
      }
    }

    public SolmetorGraphic InSightGraphic
    {
      get
      {
        return (mShape == null) ? null : mShape.InSightGraphic;
      }
    }

    public SolmetorCompositeShapeType ShapeType
    {
      get
      {
        return (mShape == null) ? SolmetorCompositeShapeType.None : mShape.ShapeType;
      }
    }

    public SolmetorCompositeOperation Operation
    {
      get
      {
        return mOperation;
      }

      set
      {
        mOperation = value;
      }
    }

    /// <summary>
    /// Order is operation byte, shape-type byte, then the shape payload. A type value outside the
    /// four known shapes leaves mShape null and reads no payload, so only two bytes are consumed. A
    /// circle, for example, consumes 2 + 12 = 14 bytes.
    /// </summary>
    internal void ReadBinary(IspReader br)
    {
      mOperation = (SolmetorCompositeOperation)br.ReadByte();
      SolmetorCompositeShapeType type = (SolmetorCompositeShapeType)br.ReadByte();
      CreateShape(type);
      if (mShape != null)
      {
        mShape.ReadBinary(br);
      }
    }

    /// <summary>
    /// A null subregion throws here. A subregion without a shape still writes both bytes, with type
    /// None.
    /// </summary>
    internal static void WriteBinary(IspWriter bw, SolmetorCompositeSubregion subregion)
    {
      if (subregion == null)
      {
        throw new NullReferenceException();
      }
      bw.Write((byte)subregion.Operation);
      bw.Write((byte)subregion.ShapeType);
      if (subregion.mShape != null)
      {
        subregion.mShape.WriteBinary(bw);
      }
    }

    /// <summary>
    /// The two header bytes are always counted, even for null. Example: a 5-point polygon needs 2 +
    /// 4 + 5 × 8 = 46 bytes.
    /// </summary>
    internal static uint WriteBufferSizeRequired(SolmetorCompositeSubregion subregion)
    {
      uint bufSize = 2; // Operation and ShapeType sizes
      if (subregion != null && subregion.mShape != null)
      {
        bufSize += subregion.mShape.WriteBufferSizeRequired();
      }
      return bufSize;
    }

    /// <summary>
    /// Creates an empty wrapper for the type read from the stream. ReadBinary then fills it, so
    /// this must run before the shape's ReadBinary.
    /// </summary>
    private void CreateShape(SolmetorCompositeShapeType type)
    {
      switch (type)
      {
        case SolmetorCompositeShapeType.PolygonType:
          mShape = new Polygon();
          break;

        case SolmetorCompositeShapeType.RegionType:
          mShape = new Region();
          break;

        case SolmetorCompositeShapeType.CircleType:
          mShape = new Circle();
          break;

        case SolmetorCompositeShapeType.AnnulusType:
          mShape = new Annulus();
          break;

        default:
          mShape = null;
          break;
      }
    }

    /// <summary>
    /// Wire format: a uint point count followed by a row and column float for each point.
    /// </summary>
    private class Polygon : ISubregionShape
    {
      readonly SolmetorGraphicPolygon mGraphic;

      public Polygon()
      {
        mGraphic = new SolmetorGraphicPolygon();
      }

      public Polygon(SolmetorGraphicPolygon polygon)
      {
        mGraphic = new SolmetorGraphicPolygon(polygon);
      }

      SolmetorCompositeShapeType ISubregionShape.ShapeType
      {
        get
        {
          return SolmetorCompositeShapeType.PolygonType;
        }
      }

      ISolmetorEditableGraphic ISubregionShape.EditableGraphic
      {
        get
        {
          return mGraphic;
        }
      }

      SolmetorGraphic ISubregionShape.InSightGraphic
      {
        get
        {
          return mGraphic;
        }
      }

      void ISubregionShape.ReadBinary(IspReader br)
      {
        uint numPoints = br.ReadUInt32();
        List<SolmetorImageLocation> points = new List<SolmetorImageLocation>();
        for (uint i = 0; i < numPoints; ++i)
        {
          float row = br.ReadSingle();
          float col = br.ReadSingle();
          points.Add(new SolmetorImageLocation(row, col));
        }
        // The stream's points replace the polygon's point array as a whole. A count of zero leaves
        // it empty.
        mGraphic.Points = points.ToArray();
      }

      void ISubregionShape.WriteBinary(IspWriter bw)
      {
        System.Collections.Generic.List<SolmetorImageLocation> pointList = mGraphic.PointList;
        // Both limits are checked before anything is written, so a rejected polygon writes no
        // partial data. Valid counts are 3 to 100.
        if (pointList.Count > 100)
        {
          throw new ArgumentException(string.Format(Resources.InSight.PolygonMaximumPoints, 100));
        }
        if (pointList.Count < 3)
        {
          throw new ArgumentException(string.Format(Resources.InSight.PolygonMinimumPoints, 3));
        }

        bw.Write((uint)pointList.Count);
        for (int i = 0; i < pointList.Count; ++i)
        {
          // Row and Column are narrowed to float to match the four-byte fields that ReadBinary
          // reads back.
          bw.Write((float)pointList[i].Row);
          bw.Write((float)pointList[i].Column);
        }
      }

      /// <summary>
      /// This is 4 bytes for the count plus 8 per point. Example: 3 points give 4 + 24 = 28. The
      /// point limits are not applied here.
      /// </summary>
      uint ISubregionShape.WriteBufferSizeRequired()
      {
        int bufSize = 4; // For PointList size
        bufSize += 8 * mGraphic.PointList.Count;
        return (uint)bufSize;
      }

      /// <summary>
      /// Clones the graphic and wraps the clone, so the new wrapper gets its own graphic.
      /// </summary>
      ISubregionShape ISubregionShape.Clone()
      {
        return new Polygon((SolmetorGraphicPolygon)mGraphic.Clone());
      }
    }

    /// <summary>
    /// Wire format: six floats in the order row, column, height, width, angle, curve. ReadBinary
    /// and WriteBinary must keep that order.
    /// </summary>
    private class Region : ISubregionShape
    {
      readonly SolmetorGraphicRegion mGraphic;

      public Region()
      {
        mGraphic = new SolmetorGraphicRegion();
      }

      public Region(SolmetorGraphicRegion region)
      {
        mGraphic = new SolmetorGraphicRegion(region);
      }

      SolmetorCompositeShapeType ISubregionShape.ShapeType
      {
        get
        {
          return SolmetorCompositeShapeType.RegionType;
        }
      }

      ISolmetorEditableGraphic ISubregionShape.EditableGraphic
      {
        get
        {
          return mGraphic;
        }
      }

      SolmetorGraphic ISubregionShape.InSightGraphic
      {
        get
        {
          return mGraphic;
        }
      }

      void ISubregionShape.ReadBinary(IspReader br)
      {
        SolmetorImageLocation center = new SolmetorImageLocation();
        center.Row = br.ReadSingle();
        center.Column = br.ReadSingle();
        mGraphic.Location = center;
        mGraphic.Height = br.ReadSingle();
        mGraphic.Width = br.ReadSingle();
        mGraphic.Angle = br.ReadSingle();
        mGraphic.Curve = br.ReadSingle();
      }

      void ISubregionShape.WriteBinary(IspWriter bw)
      {
        bw.Write((float)mGraphic.Location.Row);
        bw.Write((float)mGraphic.Location.Column);
        bw.Write((float)mGraphic.Height);
        bw.Write((float)mGraphic.Width);
        bw.Write((float)mGraphic.Angle);
        bw.Write((float)mGraphic.Curve);
      }

      uint ISubregionShape.WriteBufferSizeRequired()
      {
        return 24; // Size of 6 floats
      }

      ISubregionShape ISubregionShape.Clone()
      {
        return new Region((SolmetorGraphicRegion)mGraphic.Clone());
      }
    }

    /// <summary>
    /// Wire format: three floats in the order center row, center column, radius.
    /// </summary>
    private class Circle : ISubregionShape
    {
      readonly SolmetorGraphicCircle mGraphic;

      public Circle()
      {
        mGraphic = new SolmetorGraphicCircle();
      }

      public Circle(SolmetorGraphicCircle region)
      {
        mGraphic = new SolmetorGraphicCircle(region);
      }

      SolmetorCompositeShapeType ISubregionShape.ShapeType
      {
        get
        {
          return SolmetorCompositeShapeType.CircleType;
        }
      }

      ISolmetorEditableGraphic ISubregionShape.EditableGraphic
      {
        get
        {
          return mGraphic;
        }
      }

      SolmetorGraphic ISubregionShape.InSightGraphic
      {
        get
        {
          return mGraphic;
        }
      }

      void ISubregionShape.ReadBinary(IspReader br)
      {
        SolmetorImageLocation center = new SolmetorImageLocation();
        center.Row = br.ReadSingle();
        center.Column = br.ReadSingle();
        mGraphic.Center = center;
        mGraphic.Radius = br.ReadSingle();
      }

      void ISubregionShape.WriteBinary(IspWriter bw)
      {
        bw.Write((float)mGraphic.Center.Row);
        bw.Write((float)mGraphic.Center.Column);
        bw.Write((float)mGraphic.Radius);
      }

      uint ISubregionShape.WriteBufferSizeRequired()
      {
        return 12; // Size of 3 floats
      }

      ISubregionShape ISubregionShape.Clone()
      {
        return new Circle((SolmetorGraphicCircle)mGraphic.Clone());
      }
    }

    /// <summary>
    /// Wire format: four floats in the order center row, center column, inner radius, outer radius.
    /// </summary>
    private class Annulus : ISubregionShape
    {
      readonly SolmetorGraphicAnnulus mGraphic;

      public Annulus()
      {
        mGraphic = new SolmetorGraphicAnnulus();
      }

      public Annulus(SolmetorGraphicAnnulus region)
      {
        mGraphic = new SolmetorGraphicAnnulus(region);
      }

      SolmetorCompositeShapeType ISubregionShape.ShapeType
      {
        get
        {
          return SolmetorCompositeShapeType.AnnulusType;
        }
      }

      ISolmetorEditableGraphic ISubregionShape.EditableGraphic
      {
        get
        {
          return mGraphic;
        }
      }

      SolmetorGraphic ISubregionShape.InSightGraphic
      {
        get
        {
          return mGraphic;
        }
      }

      void ISubregionShape.ReadBinary(IspReader br)
      {
        SolmetorImageLocation center = new SolmetorImageLocation();
        center.Row = br.ReadSingle();
        center.Column = br.ReadSingle();
        mGraphic.Center = center;
        float innerRadius = br.ReadSingle();
        float outerRadius = br.ReadSingle();
        // The radii are swapped if needed so that the inner radius is never larger than the outer
        // one. Example: reading 10 then 5 stores inner 5 and outer 10. Equal values take the else
        // branch with the same result.
        if (innerRadius < outerRadius)
        {
          mGraphic.InnerRadius = innerRadius;
          mGraphic.OuterRadius = outerRadius;
        }
        else
        {
          mGraphic.InnerRadius = outerRadius;
          mGraphic.OuterRadius = innerRadius;
        }
      }

      /// <summary>
      /// Writes the radii as currently stored, with no reordering.
      /// </summary>
      void ISubregionShape.WriteBinary(IspWriter bw)
      {
        bw.Write((float)mGraphic.Center.Row);
        bw.Write((float)mGraphic.Center.Column);
        bw.Write((float)mGraphic.InnerRadius);
        bw.Write((float)mGraphic.OuterRadius);
      }

      uint ISubregionShape.WriteBufferSizeRequired()
      {
        return 16; // Size of 4 floats
      }

      ISubregionShape ISubregionShape.Clone()
      {
        return new Annulus((SolmetorGraphicAnnulus)mGraphic.Clone());
      }
    }

    /// <summary>
    /// Each wrapper's ShapeType must equal the case that CreateShape uses for it, or a round trip
    /// would build the wrong wrapper.
    /// </summary>
    private interface ISubregionShape
    {
      SolmetorCompositeShapeType ShapeType { get; }
      ISolmetorEditableGraphic EditableGraphic { get; }
      SolmetorGraphic InSightGraphic { get; }
      void ReadBinary(IspReader br);
      void WriteBinary(IspWriter bw);
      uint WriteBufferSizeRequired();
      ISubregionShape Clone();
    }
  }
}
