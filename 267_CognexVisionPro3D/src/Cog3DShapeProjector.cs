/*
 * Turns points into 2D graphics placed at their image positions, and keeps two native parameter
 * blocks alongside managed drawing settings. The 3D-point Execute optionally maps points into
 * physical 3D space with a rigid transform, projects each one into raw 2D image coordinates
 * through a camera calibration, and passes the result to the 2D-point Execute. That overload
 * clones an exemplar circle, rectangle or point marker once per point and centers the clone on the
 * point. It then optionally applies this projector's color, line style and line width, and appends
 * the clone to the caller's graphic collection. The deserialization constructor allocates and
 * restores the native blocks, and GetObjectData writes them out again.
 */
namespace Cognex.VisionPro3D {
    // Projects 3D shapes onto a 2D image.

    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    
[Serializable()]
public partial class Cog3DShapeProjector : CogSerializableObjectBase, System.IDisposable {
    
    [NonSerialized()]
    private bool mIsDisposed;
    
    /// <summary>
    /// Native projection parameters, allocated as 40 bytes in the constructor. The block is not
    /// serialized as a field; it is written and read through the Module1 store and restore calls.
    /// </summary>
    [NonSerialized()]
    private unsafe cc3DShapeProjectParams* mNorbelorProjectParams;

    /// <summary>
    /// Native graphic properties, allocated as 64 bytes and serialized the same way as the
    /// projection parameters.
    /// </summary>
    [NonSerialized()]
    private unsafe ccGraphicProps* mNorbelorGraphicProps;

    /// <summary>
    /// Managed drawing settings, applied to each created shape only when the caller asks for the
    /// projector's graphic properties. The constructor defaults them to cyan, solid and a width of
    /// 1.
    /// </summary>
    private Cognex.VisionPro.CogColorConstants mColor;
    
    private Cognex.VisionPro.CogGraphicLineStyleConstants mLineStyle;
    
    private int mLineWidthInScreenPixels;
    
    /// <summary>
    /// Both native accessors reject a disposed projector. They report a null block, which a failed
    /// allocation leaves behind, as an internal error.
    /// </summary>
    private unsafe cc3DShapeProjectParams* GetNORBELORProjectParams() {
      if (this.mIsDisposed) {
        throw new System.ObjectDisposedException("GetNORBELORProjectParams");
      }
      cc3DShapeProjectParams* result = this.mNorbelorProjectParams;
      if ((result == ((cc3DShapeProjectParams*)(0)))) {
        throw new Cog3DInternalErrorException("Internal error");
      }
      return result;
    }

    private unsafe ccGraphicProps* GetNORBELORGraphicProps() {
      if (this.mIsDisposed) {
        throw new System.ObjectDisposedException("GetNORBELORGraphicsProps");
      }
      ccGraphicProps* result = this.mNorbelorGraphicProps;
      if ((result == ((ccGraphicProps*)(0)))) {
        throw new Cog3DInternalErrorException("Internal error");
      }
      return result;
    }
    
  protected unsafe Cog3DShapeProjector(SerializationInfo info, 
          StreamingContext ctxt) : 
          base(info, ctxt) {
    
    mNorbelorProjectParams = (( cc3DShapeProjectParams*)(0));
    mNorbelorGraphicProps = (( ccGraphicProps*)(0));
    mColor = Cognex.VisionPro.CogColorConstants.Cyan;
    mLineStyle = Cognex.VisionPro.CogGraphicLineStyleConstants.Solid;
    mLineWidthInScreenPixels = 1;
    cc3DShapeProjectParams* projectParamsMemory = (  cc3DShapeProjectParams*)global::Module1.@new(40UL);
    bool projectParamsDone = false;
    cc3DShapeProjectParams* projectParams;
    try {
      // If allocation returns null, the field stays null, and GetNORBELORProjectParams reports this
      // later as an internal error rather than failing here.
      if ((projectParamsMemory != ((cc3DShapeProjectParams*)(0)))) {
        projectParams = global::Module1.NewShapeProjectParams(projectParamsMemory);
        projectParamsDone = true;
      }
      else {
        projectParams = ((cc3DShapeProjectParams*)(0));
        projectParamsDone = true;
      }
    }
    finally {
      // The done flag is still false only when the native initializer threw, so only that case
      // frees the raw memory; on success, ownership passes to mNorbelorProjectParams.
      if ((projectParamsDone == false)) {
        global::Module1.delete(((void*)(projectParamsMemory)), 40UL);
      }
    }
    this.mNorbelorProjectParams = projectParams;
    // The graphic-properties block follows the same allocate, initialize and free-on-throw pattern
    // as the projection parameters, with 64 bytes.
    ccGraphicProps* graphicPropsMemory = (  ccGraphicProps*)global::Module1.@new(64UL);
    bool graphicPropsDone = false;
    ccGraphicProps* graphicProps;
    try {
      if ((graphicPropsMemory != ((ccGraphicProps*)(0)))) {
        graphicProps = global::Module1.NewGraphicPropsVector(graphicPropsMemory, 1);
        graphicPropsDone = true;
      }
      else {
        graphicProps = ((ccGraphicProps*)(0));
        graphicPropsDone = true;
      }
    }
    finally {
      if ((graphicPropsDone == false)) {
        global::Module1.delete(((void*)(graphicPropsMemory)), 64UL);
      }
    }
    this.mNorbelorGraphicProps = graphicProps;
    // Restoring happens only after both blocks exist, and it uses the same key strings
    // GetObjectData writes. Renaming a key on one side breaks the round trip.
    global::Module1.RestoreShapeProjectParams(((string)("cc3DShapeProjectParams")), this.mNorbelorProjectParams, info, ctxt);
    global::Module1.RestoreGraphicProps(((string)("ccGraphicProps")), this.mNorbelorGraphicProps, info, ctxt);
    // Keeps this object alive until the native restores return, so the finalizer cannot run
    // mid-call.
    System.GC.KeepAlive(this);
  }

    ~Cog3DShapeProjector() {
        this.Dispose(false);
    }

    private void _Dispose() {
        this.ReleaseResources();
    }
    
    /// <summary>
    /// Neither accessor checks for disposal. Values below 1, such as 0 or -2, throw
    /// ArgumentException, so any width set through this property is at least 1.
    /// </summary>
    public virtual int LineWidthInScreenPixels {
        get {
            return this.mLineWidthInScreenPixels;
      }
        set {
            if ((value < 1)) {
                throw new System.ArgumentException("lineWidthInScreenPixels can not be less than 1.");
            }
            this.mLineWidthInScreenPixels = value;
      }
    }

    public virtual Cognex.VisionPro.CogGraphicLineStyleConstants LineStyle {
        get {
            return this.mLineStyle;
        }
        set {
            this.mLineStyle = value;
        }
    }

    /// <summary>
    /// A null for the points, calibration, exemplar or collection throws ArgumentNullException. A
    /// null transform is allowed and means the points are already in physical 3D space.
    /// </summary>
    public void Execute(Cog3DVect3Collection pointsAny3D, Cog3DTransformRigid phys3DFromAny3D, Cog3DCameraCalibration raw2DFromPhys3D, Cognex.VisionPro.ICogGraphic exemplarShape, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool usingGraphicPropertiesOfShapeProjector, Cognex.VisionPro.CogGraphicCollection graphicCollection) {
      if ((pointsAny3D == null)) {
        throw new System.ArgumentNullException("pointsAny3D");
      }
      if ((raw2DFromPhys3D == null)) {
        throw new System.ArgumentNullException("raw2DFromPhys3D");
      }
      if ((exemplarShape == null)) {
        throw new System.ArgumentNullException("exemplarShape");
      }
      if ((graphicCollection == null)) {
        throw new System.ArgumentNullException("graphicCollection");
      }
      int i;
        Cog3DVect3Collection points;
        if ((phys3DFromAny3D == null)) {
            points = pointsAny3D;
        }
        else {
            points = phys3DFromAny3D.MapPoints(pointsAny3D);
        }
      Cog3DVect2Collection projectedPoints = new Cog3DVect2Collection();
      // Projection keeps the input order, so the graphic created for point i is appended in the
      // same relative position as that point.
      for (i = 0; (i < points.Count); i = (i + 1)) {
        Cog3DVect3 point = points[i];
        Cog3DVect2 projectedPoint = raw2DFromPhys3D.MapPointFromPhys3DToRaw2D(point);
        projectedPoints.Add(projectedPoint);
        }
      this.Execute(projectedPoints, exemplarShape, usingGraphicPropertiesOfShapeProjector, graphicCollection);
    }

    public void Execute(Cog3DVect2Collection pointsRaw2D, Cognex.VisionPro.ICogGraphic exemplarShape, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool usingGraphicPropertiesOfShapeProjector, Cognex.VisionPro.CogGraphicCollection graphicCollection) {
      if ((pointsRaw2D == null)) {
        throw new System.ArgumentNullException("pointsRaw2D");
      }
      if ((exemplarShape == null)) {
        throw new System.ArgumentNullException("exemplarShape");
      }
      if ((graphicCollection == null)) {
        throw new System.ArgumentNullException("graphicCollection");
      }
      int i;
      int result = 0;
      Cognex.VisionPro.CogCircle keepCircle;
      Cognex.VisionPro.CogRectangle keepRectangle;
      Cognex.VisionPro.CogPointMarker keepPointMarker;
      // Each accepted exemplar type sets its own bit (circle 1, rectangle 16, point marker 256),
      // and the switch below handles exactly these values. A CogCircle gives result 1; it fails
      // the point-marker test, but result is nonzero, so nothing is thrown and case 1 is selected.
      // An exemplar matching none of the three leaves result at 0 and throws.
      if ((exemplarShape is Cognex.VisionPro.CogCircle)) {
        result = (result | 1);
        }
      if ((exemplarShape is Cognex.VisionPro.CogRectangle)) {
        result = (result | 16);
        }
        if ((exemplarShape is Cognex.VisionPro.CogPointMarker)) {
            result = (result | 256);
        }
        else if ((result == 0)) {
            throw new System.ArgumentException("exemplarShape must be of Type CogCircle, CogRectangle, or CogPointMarker.");
       }
      // An empty point collection adds nothing and returns without error.
      for (i = 0; (i < pointsRaw2D.Count); i = (i + 1)) {
            Cognex.VisionPro.ICogGraphic newShape = null;
        switch (result) {
          case 1:
                    // Each point gets its own copy of the exemplar, so this method never moves the
                    // exemplar or adds it to the collection.
                    keepCircle = new Cognex.VisionPro.CogCircle(((Cognex.VisionPro.CogCircle)(exemplarShape)));
                    Cog3DVect2 point = pointsRaw2D[i];
                    keepCircle.CenterX = point.X;
                    Cog3DVect2 point0 = pointsRaw2D[i];
                    keepCircle.CenterY = point0.Y;
                    newShape = keepCircle;
            break;
          case 16:
                    keepRectangle = new Cognex.VisionPro.CogRectangle(((Cognex.VisionPro.CogRectangle)(exemplarShape)));
                    Cog3DVect2 point1 = pointsRaw2D[i];
                    Cog3DVect2 point2 = pointsRaw2D[i];
                    // The center comes from the point, while the width and height are taken from
                    // the exemplar, so only the position differs between clones.
                    keepRectangle.SetCenterWidthHeight(point2.X, point1.Y, ((Cognex.VisionPro.CogRectangle)(exemplarShape)).Width, ((Cognex.VisionPro.CogRectangle)(exemplarShape)).Height);
                    newShape = keepRectangle;
                    break;
                case 256:
                    keepPointMarker = new Cognex.VisionPro.CogPointMarker(((Cognex.VisionPro.CogPointMarker)(exemplarShape)));
                    Cog3DVect2 point3 = pointsRaw2D[i];
                    keepPointMarker.X = point3.X;
                    Cog3DVect2 point4 = pointsRaw2D[i];
                    keepPointMarker.Y = point4.Y;
                    newShape = keepPointMarker;
                    break;
        }
        // newShape stays null only when result matched no case, and then nothing is added for that
        // point.
        if ((newShape != null)) {
            // When this is false, each clone keeps the color, line style and line width copied
            // from the exemplar.
            if (usingGraphicPropertiesOfShapeProjector) {
                newShape.Color = this.mColor;
                newShape.LineStyle = this.mLineStyle;
                newShape.LineWidthInScreenPixels = this.mLineWidthInScreenPixels;
            }
          graphicCollection.Add(newShape);
        }
      }
        }

    /// <summary>
    /// The transform is passed through unchecked and may be null. Each shape is handed in list
    /// order to the Execute overload that takes one ICog3DShape, and all of them append to the same
    /// collection; an empty list adds nothing.
    /// </summary>
    public void Execute(List<ICog3DShape> shapesShape3D, Cog3DTransformRigid phys3DFromShape3D, Cog3DCameraCalibration raw2DFromPhys3D, Cognex.VisionPro.CogGraphicCollection graphicCollection) {
      if ((shapesShape3D == null)) {
        throw new System.ArgumentNullException("shapesShape3D");
      }
      if ((raw2DFromPhys3D == null)) {
        throw new System.ArgumentNullException("raw2DFromPhys3D");
      }
      if ((graphicCollection == null)) {
        throw new System.ArgumentNullException("graphicCollection");
      }
      int i;
      for (i = 0; (i < shapesShape3D.Count); i = (i + 1)) {
       this.Execute(shapesShape3D[i], phys3DFromShape3D, raw2DFromPhys3D, graphicCollection);
        }
    }
    
    /// <summary>
    /// Writes the base data first, then both native blocks under the keys the deserialization
    /// constructor reads.
    /// </summary>
    protected override unsafe void GetObjectData(SerializationInfo info, 
          StreamingContext ctxt) {
      if (this.mIsDisposed) {
        throw new System.ObjectDisposedException("GetObjectData");
      }
      base.GetObjectData(info, ctxt);
      global::Module1.StoreShapeProjectParams(((string)("cc3DShapeProjectParams")), this.mNorbelorProjectParams, info, ctxt);
      global::Module1.StoreGraphicProps(((string)("ccGraphicProps")), this.mNorbelorGraphicProps, info, ctxt);
      System.GC.KeepAlive(this);
    }
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
        if (disposing) {
      this._Dispose();
        }
        else {
        this.ReleaseResources();
        }
    }
    /// <summary>
    /// Destructor for the object.
    /// </summary>
    public void Dispose() {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }

  }
}
