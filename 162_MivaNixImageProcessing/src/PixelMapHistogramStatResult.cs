/*
 * Wraps a native histogram-statistics result object so .NET code can read its values through
 * properties. Each member forwards to a native entry point declared in the nested InteropSupport
 * class and passes the handle of this instance. Each native call returns an InstanceData
 * describing any failure, and ThrowIfError turns that failure into an exception before the out
 * value is used. The public constructor asks the native side to create a fresh object, while the
 * internal one adopts a handle obtained elsewhere. Equality and hashing go by the native address
 * held in the handle, so two wrappers whose handles share an address compare equal.
 */
namespace MivaNix.ImageProcessing {
  using System;
  using System.Runtime.InteropServices;
  using Cognex.Rbbt;
  using Cognex.Rbbt.Interop;
  using MivaNix.Meta;


  public sealed class PixelMapHistogramStatResult : ShareableBase, IObject {

    /// <summary>
    /// Holds the P/Invoke declarations. Apart from Construct_, each function takes the native
    /// instance pointer and delivers its value through an out parameter, which leaves the return
    /// value free for error reporting.
    /// </summary>
    private class InteropSupport {
      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_Construct_")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_Construct_(out InstanceData _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_HighTail")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_HighTail(System.IntPtr instance, out int _OutResult_);

      /// <summary>
      /// Histogram and GetTypeMeta_const_ hand back an InstanceData rather than a primitive, and
      /// the managed members turn it into a managed object through Conversion.GetObject.
      /// </summary>
      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Histogram")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Histogram(System.IntPtr instance, out InstanceData _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_LowTail")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_LowTail(System.IntPtr instance, out int _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Maximum")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Maximum(System.IntPtr instance, out int _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Mean")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Mean(System.IntPtr instance, out double _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Median")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Median(System.IntPtr instance, out int _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Minimum")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Minimum(System.IntPtr instance, out int _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Mode")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Mode(System.IntPtr instance, out int _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_NumSamples")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_NumSamples(System.IntPtr instance, out int _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_StdDev")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_StdDev(System.IntPtr instance, out double _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Variance")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Variance(System.IntPtr instance, out double _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_GetTypeMeta_const_")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_);

      /// <summary>
      /// ToString_ yields a raw pointer to native string data, which the managed ToString converts
      /// with Conversion.GetString.
      /// </summary>
      [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapHistogramStatResult_ToString_")]
      public static extern InstanceData MivaNix_ImageProcessing_PixelMapHistogramStatResult_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
    }

    /// <summary>
    /// Handle to the native object. When it is null no native object is attached, and each member
    /// that calls native code checks for that first.
    /// </summary>
    private InteropHandle _interopHandle;
    /// <summary>
    /// Exposes the handle through the base type's contract, and GetHashCode and Equals read the
    /// handle through this property.
    /// </summary>
    public override IInteropHandle Handle { get { return _interopHandle; } }


    /// <summary>
    /// Creates a new native object. If construction reports an error, ThrowIfError throws before
    /// the handle is assigned, so the caller never receives an instance.
    /// </summary>
    public PixelMapHistogramStatResult() {
      InstanceData _exception_local;

      InstanceData _result;

      _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_Construct_(out _result);
      // Checking here keeps an error result from being wrapped into a handle.
      _exception_local.ThrowIfError();

      this._interopHandle = new InteropHandle(_result);
    }

    /// <summary>
    /// Adopts an existing handle without calling native code and without checking it. If the handle
    /// is null, the properties, GetTypeMeta, ToString and GetHashCode all throw
    /// ObjectDisposedException.
    /// </summary>
    internal PixelMapHistogramStatResult(InteropHandle handle) {
      this._interopHandle = handle;
    }

    public int HighTail {
      // The getters below all follow the same pattern. Each rejects a missing handle, calls its
      // native getter, turns a reported error into an exception, then returns the out value
      // unchanged.
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }

        InstanceData _exception_local;

        int _result;

        _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_HighTail(Conversion.ToHandle(this), out _result);
        _exception_local.ThrowIfError();

        return (_result);
      }
    }

    public MivaNix.Int32Collection Histogram {
      // Unlike the scalar getters, this one receives a native object reference and converts it to
      // an Int32Collection through Conversion.GetObject. Each read makes a new native call.
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }

        InstanceData _exception_local;

        InstanceData _result;

        _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Histogram(Conversion.ToHandle(this), out _result);
        _exception_local.ThrowIfError();

        return (Conversion.GetObject<MivaNix.Int32Collection>(_result));
      }
    }

    public int LowTail {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }

        InstanceData _exception_local;

        int _result;

        _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_LowTail(Conversion.ToHandle(this), out _result);
        _exception_local.ThrowIfError();

        return (_result);
      }
    }

    public int Maximum {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }

        InstanceData _exception_local;

        int _result;

        _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Maximum(Conversion.ToHandle(this), out _result);
        _exception_local.ThrowIfError();

        return (_result);
      }
    }

    public double Mean {
      // Mean, StdDev and Variance come back as double and the other statistics as int. The values
      // pass through as native code reports them, with no managed rounding or range check.
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }

        InstanceData _exception_local;

        double _result;

        _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Mean(Conversion.ToHandle(this), out _result);
        _exception_local.ThrowIfError();

        return (_result);
      }
    }

    public int Median {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }

        InstanceData _exception_local;

        int _result;

        _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Median(Conversion.ToHandle(this), out _result);
        _exception_local.ThrowIfError();

        return (_result);
      }
    }

    public int Minimum {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }

        InstanceData _exception_local;

        int _result;

        _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Minimum(Conversion.ToHandle(this), out _result);
        _exception_local.ThrowIfError();

        return (_result);
      }
    }

    public int Mode {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }

        InstanceData _exception_local;

        int _result;

        _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Mode(Conversion.ToHandle(this), out _result);
        _exception_local.ThrowIfError();

        return (_result);
      }
    }

    /// <summary>
    /// The value is returned as the native side reports it, and no managed code compares it with
    /// the Histogram contents.
    /// </summary>
    public int NumSamples {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }

        InstanceData _exception_local;

        int _result;

        _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_NumSamples(Conversion.ToHandle(this), out _result);
        _exception_local.ThrowIfError();

        return (_result);
      }
    }

    public double StdDev {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }

        InstanceData _exception_local;

        double _result;

        _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_StdDev(Conversion.ToHandle(this), out _result);
        _exception_local.ThrowIfError();

        return (_result);
      }
    }

    public double Variance {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }

        InstanceData _exception_local;

        double _result;

        _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_Get_Variance(Conversion.ToHandle(this), out _result);
        _exception_local.ThrowIfError();

        return (_result);
      }
    }

    /// <summary>
    /// Returns type metadata from the native side, converted to a managed TypeMeta in the same way
    /// as Histogram.
    /// </summary>
    public override TypeMeta GetTypeMeta() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }

      InstanceData _exception_local;

      InstanceData _result;

      _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_GetTypeMeta_const_(Conversion.ToHandle(this), out _result);
      _exception_local.ThrowIfError();

      return (Conversion.GetObject<MivaNix.Meta.TypeMeta>(_result));
    }

    /// <summary>
    /// Overrides object.ToString, so even debugger or logging calls need a live handle and may
    /// throw.
    /// </summary>
    public override string ToString() {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }

      InstanceData _exception_local;

      IntPtr _result;

      _exception_local = PixelMapHistogramStatResult.InteropSupport.MivaNix_ImageProcessing_PixelMapHistogramStatResult_ToString_(Conversion.ToHandle(this), out _result);
      _exception_local.ThrowIfError();

      // The native pointer is converted to a managed string only after the error check has passed.
      return (Conversion.GetString(_result));
    }

    /// <summary>
    /// The hash comes from the native address, so wrappers sharing an address hash alike. A null
    /// handle throws instead of hashing to a default.
    /// </summary>
    public override int GetHashCode() {
      if (Handle == null) {
        throw new ObjectDisposedException("Handle");
      }

      return Handle.Address.GetHashCode();
    }

    public override bool Equals(object obj) {
      // A null argument or an object of another type fails the pattern test and yields false.
      if (!(obj is PixelMapHistogramStatResult other)) { return false; }
      // Both the hashes and the addresses must match. Because the hash is derived from the
      // address, the hash comparison acts as a quick first filter before the address comparison.
      return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
    }

    public static bool operator ==(PixelMapHistogramStatResult a, PixelMapHistogramStatResult b) {
      // The casts to object keep this null test from recursing into this operator. Two nulls are
      // equal, a null and a non-null are not, and otherwise Equals decides.
      if ((object)a == null) {
        return (object)b == null;
      }
      return a.Equals(b);
    }

    /// <summary>
    /// Defined as the negation of ==, so the two operators always agree.
    /// </summary>
    public static bool operator !=(PixelMapHistogramStatResult a, PixelMapHistogramStatResult b) {
      return !(a == b);
    }
  }
}
