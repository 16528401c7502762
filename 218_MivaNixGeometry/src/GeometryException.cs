/*
 * Wraps a native geometry exception object that is reached through an interop handle. Code,
 * Message and ToString each pass that handle to a matching export of the FFI library, check the
 * returned status, and then convert the out value. Equality and hashing follow the native address,
 * so separate wrappers around one native object compare equal.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
namespace MivaNix.Geometry
{
  public sealed class GeometryException : VisionException, IObject
  {
    /// <summary>
    /// Set only by the internal constructor; when it is null, Code, Message, ToString and
    /// GetHashCode throw ObjectDisposedException instead of calling native code.
    /// </summary>
    private InteropHandle _interopHandle;

    public override IInteropHandle Handle
    {
      get { return _interopHandle; }
    }
    
    #region Constructors

    internal GeometryException (InteropHandle handle)
    {
      _interopHandle = handle;
    }

    #endregion
    #region Properties
    public override VisionExceptionCodes Code
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        VisionExceptionCodes _result;
        // The native call writes the code into _result, and its returned InstanceData carries the
        // error status, which ThrowIfError checks before _result is returned.
        var interopData = InteropSupport.MivaNix_Geometry_GeometryException_Get_Code(Conversion.ToHandle(this), out _result);
        interopData.ThrowIfError();
        return _result;
      }
    }

    public override string Message
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        System.IntPtr _result;
        var interopData = InteropSupport.MivaNix_Geometry_GeometryException_Get_Message(Conversion.ToHandle(this), out _result);
        interopData.ThrowIfError();
        // The native call gives back a string pointer, and Conversion.GetString turns it into the
        // managed string.
        return Conversion.GetString(_result);
      }
    }
    #endregion

    #region Methods
    public override string ToString()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      System.IntPtr _result;
      var interopData = InteropSupport.MivaNix_Geometry_GeometryException_ToString_(Conversion.ToHandle(this), out _result);
      interopData.ThrowIfError();
      return Conversion.GetString(_result);
    }
    #endregion
    
    #region IObject Members

    public override int GetHashCode()
    {
      if (Handle == null)
        throw new System.ObjectDisposedException("Handle");
      // Hashing the native address keeps this consistent with Equals, which compares the same
      // address.
      return Handle.Address.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      if (!(obj is GeometryException other))
        return false;
      // Equality compares native addresses, so only a GeometryException at this handle's address
      // counts as equal.
      return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
    }
    public static bool operator ==(GeometryException a, GeometryException b)
    {
      // A null left side is equal only to a null right side; otherwise the comparison goes to
      // Equals, which returns false for a null argument.
      if ((object)a == null)
        return ((object)b == null);
      return a.Equals(b);
    }

    public static bool operator !=(GeometryException a, GeometryException b)
    {
      return !(a == b);
    }
    #endregion
    #region InteropSupport class

    /// <summary>
    /// Each export returns an InstanceData status and writes its result through the out parameter,
    /// taking the pointer that Conversion.ToHandle produces.
    /// </summary>
    private class InteropSupport
    {
      [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_GeometryException_Get_Code (System.IntPtr instance, out VisionExceptionCodes _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_GeometryException_Get_Message (System.IntPtr instance, out System.IntPtr _OutResult_);
      
      [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_GeometryException_ToString_ (System.IntPtr instance, out System.IntPtr _OutResult_);
    }
    #endregion
  }
}
