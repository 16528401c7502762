/*
 * Wraps a natively allocated 3D rotation, cc3DRotation, behind ICog3DTransform. The constructors
 * allocate the native object and construct it in place, and GetNORBELOR guards every later native
 * call against disposal and a null pointer. The multiplication operators check for disposal
 * themselves before delegating to Compose and MapPoint. ComposeBase goes through
 * Cog3DTransformComposed, which lifts a rotation to a rigid or linear transform when its neighbour
 * is of that type.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
namespace Cognex.VisionPro3D
{
 [Serializable()]
 public partial class Cog3DTransformRotation : CogSerializableObjectBase, ICog3DTransform, IDisposable
 {
 #region private members
  [NonSerialized]
  private bool mIsDisposed;
  [NonSerialized]
  unsafe private cc3DRotation* mNorbelorPtr;
 #endregion
 #region internal functions
  /// <summary>
  /// Throws ObjectDisposedException after disposal, and Cog3DInternalErrorException when the
  /// pointer was never set.
  /// </summary>
  unsafe internal cc3DRotation* GetNORBELOR()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("GetNORBELOR");
   cc3DRotation* norbelorPtr = mNorbelorPtr;
   if(norbelorPtr == null)
    throw new Cog3DInternalErrorException("Internal error");
   return norbelorPtr;
  }
 #endregion
 #region public functions
  unsafe public Cog3DTransformRotation()
  {
   mIsDisposed = false;
   mNorbelorPtr = null;
   cc3DRotation* xc_mNorbelorPtr;
   cc3DRotation* xc_0;
   // Native memory is allocated first and constructed in place; if Alloc returns null, the pointer
   // stays null and every later GetNORBELOR call throws.
   xc_mNorbelorPtr = CogMarshal.Alloc<cc3DRotation>((ulong) sizeof(cc3DRotation));
   try
   {
    if (xc_mNorbelorPtr != null)
    {
     xc_0 = cc3DRotation.Construct(xc_mNorbelorPtr);
    }
    else
    {
     xc_0 = null;
    }
   }
   catch
   {
    // The constructor failed, therefore we free the memory and rethrow
    CogMarshal.Free<cc3DRotation>(xc_mNorbelorPtr);
    throw;
   }
   mNorbelorPtr = xc_0;
  }
  /// <summary>
  /// Builds a native copy of an existing native rotation; the caller keeps ownership of initialNORBELOR.
  /// </summary>
  unsafe internal Cog3DTransformRotation(cc3DRotation* initialNORBELOR)
  {
   mIsDisposed = false;
   mNorbelorPtr = null;
   cc3DRotation* xc_mNorbelorPtr;
   cc3DRotation* xc_0;
   xc_mNorbelorPtr = CogMarshal.Alloc<cc3DRotation>((ulong) sizeof(cc3DRotation));
   try
   {
    if (xc_mNorbelorPtr != null)
    {
     xc_0 = cc3DRotation.Construct(xc_mNorbelorPtr, initialNORBELOR);
    }
    else
    {
     xc_0 = null;
    }
   }
   catch
   {
    // The constructor failed, therefore we free the memory and rethrow
    CogMarshal.Free<cc3DRotation>(xc_mNorbelorPtr);
    throw;
   }
   mNorbelorPtr = xc_0;
  }
  public virtual ICog3DTransform InverseBase()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("InverseBase");
   return Inverse();
  }
  /// <summary>
  /// Reports a disposed left operand as "rotation" before Compose runs.
  /// </summary>
  public static Cog3DTransformRotation operator * (Cog3DTransformRotation rotation, Cog3DTransformRotation rhs)
  {
   if (rotation == null)
    throw new ArgumentNullException("rotation");
   if (rotation.mIsDisposed)
    throw new ObjectDisposedException("rotation");
   return rotation.Compose(rhs);
  }
  public static Cog3DVect3 operator *(Cog3DTransformRotation rotation, Cog3DVect3 point3D)
  {
   if (rotation == null)
    throw new ArgumentNullException("rotation");
   if (rotation.mIsDisposed)
    throw new ObjectDisposedException("rotation");
   return rotation.MapPoint(point3D);
  }
  public override string ToString()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("ToString");
   return "Cog3DTransformRotation: " + GetMatrix().ToString();
  }
  public virtual ICog3DTransform CopyBase()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("CopyBase");
   return new Cog3DTransformRotation(this);
  }
  public virtual ICog3DTransform ComposeBase(ICog3DTransform rhs)
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("ComposeBase");
   // Composing with another rotation reduces to a single rotation. A rigid or linear rhs promotes
   // the result to that type with a zero translation for this rotation's part.
   return new Cog3DTransformComposed(this).ComposeBase(rhs);
  }
  public virtual bool Linear
  {
   [return :MarshalAs(UnmanagedType.U1)]
   get
   {
    if (mIsDisposed)
     throw new ObjectDisposedException("Linear");
    // Always true, whatever rotation is stored.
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
  ~Cog3DTransformRotation()
  {
   Dispose(false);
  }
  public sealed override void Dispose()
  {
   Dispose(true);
   GC.SuppressFinalize(this);
  }
  #endregion
 }
}
