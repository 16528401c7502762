/*
 * Represents a chain of 3D transforms as an ordered list and composes, inverts, maps points and
 * copies that chain as one ICog3DTransform. Compose wraps a rotation, rigid or linear operand in a
 * one-element chain, then ComposeTwoTransforms joins the two lists. Where the two lists meet,
 * ReduceOneTransform merges the adjacent pair into a single transform when both types are known.
 * Canonize then unwraps an empty or one-element result into a plain transform. Disposal only drops
 * the list, and after that every public member throws ObjectDisposedException.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace Cognex.VisionPro3D
{
 [Serializable()]
 public class Cog3DTransformComposed : CogSerializableObjectBase, ICog3DTransform, IDisposable
 {
 #region serialization
  /// <summary>
  /// The deserialization constructor only clears the disposed flag here; all other state is left to
  /// the base constructor.
  /// </summary>
  protected Cog3DTransformComposed (SerializationInfo info, StreamingContext ctxt)
   : base (info, ctxt)
  {
   mIsDisposed = false;
  }
 #endregion
 #region private members
  [NonSerialized]
  private bool mIsDisposed;
  /// <summary>
  /// Element 0 is the outermost transform: MapPoint walks the list from the end, so the last
  /// element is applied to a point first.
  /// </summary>
  List<ICog3DTransform>  mTransforms;
  /// <summary>
  /// True for chains built only from rotation, rigid and linear pieces; Compose clears it when it
  /// appends a transform of any other type, and ComposeTwoTransforms ANDs the flags of both
  /// operands.
  /// </summary>
  private bool mLinear;
 #endregion
 #region public functions
  /// <summary>
  /// Makes a deep copy: each element is cloned through CopyBase, so disposing the source does not
  /// affect the copy. Throws if the source is null or already disposed.
  /// </summary>
  public Cog3DTransformComposed(Cog3DTransformComposed other)
  {
   mIsDisposed = false;
   mTransforms = null;
   mLinear = false;
   if (other == null)
    throw new ArgumentNullException("other");
   if (other.mIsDisposed)
    throw new ObjectDisposedException("other");
   mTransforms = new List<ICog3DTransform>();
   for (int i = 0; i < other.mTransforms.Count; i++)
    mTransforms.Add(other.mTransforms[i].CopyBase());
   mLinear = other.mLinear;
  }
  public Cog3DTransformComposed()
  {
   mIsDisposed = false;
   mTransforms = null;
   mLinear = false;
   mTransforms = new List<ICog3DTransform>();
   mLinear = true;
  }
  /// <summary>
  /// This and the next two internal constructors wrap a copy of one concrete transform in a
  /// one-element chain, so Compose can treat every operand as a chain.
  /// </summary>
  internal Cog3DTransformComposed(Cog3DTransformRotation rotation)
  {
   mIsDisposed = false;
   mTransforms = null;
   mLinear = false;
   mTransforms = new List<ICog3DTransform>();
   mTransforms.Add(new Cog3DTransformRotation(rotation));
   mLinear = true;
  }
  internal Cog3DTransformComposed(Cog3DTransformRigid rigid)
  {
   mIsDisposed = false;
   mTransforms = null;
   mLinear = false;
   mTransforms = new List<ICog3DTransform>();
   mTransforms.Add(new Cog3DTransformRigid(rigid));
   mLinear = true;
  }
  internal Cog3DTransformComposed(Cog3DTransformLinear linearTransform)
  {
   mIsDisposed = false;
   mTransforms = null;
   mLinear = false;
   mTransforms = new List<ICog3DTransform>();
   mTransforms.Add(new Cog3DTransformLinear(linearTransform));
   mLinear = true;
  }
  /// <summary>
  /// Merges two adjacent transforms into one by lifting the simpler one to the other's type. A
  /// rotation becomes a rigid transform or a linear matrix with zero translation, and a rigid
  /// transform becomes a linear one from its rotation matrix and translation. Types are matched
  /// exactly, so subclasses and Cog3DTransformComposed operands match no case and give null. The
  /// caller then keeps both transforms unmerged.
  /// </summary>
  private ICog3DTransform ReduceOneTransform(ICog3DTransform first, ICog3DTransform second)
  {
   ICog3DTransform transform = null;
   if (first.GetType().Equals(typeof(Cog3DTransformRotation)) && second.GetType().Equals(typeof(Cog3DTransformRotation)))
   {
    transform = ((Cog3DTransformRotation)first).Compose((Cog3DTransformRotation)second);
    return transform;
   }
   if (first.GetType().Equals(typeof(Cog3DTransformRigid)) && second.GetType().Equals(typeof(Cog3DTransformRigid)))
   {
    transform = ((Cog3DTransformRigid)first).Compose((Cog3DTransformRigid)second);
    return transform;
   }
   if (first.GetType().Equals(typeof(Cog3DTransformLinear)) && second.GetType().Equals(typeof(Cog3DTransformLinear)))
   {
    transform = ((Cog3DTransformLinear)first).Compose((Cog3DTransformLinear)second);
    return transform;
   }
   if (first.GetType().Equals(typeof(Cog3DTransformRotation)) && second.GetType().Equals(typeof(Cog3DTransformRigid)))
   {
    Cog3DVect3 t = new Cog3DVect3(0,0,0);
    transform = new Cog3DTransformRigid((Cog3DTransformRotation)first,t).Compose((Cog3DTransformRigid)second);
    return transform;
   }
   if (second.GetType().Equals(typeof(Cog3DTransformRotation)) && first.GetType().Equals(typeof(Cog3DTransformRigid)))
   {
    Cog3DVect3 t = new Cog3DVect3(0,0,0);
    Cog3DTransformRigid xrigid = new Cog3DTransformRigid((Cog3DTransformRotation)second,t);
    transform = ((Cog3DTransformRigid)first).Compose(xrigid);
    return transform;
   }
   if (first.GetType().Equals(typeof(Cog3DTransformRotation)) && second.GetType().Equals(typeof(Cog3DTransformLinear)))
   {
    Cog3DVect3 t = new Cog3DVect3(0,0,0);
    transform = new Cog3DTransformLinear(((Cog3DTransformRotation)first).GetMatrix(),t).Compose((Cog3DTransformLinear)second); 
    return transform;
   }
   if (second.GetType().Equals(typeof(Cog3DTransformRotation)) && first.GetType().Equals(typeof(Cog3DTransformLinear)))
   {
    Cog3DVect3 t = new Cog3DVect3(0,0,0);
    Cog3DTransformLinear xlin = new Cog3DTransformLinear(((Cog3DTransformRotation)second).GetMatrix(),t);
    transform = ((Cog3DTransformLinear)first).Compose(xlin); 
    return transform;
   }
   // The temporary linear built from the rigid transform is disposed once Compose has returned its
   // separate result.
   if (first.GetType().Equals(typeof(Cog3DTransformRigid)) && second.GetType().Equals(typeof(Cog3DTransformLinear)))
   {
    Cog3DVect3 t = ((Cog3DTransformRigid)first).Translation;
    using (Cog3DTransformLinear xlin = new Cog3DTransformLinear(((Cog3DTransformRigid)first).Rotation.GetMatrix(),t))
     transform = xlin.Compose((Cog3DTransformLinear)second);
    return transform;
   }
   if (second.GetType().Equals(typeof(Cog3DTransformRigid)) && first.GetType().Equals(typeof(Cog3DTransformLinear)))
   {
    Cog3DVect3 t = ((Cog3DTransformRigid)second).Translation;
    using (Cog3DTransformLinear xlin = new Cog3DTransformLinear(((Cog3DTransformRigid)second).Rotation.GetMatrix(),t))
     transform = ((Cog3DTransformLinear)first).Compose(xlin); 
    return transform;
   }
   return transform;
  }
  /// <summary>
  /// Example: t1 = [R, G1] and t2 = [G2, L] give [R, G1.Compose(G2), L], which has a count of 3. If
  /// the boundary pair cannot be reduced, the result is [R, G1, G2, L]. Every element is a fresh
  /// copy, so neither input is changed.
  /// </summary>
  private Cog3DTransformComposed  ComposeTwoTransforms(Cog3DTransformComposed t1, Cog3DTransformComposed t2)
  {
   List<ICog3DTransform>  mergedTransforms = new List<ICog3DTransform>();
   List<ICog3DTransform>  t1Transforms = t1.mTransforms;
   List<ICog3DTransform> t2Transforms = t2.mTransforms;
   // Copies every element of t1 except the last, which is the one that meets t2 at the boundary.
   for (int i = 0; i < (t1.Count - 1); i++)
    mergedTransforms.Add(t1Transforms[i].CopyBase());
   ICog3DTransform inter = null;
   if ((t1Transforms.Count > 0) && (t2Transforms.Count > 0))
   {
    inter = ReduceOneTransform(t1Transforms[t1Transforms.Count - 1], t2Transforms[0]);
   }
   // When no reduction happened, or one side is empty, copies of the boundary elements are kept in
   // their original order.
   if (inter == null)
   {
    if (t1Transforms.Count > 0)
     mergedTransforms.Add(t1Transforms[t1Transforms.Count - 1].CopyBase());
    if (t2Transforms.Count > 0)
     mergedTransforms.Add(t2Transforms[0].CopyBase());
   }
   else
    mergedTransforms.Add(inter);
   // Starts at 1 because t2's first element was already merged or added above.
   for (int i = 1; i < t2.Count; i++)
    mergedTransforms.Add(t2Transforms[i].CopyBase());
   Cog3DTransformComposed mergedComposed = new Cog3DTransformComposed();
   mergedComposed.mTransforms = mergedTransforms;
   mergedComposed.mLinear = (t1.mLinear && t2.mLinear)?true:false;
   return mergedComposed;
  }
 #endregion
 #region dispose pattern
  private void DisposeManaged()
  {
   DisposeNative();
  }
  /// <summary>
  /// Only drops the list reference and sets the flag; a second call does nothing more.
  /// </summary>
  private void DisposeNative()
  {
   if (!mIsDisposed)
   {
    mTransforms = null;
   }
   mIsDisposed = true;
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
 ~Cog3DTransformComposed()
 {
  Dispose(false);
 }
 public void Dispose()
 {
  Dispose(true);
  GC.SuppressFinalize(this);
 }
 #endregion
 #region Public
  public virtual bool Linear
  {
   [return :MarshalAs(UnmanagedType.U1)]
   get
   {
    if (mIsDisposed)
     throw new ObjectDisposedException("Linear");
    return mLinear;
   }
  }
  public virtual int Count
  {
   get
   {
    if (mIsDisposed)
     throw new ObjectDisposedException("Count");
    return mTransforms.Count;
   }
  }
 #endregion
 #region public functions
  /// <summary>
  /// Applies the transforms from last to first, so [A, B] maps p to A(B(p)). With an empty list the
  /// point comes back unchanged.
  /// </summary>
  public virtual Cog3DVect3 MapPoint(Cog3DVect3 point3D)
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("MapPoint");
   Cog3DVect3 MPoint = point3D;
   for (int i = mTransforms.Count - 1;  i >= 0; i--)
    MPoint = mTransforms[i].MapPoint(MPoint);
   return MPoint;
  }
  /// <summary>
  /// Uses the same last-to-first order as MapPoint, passing the collection returned by each stage
  /// into the next.
  /// </summary>
  public virtual Cog3DVect3Collection MapPoints(Cog3DVect3Collection points3D)
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("points3D");
   if (points3D == null)
    throw new ArgumentNullException("points3D");
   Cog3DVect3Collection MPoints = points3D;
   for (int i = mTransforms.Count - 1;  i >= 0; i--)
    MPoints = mTransforms[i].MapPoints(MPoints);
   return MPoints;
  }
  public virtual ICog3DTransform InverseBase()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("InverseBase");
   return Inverse();
  }
  public virtual ICog3DTransform CopyBase()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("CopyBase");
   return new Cog3DTransformComposed(this);
  }
  public virtual ICog3DTransform ComposeBase(ICog3DTransform rhs)
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("ComposeBase");
   return Compose(rhs);
  }
  /// <summary>
  /// Uses (A∘B)⁻¹ = B⁻¹∘A⁻¹: the list is reversed and each element is inverted, so [A, B] becomes
  /// [B⁻¹, A⁻¹]. Canonize may then unwrap the result to a single plain transform.
  /// </summary>
  public ICog3DTransform Inverse()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("Inverse");
   Cog3DTransformComposed inverse = new Cog3DTransformComposed();
   inverse.mLinear = mLinear;
   inverse.mTransforms = new List<ICog3DTransform>();
   for (int i = mTransforms.Count -1; i >= 0; i--)
    inverse.mTransforms.Add(mTransforms[i].InverseBase());
   return inverse.Canonize(true);
  }
  public override string ToString()
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("ToString");
   bool xl = mLinear;
   // Reads through the Count property, which repeats the disposed check.
   int xc = Count;
   return "Cog3DTransformComposed: < Linear " + xl.ToString() + "  Count  " + xc.ToString();
  }
  public ICog3DTransform Compose(ICog3DTransform rhs)
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("Compose");
   if (rhs == null)
    throw new ArgumentNullException("rhs");
   // A rhs that is not already a chain is wrapped as a one-element chain if it is linear, rigid or
   // a rotation, tested in that order. Any other type leaves other null.
   Cog3DTransformComposed other = rhs as Cog3DTransformComposed;
   if (other == null)
   {
    Cog3DTransformLinear rLin = rhs as Cog3DTransformLinear;
    if (rLin != null)
     other = new Cog3DTransformComposed(rLin);
    else
    {
     Cog3DTransformRigid rRig = rhs as Cog3DTransformRigid;
     if (rRig != null)
      other = new Cog3DTransformComposed(rRig);
     else
     {
      Cog3DTransformRotation rRot = rhs as Cog3DTransformRotation;
      if (rRot != null)
       other = new Cog3DTransformComposed(rRot);
     }
    }
   }
   Cog3DTransformComposed composed = new Cog3DTransformComposed();
   if (other != null)
    composed = ComposeTwoTransforms(this, other);
   else
   {
    // A rhs of an unrecognized type is appended as a copy without reduction, and the chain is then
    // marked non-linear.
    composed.mLinear = false;
    composed.mTransforms = new List<ICog3DTransform>();
    for(int i = 0; i < mTransforms.Count; i++)
     composed.mTransforms.Add(mTransforms[i].CopyBase()); 
    composed.mTransforms.Add(rhs.CopyBase()); 
   }
   // Canonize means a result that reduces to one transform comes back as that concrete type
   // instead of as a chain.
   return composed.Canonize(true);
  }
  public static ICog3DTransform operator * (Cog3DTransformComposed composed, Cog3DTransformComposed rhs)
  {
   if (composed == null)
    throw new ArgumentNullException("composed");
   return composed.Compose(rhs);
  }
  /// <summary>
  /// With typeSimplify, an empty chain becomes a new default Cog3DTransformLinear and a one-element
  /// chain returns that element itself, taken from a fresh copy. Otherwise a copy of the whole
  /// chain is returned.
  /// </summary>
  internal virtual ICog3DTransform Canonize([MarshalAs(UnmanagedType.U1)] bool typeSimplify)
  {
   if (mIsDisposed)
    throw new ObjectDisposedException("Canonize");
   if (typeSimplify && Count == 0)
    return new Cog3DTransformLinear();
   Cog3DTransformComposed result = new Cog3DTransformComposed(this);
   if (typeSimplify && result.mTransforms.Count == 1)
    return result.mTransforms[0];
   return result;
  }
 #endregion
 }
}
