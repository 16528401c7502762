namespace MivaNix.MiroDor
{
  using System;
  using System.Runtime.InteropServices;
  using System.Text;

  using Cognex.Rbbt.Interop;
  using MivaNix.Meta;
  using MivaNix.MiroDor;
  using MivaNix.MiroDor.Implementation;

  /// <summary>
  /// Represents a text line and its index into the input <see cref="CharacterClassResultCollection"/> which carries all characters in the tool's input.
  /// 
  /// </summary>
  public sealed class OCRLine : ShareableBase, Cognex.Rbbt.IObject {
    /// <summary>
    /// Internal use only.
    /// </summary>
    public override Cognex.Rbbt.Interop.IInteropHandle Handle {
      get {
        return _interopHandle;
      }
    }
    /// <summary>
    /// A null handle marks a disposed wrapper. Every member checks it before calling native code.
    /// </summary>
    private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal OCRLine(Cognex.Rbbt.Interop.InteropHandle handle) {
      _interopHandle = handle;
    }
    /// <summary>
    /// Gets the text recognized for this line.
    /// </summary>
    public string Value {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        nint getResult = default;
        // The out value is only used after ThrowIfError has passed, so a failed call never reaches
        // the string conversion.
        var error = OCRLine.InteropSupport.MivaNix_MiroDor_OCRLine_Get_Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out getResult);
        error.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetString(getResult);
      }
    }
    /// <summary>
    /// Gets the <see cref="Int32Collection"/> of indexes into the characters results.
    /// </summary>
    public Int32Collection Indexes {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        // The indexes point into the character results the summary refers to. The collection comes
        // back as a new wrapper from the native side.
        Cognex.Rbbt.Interop.InstanceData getResult = OCRLine.InteropSupport.MivaNix_MiroDor_OCRLine_Get_Indexes(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        getResult.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<Int32Collection>(_OutResult_);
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
      Cognex.Rbbt.Interop.InstanceData getResult = OCRLine.InteropSupport.MivaNix_MiroDor_OCRLine_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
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
      Cognex.Rbbt.Interop.InstanceData getResult = OCRLine.InteropSupport.MivaNix_MiroDor_OCRLine_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      getResult.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
    }

    /// <summary>
    /// The hash is the native handle address. It throws once disposed, so a disposed line cannot be
    /// hashed or compared.
    /// </summary>
    public override int GetHashCode() {
      if (Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      return Handle.Address.GetHashCode();
    }
    /// <summary>
    /// Two objects count as equal when both are OCRLine wrappers at the same handle address. It
    /// throws if either side is disposed.
    /// </summary>
    public override bool Equals(object obj) {
      if (!(obj is OCRLine other))
        return false;
      return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }
    /// <summary>
    /// The cast to object avoids recursing into this operator for the null test. Two nulls are
    /// equal.
    /// </summary>
    public static bool operator ==(OCRLine a, OCRLine b) {
      if (((object)a) == null)
        return ((object)b) == null;
      return a.Equals(b);
    }
    public static bool operator !=(OCRLine a, OCRLine b) {
      return !(a == b);
    }
    private class InteropSupport {
      [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_OCRLine_Get_Value(nint instance, out nint _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_OCRLine_Get_Indexes(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_OCRLine_GetTypeMeta_const_(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_OCRLine_ToString_(nint instance, out nint _OutResult_);
    }
  }
}
