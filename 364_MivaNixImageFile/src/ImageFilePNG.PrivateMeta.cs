/*
 * Fetches this PNG file object's native type metadata and declares symbol constants; like the
 * other wrappers, it throws ObjectDisposedException once the handle is null.
 */
using System;
        

namespace MivaNix.ImageFile
{
  public sealed partial class ImageFilePNG
  {
    public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
      var _result_ = global::MivaNix.ImageFile.ImageFilePNG.InteropSupport.MivaNix_ImageFile_ImageFilePNG_GetTypeMeta_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _local_);
      _result_.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(_local_);
    }
    #region Symbol Factory Properties
    /// <summary>
    /// The three constants are distinct powers of two: 1, 2 and 4.
    /// </summary>
    public const long SfCount = 1;
    
    public const long SfFileName = 2;
    
    public const long SfOpenMode = 4;
    #endregion
  }
}
