/*
 * Wraps a native exception object reached through an interop handle, so its code, message and text
 * are read from native code on each access rather than kept in managed fields. Code, Message and
 * ToString follow one path: check the handle, pass the pointer from Conversion.ToHandle to a
 * function of the nested InteropSupport class, run ThrowIfError on the returned InstanceData, then
 * return or convert the out value. Hash codes come from the handle's address.
 */
namespace MivaNix
{
  using System;
  using Cognex.Rbbt;
  using Cognex.Rbbt.Interop;

  public sealed class NoDataAvailableToProcessException : VisionException, IObject
  {
    /// <summary>
    /// Assigned only in the constructor; while it is null, every member that calls native code
    /// throws ObjectDisposedException instead.
    /// </summary>
    private InteropHandle _interopHandle;

    public override IInteropHandle Handle 
    { 
      get 
      {
        return _interopHandle;
      }
    }

    /// <summary>
    /// Internal, so only code in this assembly wraps an existing handle; a null handle is stored as
    /// given and fails on first use.
    /// </summary>
    internal NoDataAvailableToProcessException(InteropHandle handle)
    {
      _interopHandle = handle;
    }

    public override VisionExceptionCodes Code 
    { 
      get 
      {
        if (_interopHandle is null)
        {
          throw new ObjectDisposedException("Handle");
        }
        InstanceData instance; VisionExceptionCodes _OutResult_;
        instance = InteropSupport.MivaNix_NoDataAvailableToProcessException_Get_Code(Conversion.ToHandle(this), out _OutResult_);
        // The out value is returned only after ThrowIfError has run on the status and returned.
        instance.ThrowIfError();
        return _OutResult_;
      }
    }

    public override string Message 
    { 
      get 
      {
        if (_interopHandle is null)
        {
          throw new ObjectDisposedException("Handle");
        }
        InstanceData instance; IntPtr _OutResult_;
        instance = InteropSupport.MivaNix_NoDataAvailableToProcessException_Get_Message(Conversion.ToHandle(this), out _OutResult_);
        instance.ThrowIfError();
        return Conversion.GetString(_OutResult_);
      }
    }

    public override string ToString()
    {
      if (_interopHandle is null)
      {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData instance; IntPtr _OutResult_;
      instance = InteropSupport.MivaNix_NoDataAvailableToProcessException_ToString_(Conversion.ToHandle(this), out _OutResult_);
      instance.ThrowIfError();
      return Conversion.GetString(_OutResult_);
    }

    public override int GetHashCode()
    {
      if (this.Handle is null)
      {
        throw new ObjectDisposedException("Handle");
      }
      return this.Handle.Address.GetHashCode() ;
    }

    public override bool Equals(object obj)
    {
      if (!(obj is NoDataAvailableToProcessException other))
      {
        return false;
      }
      // Equality means equal native addresses. A null obj gives false, and an obj whose handle is
      // null throws from its own GetHashCode.
      return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address) ;
    }

    /// <summary>
    /// A null a equals only a null b; a non-null a with a null b goes to Equals, which returns
    /// false.
    /// </summary>
    public static bool operator == (NoDataAvailableToProcessException a, NoDataAvailableToProcessException b)
    {
      if(a is null)
      {
        return b is null;
      }
      return a.Equals(b);
    }

    public static bool operator != (NoDataAvailableToProcessException a, NoDataAvailableToProcessException b)
    {
      return !(a == b);
    }

    /// <summary>
    /// Each function takes the instance pointer, writes its result to the out parameter and returns
    /// the InstanceData status the caller checks.
    /// </summary>
    private class InteropSupport
    {
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_NoDataAvailableToProcessException_Get_Code(IntPtr instance, out VisionExceptionCodes _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_NoDataAvailableToProcessException_Get_Message(IntPtr instance, out IntPtr _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_NoDataAvailableToProcessException_ToString_(IntPtr instance, out IntPtr _OutResult_);
    }
  }
}
