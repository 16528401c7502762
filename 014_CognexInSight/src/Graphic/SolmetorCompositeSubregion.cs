/*
 * Pairs a compositing operation with one shape held behind a private interface, and moves that
 * pair to and from the binary stream. Polygon, Region, Circle and Annulus each wrap their own
 * graphic object and know how to read and write its fields, report their byte size and clone
 * themselves. Reading takes an operation byte and a shape-type byte, lets CreateShape make an
 * empty shape of that type, then has the shape read its own fields. Writing emits the same two
 * bytes and then the shape's fields, and WriteBufferSizeRequired must give the same byte count
 * that WriteBinary writes. A null mShape stands for a subregion with no shape, and the public
 * properties then return null or None.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
  /// <summary>
  /// Class that stores a subregion (region, polygon, circle, annulus)
  /// and its applicable compositing operation (add, subtract, intersect).
  /// </summary>
  [GuidAttribute("778A5433-3FC4-47a6-B4C6-45F29BB0FCE1")]
  public class SolmetorCompositeSubregion
  {
    #region Composite Subregion Shape
    /// <summary>
    /// Every shape kind implements this, so the subregion can read, write, size and clone any shape
    /// without knowing which kind it holds.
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

    private class Polygon : ISubregionShape
    {
      private readonly SolmetorGraphicPolygon mGraphic;

      /// <summary>
      /// Builds the empty polygon that CreateShape needs before ReadBinary fills in the points.
      /// </summary>
      public Polygon()
      {
        mGraphic = new SolmetorGraphicPolygon();
      }

      /// <summary>
      /// Wraps a new polygon built from the argument rather than the argument itself, so later
      /// edits to the caller's polygon do not reach this subregion.
      /// </summary>
      public Polygon(SolmetorGraphicPolygon polygon)
      {
        mGraphic = new SolmetorGraphicPolygon(polygon);
      }

      SolmetorCompositeShapeType ISubregionShape.ShapeType
      {
        get { return SolmetorCompositeShapeType.PolygonType; }
      }

      ISolmetorEditableGraphic ISubregionShape.EditableGraphic
      {
        get { return mGraphic; }
      }

      SolmetorGraphic ISubregionShape.InSightGraphic
      {
        get { return mGraphic; }
      }

      void ISubregionShape.ReadBinary(IspReader br)
      {
        // The layout is a point count followed by that many float pairs, in the same order
        // WriteBinary writes Row and then Column.
        uint numT = br.ReadUInt32();

        List<SolmetorImageLocation> points = new List<SolmetorImageLocation>();

        for (int i = 0; i < numT; ++i)
        {
          float T = br.ReadSingle();
          float S = br.ReadSingle();

          points.Add(new SolmetorImageLocation(T, S));
        }

        // Replaces the whole point list at once instead of adding to the existing one.
        mGraphic.Points = points.ToArray();
      }

      void ISubregionShape.WriteBinary(IspWriter bw)
      {
        List<SolmetorImageLocation> points = mGraphic.PointList;
        // The 3 to 100 point limit is checked only when writing, and before any byte goes out, so
        // a polygon with 2 points throws and writes no partial record.
        if (points.Count > 100)
          throw new ArgumentException(Cognex.InSight.Internal.Resources.Strings.PolygonMaximumPoints(100));
        if (points.Count < 3)
          throw new ArgumentException(Cognex.InSight.Internal.Resources.Strings.PolygonMinimumPoints(3));
        bw.Write((uint)points.Count);
        for (int i = 0; i < points.Count; ++i)
        {
          bw.Write((float)points[i].Row);
          bw.Write((float)points[i].Column);
        }
      }

      uint ISubregionShape.WriteBufferSizeRequired()
      {
        // The size is 4 bytes for the count plus 8 bytes per point for two floats, so a 5-point
        // polygon needs 4 + 40 = 44 bytes.
        int sizeRequired = 4 + 8 * mGraphic.PointList.Count;
        return (uint)sizeRequired;
      }

      ISubregionShape ISubregionShape.Clone()
      {
        // The result passes through the wrapping constructor, so the returned shape never shares
        // mGraphic with this one.
        ISubregionShape shape = new Polygon((SolmetorGraphicPolygon)mGraphic.Clone());
        return shape;
      }
    }

    private class Region : ISubregionShape
    {
      private readonly SolmetorGraphicRegion mGraphic;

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
        get { return SolmetorCompositeShapeType.RegionType; }
      }

      ISolmetorEditableGraphic ISubregionShape.EditableGraphic
      {
        get { return mGraphic; }
      }

      SolmetorGraphic ISubregionShape.InSightGraphic
      {
        get { return mGraphic; }
      }

      void ISubregionShape.ReadBinary(IspReader br)
      {
        // The six floats arrive as row, column, height, width, angle and curve, and this must stay
        // in the same order as WriteBinary below.
        SolmetorImageLocation location = default(SolmetorImageLocation);
        location.Row = br.ReadSingle();
        location.Column = br.ReadSingle();
        mGraphic.Location = location;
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
        // Six floats take 24 bytes, which matches the six writes in WriteBinary.
        return sizeof(float) * 6;
      }

      ISubregionShape ISubregionShape.Clone()
      {
        ISubregionShape shape = new Region((SolmetorGraphicRegion)mGraphic.Clone());
        return shape;
      }
    }

    private class Circle : ISubregionShape
    {
      private readonly SolmetorGraphicCircle mGraphic;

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
        get { return SolmetorCompositeShapeType.CircleType; }
      }

      ISolmetorEditableGraphic ISubregionShape.EditableGraphic
      {
        get { return mGraphic; }
      }

      SolmetorGraphic ISubregionShape.InSightGraphic
      {
        get { return mGraphic; }
      }

      void ISubregionShape.ReadBinary(IspReader br)
      {
        // A circle is three floats, row, column and radius, which is 12 bytes on the wire.
        SolmetorImageLocation center = default(SolmetorImageLocation);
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
        return sizeof(float) * 3;
      }

      ISubregionShape ISubregionShape.Clone()
      {
        ISubregionShape shape = new Circle((SolmetorGraphicCircle)mGraphic.Clone());
        return shape;
      }
    }

    private class Annulus : ISubregionShape
    {
      private readonly SolmetorGraphicAnnulus mGraphic;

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
        get { return SolmetorCompositeShapeType.AnnulusType; }
      }

      ISolmetorEditableGraphic ISubregionShape.EditableGraphic
      {
        get { return mGraphic; }
      }

      SolmetorGraphic ISubregionShape.InSightGraphic
      {
        get { return mGraphic; }
      }

      void ISubregionShape.ReadBinary(IspReader br)
      {
        SolmetorImageLocation center = default(SolmetorImageLocation);
        center.Row = br.ReadSingle();
        center.Column = br.ReadSingle();
        mGraphic.Center = center;
        float radius1 = br.ReadSingle();
        float radius2 = br.ReadSingle();
        // The two radii are sorted so that the inner one is never larger. For example, reading 10
        // and then 4 gives inner 4 and outer 10, and equal values give the same number for both.
        if (radius1 < radius2)
        {
          mGraphic.InnerRadius = radius1;
          mGraphic.OuterRadius = radius2;
        }
        else
        {
          mGraphic.InnerRadius = radius2;
          mGraphic.OuterRadius = radius1;
        }
      }

      void ISubregionShape.WriteBinary(IspWriter bw)
      {
        bw.Write((float)mGraphic.Center.Row);
        bw.Write((float)mGraphic.Center.Column);
        // Inner is always written before outer, whatever order the radii were read in.
        bw.Write((float)mGraphic.InnerRadius);
        bw.Write((float)mGraphic.OuterRadius);
      }

      uint ISubregionShape.WriteBufferSizeRequired()
      {
        // Four floats, center row and column plus two radii, take 16 bytes.
        return sizeof(float) * 4;
      }

      ISubregionShape ISubregionShape.Clone()
      {
        ISubregionShape shape = new Annulus((SolmetorGraphicAnnulus)mGraphic.Clone());
        return shape;
      }
    }
    #endregion CompositeSubregionShape

    private SolmetorCompositeOperation mOperation;
    /// <summary>
    /// Null means the subregion has no shape, either from the internal constructor or because an
    /// unknown shape type was read.
    /// </summary>
    private ISubregionShape mShape = null;

    /// <summary>
    /// Only code inside the library can create this shapeless subregion, which defaults to
    /// Subtract.
    /// </summary>
    internal SolmetorCompositeSubregion()
    {
      mOperation = SolmetorCompositeOperation.Subtract;
      mShape = null;
    }

    /// <summary>
    /// Constructs a SolmetorCompositeSubregion from a graphic region (rotated rectangle) and a
    /// compositing operation.
    /// </summary>
    /// <param name="region">graphic region</param>
    /// <param name="operation">compositing operation</param>
    public SolmetorCompositeSubregion(SolmetorGraphicRegion region, SolmetorCompositeOperation operation)
    {
      mOperation = operation;
      mShape = new Region(region);
    }

    /// <summary>
    /// Constructs a SolmetorCompositeSubregion from a graphic polygon and a compositing operation.
    /// </summary>
    /// <param name="polygon">graphic polygon</param>
    /// <param name="operation">compositing operation</param>
    public SolmetorCompositeSubregion(SolmetorGraphicPolygon polygon, SolmetorCompositeOperation operation)
    {
      mOperation = operation;
      mShape = new Polygon(polygon);
    }

    /// <summary>
    /// Constructs a SolmetorCompositeSubregion from a graphic circle and a compositing operation.
    /// </summary>
    /// <param name="circle">a graphic circle</param>
    /// <param name="operation">compositing operation</param>
    public SolmetorCompositeSubregion(SolmetorGraphicCircle circle, SolmetorCompositeOperation operation)
    {
      mOperation = operation;
      mShape = new Circle(circle);
    }

    /// <summary>
    /// Constructs a SolmetorCompositeSubregion from a graphic Annulus and a compositing operation.
    /// </summary>
    /// <param name="annulus">a graphic annulus</param>
    /// <param name="operation">compositing operation</param>
    public SolmetorCompositeSubregion(SolmetorGraphicAnnulus annulus, SolmetorCompositeOperation operation)
    {
      mOperation = operation;
      mShape = new Annulus(annulus);
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="src">composite subregion to copy</param>
    public SolmetorCompositeSubregion(SolmetorCompositeSubregion src)
    {
      // Cloning the shape gives the copy its own graphic, so editing one subregion's graphic does
      // not change the other.
      mOperation = src.Operation;
      if (src.mShape != null)
        mShape = src.mShape.Clone();
      else
        mShape = null;
    }

    /// <summary>
    /// The whole state, operation and shape, comes from the stream.
    /// </summary>
    internal SolmetorCompositeSubregion(IspReader br)
    {
      ReadBinary(br);
    }

    /// <summary>
    /// Gets an ISolmetorEditableGraphic interface to the graphic.
    /// Returns null if the SolmetorCompositeSubregion is not initialized.
    /// </summary>
    public ISolmetorEditableGraphic EditableGraphic
    {
      get
      {
        if (mShape == null)
          return null;
        return mShape.EditableGraphic;
      }
    }

    /// <summary>
    /// Gets the graphic.
    /// Returns null if the SolmetorCompositeSubregion is not initialized.
    /// To edit the graphic, use th EditableGraphic property.
    /// </summary>
    public SolmetorGraphic InSightGraphic
    {
      get
      {
        if (mShape == null)
          return null;
        return mShape.InSightGraphic;
      }
    }

    /// <summary>
    /// Gets the type of shape of this subregion.
    /// Returns None if the SolmetorCompositeSubregion is not initialized.
    /// </summary>
    public SolmetorCompositeShapeType ShapeType
    {
      get
      {
        if (mShape == null)
          return SolmetorCompositeShapeType.None;
        return mShape.ShapeType;
      }
    }

    /// <summary>
    /// Gets or sets the compositing operation.
    /// </summary>
    public SolmetorCompositeOperation Operation
    {
      get { return mOperation; }
      set { mOperation = value; }
    }

    internal void ReadBinary(IspReader br)
    {
      // Each record starts with the operation byte and then the shape-type byte, both cast
      // straight to their enums.
      Operation = (SolmetorCompositeOperation)br.ReadByte();

      SolmetorCompositeShapeType objectType = (SolmetorCompositeShapeType)br.ReadByte();

      // Any earlier shape is dropped. For an unrecognized type mShape becomes null and no more
      // bytes are read for this record.
      CreateShape(objectType);
      if (mShape != null)
        mShape.ReadBinary(br);
    }

    internal static void WriteBinary(IspWriter bw, SolmetorCompositeSubregion subregion)
    {
      // A null subregion throws before any byte is written.
      if (subregion == null)
        throw new NullReferenceException();

      bw.Write((byte)subregion.Operation);
      // With no shape, ShapeType gives None and only these two bytes are written, which matches
      // the size that WriteBufferSizeRequired reports.
      bw.Write((byte)subregion.ShapeType);
      if (subregion.mShape != null)
        subregion.mShape.WriteBinary(bw);
    }

    internal static UInt32 WriteBufferSizeRequired(SolmetorCompositeSubregion subregion)
    {
      // Two header bytes come before the shape data, so a circle subregion needs 2 + 12 = 14 bytes
      // and a shapeless one needs 2.
      uint bufferSize = 2 * sizeof(byte);
      if (subregion != null && subregion.mShape != null)
        bufferSize += subregion.mShape.WriteBufferSizeRequired();
      return bufferSize;
    }

    private void CreateShape(SolmetorCompositeShapeType type)
    {
      // Each recognized type maps to an empty shape of that kind, and ReadBinary then fills it in.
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
  }
}
