/*
 * Exposes static methods that pass an image handle and a region handle to functions in
 * MivaNix.Color.ffi.dll and turn the native output into a SimpleColor, throwing if the native call
 * reports an error. Instances only wrap a native handle. Their text comes from the native side,
 * and hashing and equality both go by the handle address, so two wrappers of one native object
 * compare equal.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Color
{
  public sealed class SimpleColorUtils : ObjectBase, IObject
 {
      private InteropHandle _interopHandle;
      public override IInteropHandle Handle => _interopHandle;
      /// <summary>
      /// The internal constructor only stores the given handle, so instances are created inside
      /// this assembly around a handle that already exists.
      /// </summary>
      internal SimpleColorUtils(InteropHandle handle) => _interopHandle = handle;
      public static SimpleColor CreateMeanColor(Image24PlanarColor image, IRegion region, ImageColorSpaceConstants desiredColorSpace)
      {
        // The returned InstanceData carries the call status, while the SimpleColor arrives through
        // the out parameter.
        InstanceData result = InteropSupport.MivaNix_Color_SimpleColorUtils_CreateMeanColor_0_const_MivaNix_Image24PlanarColor_ref__1_const_MivaNix_IRegion_ptr__2_MivaNix_ImageColorSpaceConstants(Conversion.ToHandle((IObject) image), Conversion.ToHandle((IObject) region), desiredColorSpace, out InstanceData _OutResult_);
        // The status is checked before the out value is converted, so a failed call throws instead
        // of returning a color.
        result.ThrowIfError();
        return Conversion.GetObject<SimpleColor>(_OutResult_);
      }

      public static SimpleColor CreateMeanColor1(Image24PlanarColor image, IRegion region)
      {
        // Uses a separate native entry point that takes no color space argument; any choice of
        // color space is made on the native side.
        InstanceData result = InteropSupport.MivaNix_Color_SimpleColorUtils_CreateMeanColor1_0_const_MivaNix_Image24PlanarColor_ref__1_const_MivaNix_IRegion_ptr_(Conversion.ToHandle((IObject) image), Conversion.ToHandle((IObject) region), out InstanceData _OutResult_);
        result.ThrowIfError();
        return Conversion.GetObject<SimpleColor>(_OutResult_);
      }

      public override string ToString()
      {
        // The cast to object makes this a reference null check that skips any overloaded equality
        // operator on InteropHandle.
        if ((object) _interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result = InteropSupport.MivaNix_Color_SimpleColorUtils_ToString_(Conversion.ToHandle((IObject) this), out IntPtr _OutResult_);
        result.ThrowIfError();
        return Conversion.GetString(_OutResult_);
      }

      public override int GetHashCode()
      {
        // Because Equals calls GetHashCode on both instances, comparing against an instance whose
        // handle is null throws ObjectDisposedException instead of returning false.
        if (Handle == null)
          throw new ObjectDisposedException("Handle");
        return Handle.Address.GetHashCode();
      }

      public override bool Equals(object obj)
      {
        // Equality holds only for another wrapper of this type whose native handle has the same
        // address.
        return obj is SimpleColorUtils other && other.GetHashCode() == GetHashCode() && Handle.Address.Equals(other.Handle.Address);
      }

      public static bool operator ==(SimpleColorUtils a, SimpleColorUtils b)
      {
        // The object casts keep this from calling itself: two nulls are equal, a null and a
        // non-null are unequal, and any other pair goes to Equals.
        return (object) a == null ? (object) b == null : a.Equals((object) b);
      }

      public static bool operator !=(SimpleColorUtils a, SimpleColorUtils b) => !(a == b);

      /// <summary>
      /// Holds the P/Invoke declarations; each returns an InstanceData status and writes its result
      /// through an out parameter.
      /// </summary>
      private class InteropSupport
 {
          [DllImport("MivaNix.Color.ffi.dll")]
          public static extern InstanceData MivaNix_Color_SimpleColorUtils_CreateMeanColor_0_const_MivaNix_Image24PlanarColor_ref__1_const_MivaNix_IRegion_ptr__2_MivaNix_ImageColorSpaceConstants(
            IntPtr image,
            IntPtr region,
            ImageColorSpaceConstants desiredColorSpace,
            out InstanceData _OutResult_);

          [DllImport("MivaNix.Color.ffi.dll")]
          public static extern InstanceData MivaNix_Color_SimpleColorUtils_CreateMeanColor1_0_const_MivaNix_Image24PlanarColor_ref__1_const_MivaNix_IRegion_ptr_(
            IntPtr image,
            IntPtr region,
            out InstanceData _OutResult_);

          [DllImport("MivaNix.Color.ffi.dll")]
          public static extern InstanceData MivaNix_Color_SimpleColorUtils_ToString_(
            IntPtr instance,
            out IntPtr _OutResult_);
      }
    }
}
