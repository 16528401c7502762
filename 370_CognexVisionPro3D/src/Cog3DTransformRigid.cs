/*
 * Wraps a natively allocated rigid 3D transform, made of a rotation plus a translation, behind
 * ICog3DTransform. Each instance owns one native cc3DXformRigid and also caches a
 * Cog3DTransformRotation wrapper built from it right after construction. Native access goes
 * through GetNORBELOR, which checks for disposal and a null pointer. Generic composition is
 * delegated to Cog3DTransformComposed, which can merge this transform with rotations or lift it to
 * a linear transform.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
namespace Cognex.VisionPro3D
{
 [Serializable()]
 public partial class Cog3DTransformRigid : CogSerializableObjectBase, ICog3DTransform, IDisposable
 {
 #region private members
  [NonSerialized]
  private bool mIsDisposed;
  [NonSerialized]
  unsafe private cc3DXformRigid* mNorbelorPtr;
  [NonSerialized]
  private Cog3DTransformRotation mRotation;
 #endregion
 #region internal functions
  /// <summary>
  /// Guards every native call: it throws after disposal, and throws Cog3DInternalErrorException if
  /// allocation left the pointer null.
  /// </summary>
  unsafe internal cc3DXformRigid* GetNORBELOR()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("GetNORBELOR");
   cc3DXformRigid* norbelorPtr = mNorbelorPtr;
   if(norbelorPtr == null)
    throw new Cog3DInternalErrorException("Internal error");
   return norbelorPtr;
  }
 #endregion
 #region public functions
  unsafe public Cog3DTransformRigid()
  {
   mIsDisposed = false;
   mNorbelorPtr = null;
   mRotation = null;
   cc3DXformRigid* xc_mNorbelorPtr;
   cc3DXformRigid* xc_0;
   // Native memory is allocated first and constructed in place; a null allocation leaves mNorbelorPtr
   // null, and GetNORBELOR then throws.
   xc_mNorbelorPtr = CogMarshal.Alloc<cc3DXformRigid>((ulong) sizeof(cc3DXformRigid));
   try
   {
    if (xc_mNorbelorPtr != null)
    {
     xc_0 = cc3DXformRigid.Construct(xc_mNorbelorPtr);
    }
    else
    {
     xc_0 = null;
    }
   }
   catch
   {
    // The constructor failed, therefore we free the memory and rethrow
    CogMarshal.Free<cc3DXformRigid>(xc_mNorbelorPtr);
    throw;
   }
   mNorbelorPtr = xc_0;
   // Must run after mNorbelorPtr is assigned, because the rotation wrapper is read from the native
   // transform.
   CreateRotationFromNORBELORTransform();
  }
  unsafe internal Cog3DTransformRigid(cc3DXformRigid* InitialNORBELOR)
  {
   mIsDisposed = false;
   mNorbelorPtr = null;
   mRotation = null;
   cc3DXformRigid* xc_mNorbelorPtr;
   cc3DXformRigid* xc_0;
   xc_mNorbelorPtr = CogMarshal.Alloc<cc3DXformRigid>((ulong) sizeof(cc3DXformRigid));
   try
   {
    if (xc_mNorbelorPtr != null)
    {
     xc_0 = cc3DXformRigid.Construct(xc_mNorbelorPtr, InitialNORBELOR);
    }
    else
    {
     xc_0 = null;
    }
   }
   catch
   {
    // The constructor failed, therefore we free the memory and rethrow
    CogMarshal.Free<cc3DXformRigid>(xc_mNorbelorPtr);
    throw;
   }
   mNorbelorPtr = xc_0;
   // Must run after mNorbelorPtr is assigned, because the rotation wrapper is derived from the copied
   // native transform.
   CreateRotationFromNORBELORTransform();
  }
  /// <summary>
  /// Returns the same cached wrapper on every call rather than a new copy, so callers share one
  /// rotation object.
  /// </summary>
  public Cog3DTransformRotation Rotation
  {
   get
   {
    if (mIsDisposed)
     throw new ObjectDisposedException("Rotation");
    return mRotation;
   }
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
     xlocal_return = cc3DXformRigid.IsIdentity(GetNORBELOR());
    }
    // Prevents finalization, and so release of the native transform, until IsIdentity has
    // returned.
    GC.KeepAlive(this);
    return xlocal_return;
   }
  }
  public virtual ICog3DTransform InverseBase()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("InverseBase");
   return Inverse();
  }
  /// <summary>
  /// Checks only the left operand for null; rhs is handed to Compose as it is.
  /// </summary>
  public static Cog3DTransformRigid operator * (Cog3DTransformRigid rigid, Cog3DTransformRigid rhs)
  {
   if (rigid == null)
    throw new ArgumentNullException("rigid");
   return rigid.Compose(rhs);
  }
  public static Cog3DVect3 operator *(Cog3DTransformRigid rigid, Cog3DVect3 point3D)
  {
   if (rigid == null)
    throw new ArgumentNullException("rigid");
   return rigid.MapPoint(point3D);
  }
  public override string ToString()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("ToString");
   return "Cog3DTransformRigid: < " + Rotation.ToString() + " Translation: (" + Cog3DHelper.CreateStringMatrixElement(Translation.X) + " ," + Cog3DHelper.CreateStringMatrixElement(Translation.Y) + " ," + Cog3DHelper.CreateStringMatrixElement(Translation.Z) + " ) >";
  }
  public virtual ICog3DTransform CopyBase()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("CopyBase");
   return new Cog3DTransformRigid(this);
  }
  /// <summary>
  /// Builds a one-element chain from a copy of this transform. Composing with another rigid
  /// transform or a rotation then reduces to one rigid transform, which comes back unwrapped.
  /// </summary>
  public virtual ICog3DTransform ComposeBase(ICog3DTransform rhs)
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("ComposeBase");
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
  ~Cog3DTransformRigid()
  {
   Dispose(false);
  }
  /// <summary>
  /// Sealed; cleanup differs only through Dispose(bool), where true comes from this call and false
  /// from the finalizer.
  /// </summary>
  public sealed override void Dispose()
  {
   Dispose(true);
   GC.SuppressFinalize(this);
  }
  #endregion
 }
}
