/*
 * Wraps a natively allocated linear 3D transform and exposes it through ICog3DTransform. Each
 * instance owns one native cc3DXformLinear, which is allocated and constructed in its
 * constructors. GetNORBELOR hands that native object to the native calls and guards them against
 * disposal and a null pointer. Composition with a rigid transform first converts the rigid one
 * into a temporary linear transform. The generic ComposeBase path goes through
 * Cog3DTransformComposed, so reduction and unwrapping happen there.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
namespace Cognex.VisionPro3D
{
 [Serializable()]
 public partial class Cog3DTransformLinear : CogSerializableObjectBase, ICog3DTransform, IDisposable
 {
 #region private members
  [NonSerialized]
  private bool mIsDisposed;
  [NonSerialized]
  unsafe private cc3DXformLinear* mNorbelorPtr;
 #endregion
 #region internal functions
  /// <summary>
  /// This is the single access point to the native object, and every native call goes through it.
  /// It throws ObjectDisposedException after disposal and Cog3DInternalErrorException when
  /// construction left the pointer null.
  /// </summary>
  unsafe internal cc3DXformLinear* GetNORBELOR()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("GetNORBELOR");
   cc3DXformLinear* norbelorPtr = mNorbelorPtr;
   if(norbelorPtr == null)
    throw new Cog3DInternalErrorException("Internal error");
   return norbelorPtr;
  }
 #endregion
 #region public functions
  unsafe public Cog3DTransformLinear()
  {
   mIsDisposed = false;
   mNorbelorPtr = null;
   cc3DXformLinear* xc_mNorbelorPtr;
   cc3DXformLinear* xc_0;
   // Allocate first, then construct in place; a null allocation leaves the pointer null so GetNORBELOR
   // fails loudly.
   xc_mNorbelorPtr = CogMarshal.Alloc<cc3DXformLinear>((ulong) sizeof(cc3DXformLinear));
   try
   {
    if (xc_mNorbelorPtr != null)
    {
     xc_0 = cc3DXformLinear.Construct(xc_mNorbelorPtr);
    }
    else
    {
     xc_0 = null;
    }
   }
   catch
   {
    // The constructor failed, therefore we free the memory and rethrow
    CogMarshal.Free<cc3DXformLinear>(xc_mNorbelorPtr);
    throw;
   }
   mNorbelorPtr = xc_0;
  }
  /// <summary>
  /// Allocates new native memory and constructs it from InitialNORBELOR, so this instance owns its
  /// own native object and never holds the caller's pointer.
  /// </summary>
  unsafe internal Cog3DTransformLinear(cc3DXformLinear* InitialNORBELOR)
  {
   mIsDisposed = false;
   mNorbelorPtr = null;
   cc3DXformLinear* xc_mNorbelorPtr;
   cc3DXformLinear* xc_0;
   xc_mNorbelorPtr = CogMarshal.Alloc<cc3DXformLinear>((ulong) sizeof(cc3DXformLinear));
   try
   {
    if (xc_mNorbelorPtr != null)
    {
     xc_0 = cc3DXformLinear.Construct(xc_mNorbelorPtr, InitialNORBELOR);
    }
    else
    {
     xc_0 = null;
    }
   }
   catch
   {
    // The constructor failed, therefore we free the memory and rethrow
    CogMarshal.Free(xc_mNorbelorPtr);
    throw;
   }
   mNorbelorPtr = xc_0;
  }
  public virtual bool IsIdentity
  {
   [return :MarshalAs(UnmanagedType.U1)]
   get
   {
    if (mIsDisposed)
     throw new ObjectDisposedException("IsIdentity");
    bool xlocal_return;
    unsafe
    {
     xlocal_return = cc3DXformLinear.IsIdentity(GetNORBELOR());
    }
    // Keeps this object reachable until the native call returns, so the finalizer cannot run and
    // release the native transform in the middle of the call.
    GC.KeepAlive(this);
    return xlocal_return;
   }
  }
  public virtual ICog3DTransform CopyBase()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("CopyBase");
   return new Cog3DTransformLinear(this);
  }
  public virtual ICog3DTransform ComposeBase(ICog3DTransform rhs)
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("ComposeBase");
   // Wraps a copy of this transform in a one-element chain and composes there. For example,
   // composing with a rigid transform reduces to one linear transform, which Canonize returns
   // unwrapped.
   return new Cog3DTransformComposed(this).ComposeBase(rhs);
  }
  public virtual bool Linear
  {
   [return :MarshalAs(UnmanagedType.U1)]
   get
   {
    if (mIsDisposed)
     throw new ObjectDisposedException("Linear");
    return true;
   }
  }
  public virtual ICog3DTransform InverseBase()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("InverseBase");
   return Inverse();
  }
  /// <summary>
  /// Lifts the rigid transform to a temporary linear transform built from its rotation matrix and
  /// translation, then multiplies. The temporary is disposed after the product has been computed
  /// and returned.
  /// </summary>
  public static Cog3DTransformLinear operator * (Cog3DTransformRigid rigid, Cog3DTransformLinear linear)
  {
   if (linear == null)
    throw new ArgumentNullException("linear");
   if (rigid == null)
    throw new ArgumentNullException("rigid");
   Cog3DVect3 xt = rigid.Translation;
   using (Cog3DTransformLinear xlin = new Cog3DTransformLinear(rigid.Rotation.GetMatrix(), xt))
   {
    return xlin * linear;
   }
  }
  public static Cog3DTransformLinear operator * (Cog3DTransformLinear linear, Cog3DTransformRigid rigid)
  {
   if (linear == null)
    throw new ArgumentNullException("linear");
   if (rigid == null)
    throw new ArgumentNullException("rigid");
   Cog3DVect3 xt = rigid.Translation;
   using (Cog3DTransformLinear xlin = new Cog3DTransformLinear(rigid.Rotation.GetMatrix(), xt))
   {
    return linear * xlin;
   }
  }
  /// <summary>
  /// Throws only for a null left operand; a null rhs is passed through to Compose.
  /// </summary>
  public static Cog3DTransformLinear operator * (Cog3DTransformLinear linear, Cog3DTransformLinear rhs)
  {
   if (linear == null)
    throw new ArgumentNullException("linear");
   return linear.Compose(rhs);
  }
  public static Cog3DVect3 operator *(Cog3DTransformLinear linear, Cog3DVect3 point3D)
  {
   if (linear == null)
    throw new ArgumentNullException("linear");
   return linear.MapPoint(point3D);
  }
  public override string ToString()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("ToString");
   // Formats the matrix followed by the three translation components, each formatted through
   // Cog3DHelper.
   return "Cog3DTransformLinear: < " + GetMatrix().ToString() + " Translation: (" + Cog3DHelper.CreateStringMatrixElement(Translation.X) + " ," + Cog3DHelper.CreateStringMatrixElement(Translation.Y) + " ," + Cog3DHelper.CreateStringMatrixElement(Translation.Z) + " ) >";
  }
  #endregion
  #region dispose pattern
  private void DisposeManaged()
  {
   DisposeNative();
  }
  [HandleProcessCorruptedStateExceptions()]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
  {
   if (!A_0)
   {
    DisposeNative();
   }
   else
   {
    DisposeManaged();
   }
  }
  ~Cog3DTransformLinear()
  {
   Dispose(false);
  }
  /// <summary>
  /// Sealed, so derived classes change cleanup only through Dispose(bool).
  /// </summary>
  public sealed override void Dispose()
  {
   Dispose(true);
   GC.SuppressFinalize(this);
  }
  #endregion
 }
}
