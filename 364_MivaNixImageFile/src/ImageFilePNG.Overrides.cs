namespace MivaNix.ImageFile
{
  public sealed partial class ImageFilePNG
  {
    /// <summary>Returns a string representation of the image description.
    /// </summary>
    /// <returns>A string representation of the image description.</returns>
    public override string ToString()
    {
      if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
      var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _local_);
      _result_.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetString(_local_);
    }



    /// <summary>
    /// The hash comes from the native address, so two wrappers around the same native instance hash
    /// alike.
    /// </summary>
    public override int GetHashCode()
    {
      if (Handle is null) { throw new global::System.ObjectDisposedException("Handle"); }
      return Handle.Address.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      if (!(obj is ImageFilePNG other))
      {
        return false;
      }
      // Equality is decided by the native address; objects of other types never compare equal.
      return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }

    public static bool operator ==(ImageFilePNG a, ImageFilePNG b)
    {
      // Handles null first so that comparing two nulls never calls Equals on a null reference.
      if (a is null)
      {
        return b is null;
      }
      return a.Equals(b);
    }

    public static bool operator !=(ImageFilePNG a, ImageFilePNG b)
    {
      return !(a == b);
    }
  }
}
