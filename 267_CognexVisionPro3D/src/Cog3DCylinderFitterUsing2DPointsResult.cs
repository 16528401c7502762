using System;
using Cognex.VisionPro;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.VisionPro3D
{
  [Serializable()]
  public partial class Cog3DCylinderFitterUsing2DPointsResult : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable
  {
    /// <summary>
    /// A managed wrapper around one unmanaged cylinder-fit result, made by copying a native result.
    /// </summary>
    [NonSerialized()]
    private bool mIsDisposed = false;


    [NonSerialized()]
#pragma warning disable 0169,0649
    unsafe private cc3DCylinderFit2DResult* mNorbelorPtr;

    unsafe internal cc3DCylinderFit2DResult* GetNORBELOR()
    {
      if (mIsDisposed)
        throw new System.ObjectDisposedException("GetNORBELOR");

      cc3DCylinderFit2DResult* pt = mNorbelorPtr;
      if (pt == null)
        throw new Cog3DInternalErrorException("Internal error");

      return pt;
    }
#pragma warning restore 0169,0649

    #region Private constructor / destructor

    /// <summary>
    /// Builds a default native result and then fills it from the serialized data through the native
    /// side.
    /// </summary>
    unsafe protected Cog3DCylinderFitterUsing2DPointsResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : 
        base(info, ctxt)
    {
      mIsDisposed = false;
      mNorbelorPtr = (cc3DCylinderFit2DResult*)0;


      cc3DCylinderFit2DResult* pt; 
      // Allocate a pointer from unmanaged memory
      // Avoids GC casting problems, etc.
      // create a new uninitialized NORBELOR object. Cast the return value to cc3DCylinderFit2DResult*.
      pt = (cc3DCylinderFit2DResult*)cc3DCylinderFit2DResult.@new(((UIntPtr)(1040)).ToUInt32());



      bool mx = false;
      try
      {
        if (pt != null)
        {
          // Call the default constructor to initialize NORBELOR object.
          // Assign newly constructed object to mNorbelorPtr.
          mNorbelorPtr = pt =  (cc3DCylinderFit2DResult*) cc3DCylinderFit2DResult.CT(pt);
          mx = true;
        }
        else
        {
          mNorbelorPtr = pt = (cc3DCylinderFit2DResult*)0;
          mx = true;
        }
      }
      finally
      {
        if (mx == false)
        {
          // C++ compiler will not delete pt, so we need to call delete to
          // free memory.
          cc3DCylinderFit2DResult.delete((cc3DCylinderFit2DResult*)pt, ((UIntPtr)(1040)).ToUInt32());
        }
      }


      // Call back into NORBELOR so it can deserialize itself using the
      // info and context objects.
      cc3DCylinderFit2DResult.DSZ_ctor("cc3DCylinderFit2DResult",pt,info,ctxt);

      // Keep this object alive just in case someone forgets to call
      // Dispose.  We don't want NORBELOR to get collected until this object
      // is.  Note that this call does absolutely nothing except force
      // this object to stay alive until at least this point.
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// InitialNORBELOR is copied, not taken over, so the caller still owns and frees its own native
    /// object.
    /// </summary>
    unsafe internal Cog3DCylinderFitterUsing2DPointsResult(cc3DCylinderFit2DResult* InitialNORBELOR)
    {
      mIsDisposed = false;
        mNorbelorPtr = (cc3DCylinderFit2DResult*)0;

      cc3DCylinderFit2DResult* pt;
      // Allocate a pointer from unmanaged memory
      // Avoids GC casting problems, etc.
      // create a new uninitialized NORBELOR object. Cast the return value to cc3DCylinderFit2DResult*.
      pt = (cc3DCylinderFit2DResult*)cc3DCylinderFit2DResult.@new(((UIntPtr)(1040)).ToUInt32());

      bool mx = false;
      try
      {
        if (pt != null)
        {
          // Call the copy constructor to initialize NORBELOR object.
          // Assign newly constructed object to mNorbelorPtr.
          mNorbelorPtr = pt =  (cc3DCylinderFit2DResult*) cc3DCylinderFit2DResult.CT(pt, InitialNORBELOR);
          mx = true;
        }
        else
        {
          mNorbelorPtr = pt = (cc3DCylinderFit2DResult*)0;
          mx = true;
        }
      }
      finally
      {
        if (mx == false)
        {
          // C++ compiler will not delete pt, so we need to call delete to
          // free memory.
          cc3DCylinderFit2DResult.delete((cc3DCylinderFit2DResult*)pt, ((UIntPtr)(1040)).ToUInt32());
        }
      }
    }
    /// <summary>
    /// Leaves mNorbelorPtr null, so any GetNORBELOR call on such an instance throws an internal error.
    /// </summary>
    private Cog3DCylinderFitterUsing2DPointsResult()
    {}
 
    /// <summary>
    /// Disposal runs only once and clears the pointer after the native release call.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
      //! destructor code body to dispose norbelor.
      if (!mIsDisposed)
      {
        mIsDisposed = true;
        unsafe
        {
          cc3DCylinderFit2DResult* tmpNorbelorPtr = mNorbelorPtr;
          if (tmpNorbelorPtr != null)
          {
            // Decrement use count of NORBELOR object
            cc3DCylinderFit2DResult.Dstr(tmpNorbelorPtr, 1);
          }
          mNorbelorPtr = tmpNorbelorPtr = (cc3DCylinderFit2DResult*)0;
        }
      }
    }
  
    #endregion
    #region Public methods exposed for user to manage the IDisposable interface

    public void Dispose() // based on MSDNs
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

        /// <summary>
        /// Throws on a disposed object instead of returning text.
        /// </summary>
        public override string ToString()
        {
            if (mIsDisposed)
                throw new System.ObjectDisposedException("ToString");
            return "CylinderPhys3D: " + this.GetCylinderPhys3D().ToString() + System.Environment.NewLine + "ResidualsPhys3D: " + this.ResidualsPhys3D.ToString() + System.Environment.NewLine + "ResidualsRaw2D " + this.ResidualsRaw2D.ToString() + System.Environment.NewLine;
        }
        #endregion

        /// <summary>
        /// Residuals and cylinder are compared only when both results were found. Two results that
        /// both failed count as equal, whatever they hold.
        /// </summary>
        public static bool RealEqual(Cog3DCylinderFitterUsing2DPointsResult a, Cog3DCylinderFitterUsing2DPointsResult b, double epsilon)
        {
            if ((System.Object)a == null && (System.Object)b == null)
                return true;
            if ((System.Object)a == null || (System.Object)b == null)
                return false;
            if (a.IsFound != b.IsFound)
                return false;
            if (a.IsFound)
            {
                if (!Cog3DResiduals.RealEqual(a.ResidualsRaw2D, b.ResidualsRaw2D, epsilon))
                    return false;
                if (!Cog3DResiduals.RealEqual(a.ResidualsPhys3D, b.ResidualsPhys3D, epsilon))
                    return false;

                if (!Cog3DCylinder.RealEqual(a.GetCylinderPhys3D(), b.GetCylinderPhys3D(), epsilon))
                    return false;
            }
            return true;
        }

    /// <summary>
    /// This passes mNorbelorPtr directly rather than through GetNORBELOR, so a null pointer is not caught
    /// here.
    /// </summary>
    unsafe protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
    {
      if (mIsDisposed)
        throw new System.ObjectDisposedException("GetObjectData");


      base.GetObjectData(info, ctxt);
      //! Serialize takes care of the NORBELOR serialization.
      cc3DCylinderFit2DResult.DSZ_get("cc3DCylinderFit2DResult", this.mNorbelorPtr, info, ctxt);


      // Keep this object alive just in case someone forgets to call
      // Dispose.  We don't want NORBELOR to get collected until this object
      // is.  Note that this call does absolutely nothing except force
      // this object to stay alive until at least this point.
      System.GC.KeepAlive(this);
    }
  }
}
