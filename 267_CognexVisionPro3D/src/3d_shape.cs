/*
 * Wraps native 3D geometry objects in managed classes: a rotation, a rigid transform, and line,
 * segment, ray, plane, rectangle, box, aligned box, circle and sphere shapes, plus a value type
 * pairing an axis with an angle. Each wrapper holds a non-serialized native pointer and a disposal
 * flag, and exposes the pointer through its GetNORBELOR, which rejects a disposed wrapper first
 * and a null pointer second. The transform constructors allocate raw native storage, construct the
 * object in place, and free the storage if construction throws; the rigid transform then caches
 * its rotation part in a managed wrapper. Dispose() routes both disposal paths to
 * ReleaseNativeResources and suppresses finalization. ToString on the shapes builds multi-line
 * text from their properties, leaving out the direction or normal for degenerate lines, rays and
 * planes.
 */
namespace Cognex.VisionPro3D
{
  using System;
  using System.Drawing;
  using System.Runtime.InteropServices;
  using Cognex.VisionPro;
  using Cognex.VisionPro.Implementation;

  /// <summary>
  /// An immutable pair of an axis vector and an angle. The fields are set only by the constructor
  /// and read through getters, so default(Cog3DAxisAngle) holds the default Cog3DVect3 axis and an
  /// angle of 0.
  /// </summary>
  [Serializable()]
  public struct Cog3DAxisAngle
  {
    private Cog3DVect3 mAxis;
    private double mAngle;

    public Cog3DAxisAngle(Cog3DVect3 axis, double angle)
    {
      mAxis = axis;
      mAngle = angle;
    }

    public Cog3DVect3 Axis
    {
      get
      {
        return mAxis;
      }          
    }

    public double Angle
    {
      get
      {
        return mAngle;
      }      
    }

    /// <summary>
    /// The axis is compared with Cog3DVect3's own == operator and the angle with exact double
    /// equality. So angles computed as 0.1 + 0.2 and written as 0.3 compare unequal, and a NaN
    /// angle makes a value unequal even to itself.
    /// </summary>
    public static Boolean operator == (Cog3DAxisAngle alpha, Cog3DAxisAngle beta)
    {
      return ((alpha.mAxis == beta.mAxis) && (alpha.mAngle == beta.mAngle));         
    }

    public static Boolean operator != (Cog3DAxisAngle alpha, Cog3DAxisAngle beta)
    {
      // Defined as the negation of == so that the two operators can never disagree.
      return !(alpha == beta);
    }

    /// <summary>
    /// Produces text such as " Axis is &lt;axis text&gt; angle is 1.5", with a leading space. The
    /// angle is formatted with the current culture, so a decimal comma can appear instead of a
    /// point.
    /// </summary>
    public override string ToString()
    {
      Cog3DVect3 axis;
      double angle;

      angle = mAngle;
      axis = mAxis;

      return " Axis is " + axis.ToString() +
          " angle is "  + angle.ToString();
    }
  }

  #region class Cog3DTransformRotation inteface

  [Serializable]
    public partial class Cog3DTransformRotation : CogSerializableObjectBase, ICog3DTransform
  {
      /// <summary>
      /// Native pointers and the disposal flag are excluded from serialization. A deserialized
      /// instance starts with a null native pointer, so GetNORBELOR throws until native state is
      /// rebuilt.
      /// </summary>
      [NonSerialized]
      bool mIsDisposed = false;
      [NonSerialized]
      private unsafe cc3DRotation* mNorbelorPtr = null;
            
      /// <summary>
      /// Because disposal is checked first, a disposed wrapper always reports
      /// ObjectDisposedException. Only a live wrapper whose native construction produced no pointer
      /// reports Cog3DInternalErrorException.
      /// </summary>
      internal unsafe cc3DRotation* GetNORBELOR()
      {
          if (mIsDisposed)
          {  
              throw new ObjectDisposedException("GetNORBELOR");
          }
          cc3DRotation* norbelorPtr = this.mNorbelorPtr;
          if (norbelorPtr == null)
          {
              throw new Cog3DInternalErrorException("Internal error");
          }
          return norbelorPtr;
      }

    #region Constructors
    public unsafe Cog3DTransformRotation() 
    {
      cc3DRotation* initialNORBELOR=null;
      this.mIsDisposed = false;
      this.mNorbelorPtr = null;
      // Raw native storage is allocated by NativeMethods.New and then constructed in place by
      // ConstructRotation, whose returned pointer becomes the wrapper's handle.
      cc3DRotation* ptr2 = (cc3DRotation*) NativeMethods.New(0x150);
      // Set to true only once ConstructRotation returns normally. If it throws, the finally block
      // deletes the raw allocation so it does not leak, and the exception still propagates out of
      // the constructor.
      bool constructed = false;
      try
      {
        if (ptr2 != null)
        {
          initialNORBELOR = NativeMethods.ConstructRotation(ptr2);
        }
        else
        {
          // A failed allocation leaves the native pointer null. Every later GetNORBELOR call then
          // throws Cog3DInternalErrorException instead of handing out a null pointer.
          initialNORBELOR = null;
        }
        constructed = true;
      }
      finally
      {
        if (!constructed && (ptr2 != null))
        {
          NativeMethods.Delete(ptr2);
        }
      }
      // Assigned only after the try/finally, so mNorbelorPtr never points at storage the finally
      // block may have deleted.
      this.mNorbelorPtr = initialNORBELOR;         
    }

    internal unsafe Cog3DTransformRotation(cc3DRotation* initialNORBELOR)
    {
      cc3DRotation* copiedNORBELOR=null;
      this.mIsDisposed = false;
      this.mNorbelorPtr = null;
      // The same allocate-then-construct pattern as the default constructor, but the native state
      // is copied from initialNORBELOR. The new wrapper owns its own native copy, and the caller keeps
      // ownership of initialNORBELOR.
      cc3DRotation* ptr2 = (cc3DRotation*) NativeMethods.New(0x150);
      bool constructed = false;
      try
      {
        if (ptr2 != null)
        {
          copiedNORBELOR = NativeMethods.ConstructRotation(ptr2 , initialNORBELOR );
        }
        else
        {
          copiedNORBELOR = null;
        }
        constructed = true;
      }
      finally
      {
        if (!constructed && (ptr2 != null))
        {
          NativeMethods.Delete(ptr2);
        }
      }
      // As in the default constructor, the field is written only after construction has either
      // finished or been skipped because the allocation was null.
      this.mNorbelorPtr = copiedNORBELOR;
    }
         
    #endregion

        /// <summary>
        /// The managed-disposal path; at present it does exactly what the finalizer path does,
        /// which is to call ReleaseNativeResources.
        /// </summary>
        private void InternalDispose()
        {
            ReleaseNativeResources();
        }
     
    /// <summary>
    /// Returns the inverse typed as the interface, so callers that hold only an ICog3DTransform can
    /// invert it. The disposal check runs before Inverse is reached.
    /// </summary>
    public virtual ICog3DTransform InverseBase() 
    {
      if (mIsDisposed)
      {  
          throw new ObjectDisposedException("InverseBase");
      }
      return this.Inverse();
    }

    /// <summary>
    /// Only the left operand is checked, for null and then for disposal. rhs goes to Compose as is,
    /// so a * b evaluates as a.Compose(b).
    /// </summary>
    public static Cog3DTransformRotation operator *(Cog3DTransformRotation rotation, Cog3DTransformRotation rhs)
    {
      if ( null == rotation)
          throw new ArgumentNullException("rotation");
      if (rotation.mIsDisposed)
          throw new ObjectDisposedException("rotation");
      return rotation.Compose(rhs);
    }
    
    /// <summary>
    /// Runs the same two checks on the left operand, then maps point3D through the rotation with
    /// MapPoint.
    /// </summary>
    public static Cog3DVect3 operator *(Cog3DTransformRotation rotation, Cog3DVect3 point3D)
    {
      if ( null == rotation)
          throw new ArgumentNullException("rotation");
      if (rotation.mIsDisposed)
          throw new ObjectDisposedException("rotation");

      return rotation.MapPoint(point3D);
    }

    #region HiddenMethods
    
    /// <summary>
    /// Both values of disposing end in ReleaseNativeResources. true arrives from Dispose(), and
    /// false is the path taken without managed cleanup. MarshalAs U1 fixes the flag as a one-byte
    /// boolean when it is marshaled.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
     bool flag = disposing;
    if (flag)
    {
      InternalDispose();
    }
    else
    {
      ReleaseNativeResources();
    }    

    }
    
    /// <summary>
    /// Sealed, so subclasses extend cleanup by overriding Dispose(bool) instead.
    /// GC.SuppressFinalize runs after the release, so the finalizer is skipped for an object that
    /// has already been released.
    /// </summary>
    public sealed override void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }//class Cog3DTransformRotation
  #endregion

  #region class Cog3DTransformRigid inteface

  [Serializable]
    public partial class Cog3DTransformRigid : CogSerializableObjectBase, ICog3DTransform
  {
    /// <summary>
    /// The disposal flag, native pointer and cached rotation are all excluded from serialization. A
    /// deserialized instance therefore starts with a null pointer and a null rotation.
    /// </summary>
    [NonSerialized]
    bool mIsDisposed = false;
    [NonSerialized]
    private unsafe cc3DXformRigid* mNorbelorPtr = null;

    /// <summary>
    /// A managed wrapper for the rotation part of this transform.
    /// CreateRotationFromNORBELORTransform fills it at the end of each constructor, from the native
    /// transform that was just stored.
    /// </summary>
    [NonSerialized]
    private Cog3DTransformRotation mRotation = null;

    /// <summary>
    /// Same checks in the same order as the rotation wrapper: disposal first, then a null native
    /// pointer.
    /// </summary>
    internal unsafe cc3DXformRigid* GetNORBELOR()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("GetNORBELOR");
        }

        cc3DXformRigid* norbelorPtr = this.mNorbelorPtr;
        if (norbelorPtr == null)
        {
          throw new Cog3DInternalErrorException("Internal error");
        }

        return norbelorPtr;      
    }
   

    #region Constructors
    public unsafe Cog3DTransformRigid() 
    {
      cc3DXformRigid* initialNORBELOR=null;
      this.mIsDisposed = false;
      this.mNorbelorPtr = null;
      this.mRotation = null;
      // Same allocate, construct in place and free-on-throw sequence as the rotation constructor,
      // but using ConstructXformRigid.
      cc3DXformRigid* ptr2 = (cc3DXformRigid*) NativeMethods.New(0x1a8);
      bool constructed = false;
      try
      {
        if (ptr2 != null)
        {
          initialNORBELOR = NativeMethods.ConstructXformRigid(ptr2);
        }
        else
        {
          initialNORBELOR = null;
        }
        constructed = true;
      }
      finally
      {
        if (!constructed && (ptr2 != null))
        {
          NativeMethods.Delete(ptr2);
        }
      }
      this.mNorbelorPtr = initialNORBELOR;
      // Must run after mNorbelorPtr is set, because it builds mRotation from the native transform. If
      // it ran earlier, GetNORBELOR would throw on the null pointer.
      this.CreateRotationFromNORBELORTransform();
    }

    internal unsafe Cog3DTransformRigid(cc3DXformRigid* InitialNORBELOR)
    {
      cc3DXformRigid* copiedNORBELOR=null;
      this.mIsDisposed = false;
      this.mNorbelorPtr = null;
      this.mRotation = null;
      // Copies the native transform from InitialNORBELOR into freshly owned storage. The caller keeps
      // ownership of InitialNORBELOR.
      cc3DXformRigid* ptr2 = (cc3DXformRigid*) NativeMethods.New(0x1a8);
      bool constructed = false;
      try
      {
        if (ptr2 != null)
        {
          copiedNORBELOR = NativeMethods.ConstructXformRigid( ptr2 , InitialNORBELOR );
        }
        else
        {
          copiedNORBELOR = null;
        }
        constructed = true;
      }
      finally
      {
        if (!constructed && (ptr2 != null))
        {
          NativeMethods.Delete(ptr2);
        }
      }
      // The field is written only after the try/finally, so it never refers to deleted storage.
      this.mNorbelorPtr = copiedNORBELOR;
      this.CreateRotationFromNORBELORTransform();
    }
         
    #endregion

    private void InternalDispose()
    {
     ReleaseNativeResources();
    }

    public Cog3DTransformRotation Rotation
    {
      get 
      {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("Rotation");
        }

        // Returns the cached instance itself, not a copy. Every caller shares one
        // Cog3DTransformRotation object, so any change to it, or its disposal, reaches all
        // holders.
        return (this.mRotation);
      }
    }    

    /// <summary>
    /// MarshalAs U1 fixes the bool result as a single byte when the getter is marshaled.
    /// </summary>
    public virtual unsafe Boolean IsIdentity
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get 
      {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("IsIdentity");
        }
        
        // GetNORBELOR repeats the disposal check, and also throws if the native transform was never
        // constructed.
        return NativeMethods.IsIdentity(GetNORBELOR());
      }
    }
            
    /// <summary>
    /// Checks disposal, then returns Inverse() typed as the interface, as in the rotation class.
    /// </summary>
    public virtual ICog3DTransform InverseBase() 
    {
      if (mIsDisposed)
      {
          throw new ObjectDisposedException("InverseBase");
      }
      return this.Inverse();
    }

    /// <summary>
    /// Only rigid is checked here, and only for null; rhs is handed to Compose as is.
    /// </summary>
    public static Cog3DTransformRigid operator *(Cog3DTransformRigid rigid, Cog3DTransformRigid rhs)
    {
      if ( null == rigid)
          throw new ArgumentNullException("rigid");

      
      return rigid.Compose(rhs);
    }
    
    /// <summary>
    /// Maps point3D with MapPoint after checking rigid for null; there is no disposal check at this
    /// level.
    /// </summary>
    public static Cog3DVect3 operator *(Cog3DTransformRigid rigid, Cog3DVect3 point3D)
    {
      if ( null == rigid)
          throw new ArgumentNullException("rigid");

      return rigid.MapPoint(point3D);
    }

    #region HiddenMethods
    
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
     bool flag = disposing;
    if (flag)
    {
      InternalDispose();
    }
    else
    {
      ReleaseNativeResources();
    }
    }

    public sealed override void Dispose()
    {
      this.Dispose( true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }//class Cog3DTransformRigid
#endregion

  #region Cog3D_ShapeHelpers

  /// <summary>
  /// The three factory methods wrap a native shape pointer in the matching managed class through
  /// that class's internal pointer constructor. AreParallel compares two direction vectors.
  /// </summary>
  internal class Cog3D_ShapeHelpers
  {
    public static unsafe Cog3DLine FactoryLine(cc3DLine* norbelorObject)
    {
      return new Cog3DLine(norbelorObject);
    }

    public static unsafe Cog3DLineSeg FactoryLineSegment(cc3DLineSeg* norbelorObject)
    {
      return new Cog3DLineSeg(norbelorObject);
    }

    public static unsafe Cog3DAlignedBox FactoryAlignedBox(cc3DAlignedBox* norbelorObject)
    {
      return new Cog3DAlignedBox(norbelorObject);
    }
    
    /// <summary>
    /// MarshalAs U1 marshals the bool result as one byte.
    /// </summary>
    [return:MarshalAs(UnmanagedType.U1)]
    public static bool AreParallel(Cog3DVect3 vect1, Cog3DVect3 vect2)
    {
        Cog3DLine Line1;
        Cog3DLine Line2;
        Cog3DVect3 translation1 , translation2;

        // Each vector becomes the direction of a line through the origin, so the test depends only
        // on the two directions. For example, (1,0,0) and (0,1,0) give the x and y axes.
        translation1 = new Cog3DVect3(0.0, 0.0, 0.0);
        Line1 = new Cog3DLine(translation1,vect1,Cog3DLine.ParameterizationType.PointAndDirection);        
        
        translation2 = new Cog3DVect3(0.0, 0.0, 0.0);
        Line2 = new Cog3DLine(translation2, vect2, Cog3DLine.ParameterizationType.PointAndDirection);                    
          
        // 0.0 is passed unchanged as the third argument, and the answer is whatever
        // AreRealParallel reports for the two lines.
        Boolean response = Cog3DShapeGeometricOperations.AreRealParallel(Line1, Line2, 0.0);
        // Both temporary lines are disposed before returning, which releases their native storage
        // at once instead of leaving it to finalization.
        Line1.Dispose();
        Line2.Dispose();
        return response;       
    }
  }
  #endregion

  /// <summary>
  /// A 3DLineSeg
  /// </summary>
  /// <preliminary/>
  [Serializable()]
    public partial class Cog3DLineSeg : Cog3DShapeBase, ICog3DShape, ICog3DVertex, ICog3DCurve
  {
    [NonSerialized]
    bool mIsDisposed = false;
    [NonSerialized]
    private unsafe cc3DLineSeg* mNorbelorPtr = null;

    /// <summary>
    /// Same disposal-then-null check as the other wrappers here. Shape properties such as P1 and P2
    /// depend on this pointer.
    /// </summary>
    internal unsafe cc3DLineSeg* GetNORBELOR()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("GetNORBELOR");
        }
        cc3DLineSeg* norbelorPtr = this.mNorbelorPtr;
        if (norbelorPtr == null)
        {
          throw new Cog3DInternalErrorException("Internal error");
        }
        return norbelorPtr;      
    }

    /// <summary>
    /// Exposes the rectangle-specific pointer as the base shape pointer for shared shape
    /// operations. It inherits GetNORBELOR's disposal and null checks.
    /// </summary>
    internal unsafe override cc3DShape* GetNORBELORShape()
    {
        return (cc3DShape*)GetNORBELOR();
    }

        private void InternalDispose()
        {
            ReleaseNativeResources();
    }
    /// <summary>
    /// Output has four lines: a header, P1, P2 and ShapeState. A disposed segment throws here
    /// before any property is read.
    /// </summary>
    public override string ToString()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("ToString");
        }
        return "  Cog3DLineSeg: " + System.Environment.NewLine +
        "  P1: " + P1.ToString() +  System.Environment.NewLine +
        "  P2: " + P2.ToString()  +  System.Environment.NewLine +
        "  ShapeState " + ShapeState.ToString();                  
    }

    #region HiddenMethods
    /// <summary>
    /// Both branches reach ReleaseNativeResources; InternalDispose only names the step on the
    /// managed path.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      bool flag = disposing;
      if (flag)
      {
        this.InternalDispose();
      }
      else
      {
        this.ReleaseNativeResources();
      }
    }

    public sealed override void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }

  /// <summary>
  /// A 3DLine
  /// </summary>
  /// <preliminary/>
  [Serializable()]
    public partial class Cog3DLine : Cog3DShapeBase, ICog3DShape, ICog3DCurve
  {
    [NonSerialized]
    bool mIsDisposed = false;
    [NonSerialized]
    private unsafe cc3DLine* mNorbelorPtr = null;

    internal unsafe cc3DLine* GetNORBELOR()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("GetNORBELOR");
        }
        cc3DLine* norbelorPtr = this.mNorbelorPtr;
        if (norbelorPtr == null)
        {
          throw new Cog3DInternalErrorException("Internal error");
        }
        return norbelorPtr;      
    }

    /// <summary>
    /// The cast reinterprets the line pointer as the base shape pointer without converting
    /// anything, so base-class shape operations act on the same native object.
    /// </summary>
    internal unsafe override cc3DShape* GetNORBELORShape()
    {
        return (cc3DShape*)GetNORBELOR();
    }
    /// <summary>
    /// How a line is defined: by two points, or by a point and a direction. cfConvert_ maps these
    /// to the native enum by name, so the numbers 1 and 2 need not match the native values.
    /// </summary>
    public enum ParameterizationType
    {
      Points = 1,
      PointAndDirection = 2
    }
    /// <summary>
    /// Maps a native value to the managed one. The "+ 0" leaves each case label a constant of the
    /// native enum type with an unchanged value. Any native value other than the two named ones
    /// throws a plain Exception.
    /// </summary>
    internal Cog3DLine.ParameterizationType cfConvert_(cc3DLine.ParameterizationTypeOf3DLine norbelorType)
    {
      switch (norbelorType)
      {
        case  (cc3DLine.ParameterizationTypeOf3DLine.kPoints + 0):
          return Cog3DLine.ParameterizationType.Points;

        case  (cc3DLine.ParameterizationTypeOf3DLine.kPointAndDirection + 0):
          return Cog3DLine.ParameterizationType.PointAndDirection;
      }
      throw new Exception("Invalid ParameterizationTypeOf3DLine.");
    }

    /// <summary>
    /// The reverse mapping. A managed value outside the two members, such as
    /// (ParameterizationType)3, throws a plain Exception instead of reaching native code as an
    /// undefined value.
    /// </summary>
    internal cc3DLine.ParameterizationTypeOf3DLine cfConvert_(Cog3DLine.ParameterizationType cogType)
    {
      switch (cogType)
      {
        case Cog3DLine.ParameterizationType.Points:
          return  cc3DLine.ParameterizationTypeOf3DLine.kPoints;

        case Cog3DLine.ParameterizationType.PointAndDirection:
          return cc3DLine.ParameterizationTypeOf3DLine.kPointAndDirection;
      }
      throw new Exception("Invalid ParameterizationType.");
    }

        private void InternalDispose()
        {
            ReleaseNativeResources();
    }

    /// <summary>
    /// The text is built as a header with PointNearestOrigin, then either a direction line or a
    /// degeneracy line, and ShapeState last, with no trailing newline.
    /// </summary>
    public override string ToString()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("ToString");
        }

        String aResult = "";
        aResult = "  Cog3DLine: " + System.Environment.NewLine +
          "  PointNearestOrigin: " + PointNearestOrigin.ToString() +  System.Environment.NewLine;

        // Direction is not read for a degenerate line; the text shows "Degenerate Line" in its
        // place.
        if (IsDegenerateCurve )
        {
            aResult += "  Degenerate Line " +  System.Environment.NewLine;
        }
        else
        {
            aResult += "  Direction: " + Direction.ToString() +  System.Environment.NewLine;
        }

        aResult +=   "  ShapeState " + ShapeState.ToString();

        return aResult;
    }

    #region HiddenMethods
    /// <summary>
    /// The same two-path disposal as the other wrappers; both end in ReleaseNativeResources.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      bool flag = disposing;
      if (flag)
      {
        this.InternalDispose();
      }
      else
      {
        this.ReleaseNativeResources();
      }
    }
    
    public sealed override void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }

  /// <summary>
  /// A 3DRay
  /// </summary>
  /// <preliminary/>
  [Serializable()]
    public partial class Cog3DRay : Cog3DShapeBase, ICog3DShape, ICog3DVertex, ICog3DCurve
  {
    [NonSerialized]
    bool mIsDisposed = false;
    [NonSerialized]
    private unsafe cc3DRay* mNorbelorPtr = null;

    internal unsafe cc3DRay* GetNORBELOR()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("GetNORBELOR");
        }
        cc3DRay* norbelorPtr = this.mNorbelorPtr;
        if (norbelorPtr == null)
        {
          throw new Cog3DInternalErrorException("Internal error");
        }
        return norbelorPtr;      
    }

    internal unsafe override cc3DShape* GetNORBELORShape()
    {
        return (cc3DShape*)GetNORBELOR();
    }

        private void InternalDispose()
        {
            ReleaseNativeResources();
    }

    #region ConstExpr

    /// <summary>
    /// Same two ways of defining a ray as for a line; the mapping to native values goes through
    /// cfConvert_, not through these numbers.
    /// </summary>
    public enum ParameterizationType
    {
      Points = 1,
      PointAndDirection = 2
    }
    #endregion
    #region Convert
    /// <summary>
    /// Same mapping as in Cog3DLine but for the ray enums; an unmatched native value throws a plain
    /// Exception.
    /// </summary>
    internal  Cog3DRay.ParameterizationType cfConvert_(cc3DRay.ParameterizationTypeOf3DRay norbelorType)
    {
      switch (norbelorType)
      {
        case  (cc3DRay.ParameterizationTypeOf3DRay.kPoints + 0):
          return Cog3DRay.ParameterizationType.Points;

        case  (cc3DRay.ParameterizationTypeOf3DRay.kPointAndDirection + 0):
          return Cog3DRay.ParameterizationType.PointAndDirection;
      }
      throw new Exception("Invalid ParameterizationTypeOf3DRay.");
    }
    
    
    /// <summary>
    /// An undefined managed value throws here rather than being passed on.
    /// </summary>
    internal  cc3DRay.ParameterizationTypeOf3DRay cfConvert_(Cog3DRay.ParameterizationType cogType)
    {
      switch (cogType)
      {
        case Cog3DRay.ParameterizationType.Points:
          return  cc3DRay.ParameterizationTypeOf3DRay.kPoints;

        case Cog3DRay.ParameterizationType.PointAndDirection:
          return cc3DRay.ParameterizationTypeOf3DRay.kPointAndDirection;
      }
      throw new Exception("Invalid ParameterizationType.");
    }
    #endregion
 
    /// <summary>
    /// Prints P1, then Direction, or "Degenerate Ray" when IsDegenerateCurve is true so that
    /// Direction is never read for a degenerate ray, and ShapeState last.
    /// </summary>
    public override string ToString()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("ToString");
        }
        String aResult = "";
        aResult = "  Cog3DRay: " + System.Environment.NewLine +
          "  P1: " + P1.ToString() +  System.Environment.NewLine;

        if (IsDegenerateCurve )
        {
            aResult += "  Degenerate Ray " + System.Environment.NewLine;
        }
        else
        {
            aResult += "  Direction: " + Direction.ToString() +  System.Environment.NewLine;
        }

        aResult += "  ShapeState " + ShapeState.ToString();
        return aResult;
    }

    #region HiddenMethods
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      bool flag = disposing;
      if (flag)
      {
        InternalDispose();
      }
      else
      {
        ReleaseNativeResources();
      }
    }
    
    public sealed override void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }

  
  /// <summary>
  /// A 3DPlane
  /// </summary>
  /// <preliminary/>
  [Serializable()]
    public partial class Cog3DPlane : Cog3DShapeBase, ICog3DShape, ICog3DSurface
  {
    [NonSerialized]
    bool mIsDisposed = false;
    [NonSerialized]
    private unsafe cc3DPlane* mNorbelorPtr = null;

    internal unsafe cc3DPlane* GetNORBELOR()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("GetNORBELOR");
        }
        cc3DPlane* norbelorPtr = this.mNorbelorPtr;
        if (norbelorPtr == null)
        {
          throw new Cog3DInternalErrorException("Internal error");
        }
        return norbelorPtr;      
    }

    internal unsafe override cc3DShape* GetNORBELORShape()
    {
        return (cc3DShape*)GetNORBELOR();
    }

        private void InternalDispose()
        {
            ReleaseNativeResources();
    }

    /// <summary>
    /// A degenerate plane prints neither Offset nor Normal. Otherwise both are printed, each on its
    /// own line, before ShapeState.
    /// </summary>
    public override string ToString()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("ToString");
        }

        String aResult = "";

        aResult = "  Cog3DPlane: " +  System.Environment.NewLine;

        if (IsDegenerateSurface )
        {
            aResult += "  Degenerate Plane " + System.Environment.NewLine;
        }
        else
        {
            aResult +=  "  Offset: "  + Offset.ToString() + System.Environment.NewLine +
              "  Normal: "  + Normal.ToString() + System.Environment.NewLine;
        }
        
        aResult += "  ShapeState " + ShapeState.ToString();
        return aResult;
    }

    #region HiddenMethods
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      bool flag = disposing;
      if (flag)
      {
        InternalDispose();
      }
      else
      {
        ReleaseNativeResources();
      }
    }
    
    public sealed override void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }

  /// <summary>
  /// A 3DRectangle
  /// </summary>
  /// <preliminary/>
  [Serializable()]
    public partial class Cog3DRectangle : Cog3DShapeBase, ICog3DShape, ICog3DVertex, ICog3DCurve, ICog3DSurface
  {
    [NonSerialized]
    bool mIsDisposed = false;
    [NonSerialized]
    private unsafe cc3DRect* mNorbelorPtr = null;

    /// <summary>
    /// A cached rigid transform, returned as is by ShapeFromScaledUnitRectangle. It is excluded
    /// from serialization, so a deserialized rectangle holds null here.
    /// </summary>
    [NonSerialized]
    private Cog3DTransformRigid mShapeFromScaledUnitRectangle = null;

    internal unsafe cc3DRect* GetNORBELOR()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("GetNORBELOR");
        }
        cc3DRect* norbelorPtr = this.mNorbelorPtr;
        if (norbelorPtr == null)
        {
          throw new Cog3DInternalErrorException("Internal error");
        }
        return norbelorPtr;      
    }

    internal unsafe override cc3DShape* GetNORBELORShape()
    {
        return (cc3DShape*)GetNORBELOR();
    }

        private void InternalDispose()
        {
            ReleaseNativeResources();
    }

    public virtual Cog3DTransformRigid ShapeFromScaledUnitRectangle
    {
      get 
      {
            // The getter hands out the cached instance itself, so every caller shares the same
            // Cog3DTransformRigid.
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("ShapeFromScaledUnitRectangle");
            }
          return this.mShapeFromScaledUnitRectangle;        
      }
    }
    /// <summary>
    /// Unlike the other shapes there is no header line, and the text ends with a newline.
    /// ShapeFromScaledUnitRectangle must be non-null here, or its ToString call throws
    /// NullReferenceException.
    /// </summary>
    public override string ToString()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("ToString");
        }
        return "  Center: " + Center.ToString()  +  System.Environment.NewLine +
          "  Size: " + Size.ToString()  +  System.Environment.NewLine +
          "  ShapeFromScaledUnitRectangle: " + ShapeFromScaledUnitRectangle.ToString() +  System.Environment.NewLine +
          "  ShapeState: " + ShapeState.ToString() +  System.Environment.NewLine ;
    }

    #region HiddenMethods
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      bool flag = disposing;
      if (flag)
      {
        InternalDispose();
      }
      else
      {
        ReleaseNativeResources();
      }
    }
    
    public sealed override void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }

  /// <summary>
  /// A 3DBox
  /// </summary>
  /// <preliminary/>
  [Serializable()]
    public partial class Cog3DBox : Cog3DShapeBase, ICog3DShape, ICog3DVertex, ICog3DCurve, ICog3DSurface, ICog3DVolume
  {
    [NonSerialized]
    bool mIsDisposed = false;
    [NonSerialized]
    private unsafe cc3DBox* mNorbelorPtr = null;

    /// <summary>
    /// A cached rigid transform, excluded from serialization like the native pointer;
    /// ShapeFromScaledUnitBox returns this very instance.
    /// </summary>
    [NonSerialized]
    private Cog3DTransformRigid mShapeFromScaledUnitBox = null;

    internal unsafe cc3DBox* GetNORBELOR()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("GetNORBELOR");
        }
        cc3DBox* norbelorPtr = this.mNorbelorPtr;
        if (norbelorPtr == null)
        {
          throw new Cog3DInternalErrorException("Internal error");
        }
        return norbelorPtr;      
    }

    internal unsafe override cc3DShape* GetNORBELORShape()
    {
        return (cc3DShape*)GetNORBELOR();
    }

        private void InternalDispose()
        {
            ReleaseNativeResources();
    }

    public virtual Cog3DTransformRigid ShapeFromScaledUnitBox
    {
      get 
      {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("ShapeFromScaledUnitBox");
        }
          return this.mShapeFromScaledUnitBox;
      }
    }
    /// <summary>
    /// Prints a header, Center, Size, the cached transform and ShapeState. The cached transform
    /// must be non-null for its ToString call to succeed.
    /// </summary>
    public override string ToString()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("ToString");
        }
        return "  Cog3DBox: "  +  System.Environment.NewLine +
          "  Center: " + Center.ToString()  +  System.Environment.NewLine +
          "  Size: " + Size.ToString()  +  System.Environment.NewLine +
          "  ShapeFromScaledUnitBox: " + ShapeFromScaledUnitBox.ToString()  +  System.Environment.NewLine +
          "  ShapeState " + ShapeState.ToString();    
    }

    #region HiddenMethods
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      bool flag = disposing;
      if (flag)
      {
        InternalDispose();
      }
      else
      {
        ReleaseNativeResources();
      }
    }
    
    public sealed override void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }

  /// <summary>
  /// A 3DAlignedBox
  /// </summary>
  /// <preliminary/>
  [Serializable()]
    public partial class Cog3DAlignedBox : Cog3DShapeBase, ICog3DShape, ICog3DVertex, ICog3DCurve, ICog3DSurface, ICog3DVolume
  {
    [NonSerialized]
    bool mIsDisposed = false;
    [NonSerialized]
    private unsafe cc3DAlignedBox* mNorbelorPtr = null;

    internal unsafe cc3DAlignedBox* GetNORBELOR()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("GetNORBELOR");
        }
        cc3DAlignedBox* norbelorPtr = this.mNorbelorPtr;
        if (norbelorPtr == null)
        {
          throw new Cog3DInternalErrorException("Internal error");
        }
        return norbelorPtr;      
    }

    internal unsafe override cc3DShape* GetNORBELORShape()
    {
        return (cc3DShape*)GetNORBELOR();
    }

        private void InternalDispose()
        {
            ReleaseNativeResources();
    }
    /// <summary>
    /// Prints Center, Translation and Size, then ShapeState with a trailing newline. There is no
    /// degenerate branch, so every property is always read.
    /// </summary>
    public override string ToString()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("ToString");
        }

        return "  Cog3DAlignedBox: " + System.Environment.NewLine +
          "  Center: " + Center.ToString()  +  System.Environment.NewLine +
          "  Translation: " + Translation.ToString() +  System.Environment.NewLine +
          "  Size: " + Size.ToString() +  System.Environment.NewLine +
          "  ShapeState " + ShapeState.ToString()  +  System.Environment.NewLine ;
    }

    #region HiddenMethods
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      bool flag = disposing;
      if (flag)
      {
        InternalDispose();
      }
      else
      {
        ReleaseNativeResources();
      }
    }
    
    public sealed override void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }
    

  /// <summary>
  /// A 3DCircle
  /// </summary>
  /// <preliminary/>
  [Serializable()]
    public partial class Cog3DCircle : Cog3DShapeBase, ICog3DShape, ICog3DCurve, ICog3DSurface
  {
    [NonSerialized]
    bool mIsDisposed = false;
    [NonSerialized]
    private unsafe cc3DCircle* mNorbelorPtr = null;

    internal unsafe cc3DCircle* GetNORBELOR()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("GetNORBELOR");
        }
        cc3DCircle* norbelorPtr = this.mNorbelorPtr;
        if (norbelorPtr == null)
        {
          throw new Cog3DInternalErrorException("Internal error");
        }
        return norbelorPtr;      
    }

    internal unsafe override cc3DShape* GetNORBELORShape()
    {
        return (cc3DShape*)GetNORBELOR();
    }

        private void InternalDispose()
        {
            ReleaseNativeResources();
    }
    /// <summary>
    /// Prints Center, Radius, Normal and ShapeState, each followed by a newline. Normal is read
    /// even when the circle is degenerate, because there is no degenerate check.
    /// </summary>
    public override string ToString()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("ToString");
        }
        return "  Cog3DCircle: " + System.Environment.NewLine +
          "  Center: " + Center.ToString()  +  System.Environment.NewLine +
          "  Radius: " + Radius.ToString() +  System.Environment.NewLine +
          "  Normal: " + Normal.ToString() +  System.Environment.NewLine +
          "  ShapeState " + ShapeState.ToString()  +  System.Environment.NewLine ;
    }

    #region HiddenMethods
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      bool flag = disposing;
      if (flag)
      {
        InternalDispose();
      }
      else
      {
        ReleaseNativeResources();
      }
    }
    
    public sealed override void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }


  /// <summary>
  /// A 3DSphere  
  /// </summary>
  /// <preliminary/>
  [Serializable()]
    public partial class Cog3DSphere : Cog3DShapeBase, ICog3DShape, ICog3DSurface, ICog3DVolume
  {
    [NonSerialized]
    bool mIsDisposed = false;
    [NonSerialized]
    private unsafe cc3DSphere* mNorbelorPtr = null;

    internal unsafe cc3DSphere* GetNORBELOR()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("GetNORBELOR");
        }
        cc3DSphere* norbelorPtr = this.mNorbelorPtr;
        if (norbelorPtr == null)
        {
          throw new Cog3DInternalErrorException("Internal error");
        }
        return norbelorPtr;      
    }

    internal unsafe override cc3DShape* GetNORBELORShape()
    {
        return (cc3DShape*)GetNORBELOR();
    }

        private void InternalDispose()
        {
            ReleaseNativeResources();
    }
    /// <summary>
    /// Prints Center, Radius and ShapeState, each followed by a newline; all three are read only
    /// after the disposal check.
    /// </summary>
    public override string ToString()
    {
        if (mIsDisposed)
        {
          throw new ObjectDisposedException("ToString");
        }
        return "  Cog3DSphere: " + System.Environment.NewLine +
          "  Center: " + Center.ToString()  +  System.Environment.NewLine +
          "  Radius: " + Radius.ToString()  +  System.Environment.NewLine +
          "  ShapeState: " + ShapeState.ToString()  +  System.Environment.NewLine ;
    }

    #region HiddenMethods
    /// <summary>
    /// Both branches end in ReleaseNativeResources, matching every other wrapper in this namespace.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      bool flag = disposing;
      if (flag)
      {
        InternalDispose();
      }
      else
      {
        ReleaseNativeResources();
      }
    }
    
    public sealed override void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
