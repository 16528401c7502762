/*
 * Wraps one native character-class result behind an interop handle and exposes its class item,
 * score, type meta and text. Every member first throws ObjectDisposedException when the handle is
 * null, then passes the handle to an export of the ffi library, calls ThrowIfError on the returned
 * status and converts the out value into a managed object, double or string. Equality and hashing
 * use the native address, so two wrappers around the same native object compare equal.
 */
namespace MivaNix.MiroDor
{
  using System;
  using System.Runtime.InteropServices;
  using System.Text;

  using Cognex.Rbbt.Interop;
  using MivaNix.Meta;
  using MivaNix.MiroDor;
  using MivaNix.MiroDor.Implementation;
  using MivaNix.ELCore;

  /// <summary>
  /// Represents a character class result.
  /// 
  /// </summary>
  public sealed class OCRCharacterClassResult : ShareableBase, Cognex.Rbbt.IObject {
    /// <summary>
    /// Internal use only.
    /// </summary>
    public override Cognex.Rbbt.Interop.IInteropHandle Handle {
      get {
        return _interopHandle;
      }
    }
    /// <summary>
    /// Set only by the internal constructor; every member treats a null value as disposed.
    /// </summary>
    private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal OCRCharacterClassResult(Cognex.Rbbt.Interop.InteropHandle handle) {
      // The handle is not checked, so a null handle here makes every later member throw
      // ObjectDisposedException.
      _interopHandle = handle;
    }
    /// <summary>
    /// Gets the matching <see cref="ClassItem"/>.
    /// </summary>
    public MivaNix.ELCore.ClassItem ClassItem {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        // The native call reports failure through its return value, while the class item comes
        // back as InstanceData in the out parameter and is wrapped by Conversion.GetObject.
        Cognex.Rbbt.Interop.InstanceData getResult = OCRCharacterClassResult.InteropSupport.MivaNix_MiroDor_OCRCharacterClassResult_Get_ClassItem(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        getResult.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ELCore.ClassItem>(_OutResult_);
      }
    }
    /// <summary>
    /// Gets the decoding score.
    /// </summary>
    public double Score {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        double getResult = default;
        // The score is a plain double out parameter, so no conversion follows; on a native error
        // ThrowIfError throws and the value is never returned.
        var error = OCRCharacterClassResult.InteropSupport.MivaNix_MiroDor_OCRCharacterClassResult_Get_Score(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out getResult);
        error.ThrowIfError();
        return getResult;
      }
    }

    /// <summary>
    /// Gets type meta for the current instance.
    /// </summary>
    public override MivaNix.Meta.TypeMeta GetTypeMeta() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      Cognex.Rbbt.Interop.InstanceData getResult = OCRCharacterClassResult.InteropSupport.MivaNix_MiroDor_OCRCharacterClassResult_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      getResult.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
    }

    /// <summary>
    /// Returns a String that represents this instance.
    /// </summary>
    public override string ToString() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      nint _OutResult_;
      // The out value is a native string pointer that Conversion.GetString turns into a managed
      // string.
      Cognex.Rbbt.Interop.InstanceData getResult = OCRCharacterClassResult.InteropSupport.MivaNix_MiroDor_OCRCharacterClassResult_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      getResult.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
    }

    /// <summary>
    /// Hashes the native address, so the value stays the same for as long as the wrapper holds the
    /// same handle.
    /// </summary>
    public override int GetHashCode() {
      if (Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      return Handle.Address.GetHashCode();
    }
    /// <summary>
    /// Two objects count as equal when both are class results at the same native address.
    /// </summary>
    public override bool Equals(object obj) {
      // A null argument or an object of any other type fails this pattern test and returns false.
      if (!(obj is OCRCharacterClassResult other))
        return false;
      // GetHashCode runs on both sides, so a disposed wrapper on either side throws
      // ObjectDisposedException instead of returning false.
      return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }
    public static bool operator ==(OCRCharacterClassResult a, OCRCharacterClassResult b) {
      // Casting to object compares references and avoids calling this operator again. Two nulls
      // give true and a null only on the left gives false; otherwise Equals decides, and a null b
      // makes it return false.
      if (((object)a) == null)
        return ((object)b) == null;
      return a.Equals(b);
    }
    public static bool operator !=(OCRCharacterClassResult a, OCRCharacterClassResult b) {
      return !(a == b);
    }
    /// <summary>
    /// Exports are bound by the file name MivaNix.DraraRex.ffi.dll, the same name the registration
    /// class loads with LoadLibrary on Windows before any type is registered.
    /// </summary>
    private class InteropSupport {
      [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_OCRCharacterClassResult_Get_ClassItem(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_OCRCharacterClassResult_Get_Score(nint instance, out double _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_OCRCharacterClassResult_GetTypeMeta_const_(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_OCRCharacterClassResult_ToString_(nint instance, out nint _OutResult_);
    }
  }
}
