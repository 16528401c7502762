/*
 * Implements the Image8Root members by forwarding each call to its native proxy. Each call's
 * status is checked with ThrowIfError before the out value is turned into an int, a string or a
 * wrapped object. Most members throw ObjectDisposedException when the handle is null. Identity is
 * the native address: Equals, GetHashCode and the operators compare wrapped addresses, not pixel
 * contents.
 */
using MivaNix;
using MivaNix.Meta;
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
namespace MivaNix {
  public sealed partial class Image8Root: ShareableBase, IImage8RootBuffer, IImage8Root, IObject {
    public Image8Root() {
      InstanceData ______result, _OutResult_;
      ______result = InteropSupport.MivaNix_Image8Root_Construct_(out _OutResult_);
      // The status is checked first, so a failed construction throws instead of wrapping an
      // invalid out value in a handle.
      ______result.ThrowIfError();
      _interopHandle = new InteropHandle(_OutResult_);
    }
    public Image8Root(int width, int height) {
      InstanceData ______result, _OutResult_;
      // Width and height are passed on without any managed-side validation. If the native side
      // rejects them, that failure surfaces through ThrowIfError.
      ______result = InteropSupport.MivaNix_Image8Root_Construct_0_int32_t_1_int32_t(width, height, out _OutResult_);
      ______result.ThrowIfError();
      _interopHandle = new InteropHandle(_OutResult_);
    }
    /// <summary>
    /// Wraps an existing handle without making a native call. A null handle is not rejected here,
    /// so later members would throw ObjectDisposedException.
    /// </summary>
    internal Image8Root(InteropHandle handle) {
      _interopHandle = handle;
    }
    public int Height {
      get {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData ______result;
        int _OutResult_;
        // ToHandle supplies the IntPtr instance argument that the proxy expects. The out value is
        // only returned once ThrowIfError has passed.
        ______result = InteropSupport.MivaNix_Image8Root_Get_Height(this.ToHandle(), out _OutResult_);
        ______result.ThrowIfError();
        return _OutResult_;
      }
    }
    public int Width {
      get {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData ______result;
        int _OutResult_;
        ______result = InteropSupport.MivaNix_Image8Root_Get_Width(this.ToHandle(), out _OutResult_);
        ______result.ThrowIfError();
        return _OutResult_;
      }
    }
    /// <summary>
    /// Requests native pixel memory for the region that starts at x, y and spans width by height in
    /// the given data mode. On a native error the method throws before pixelMemory is converted.
    /// </summary>
    public void GetRawPixelMemory(ImageDataModeConstants dataMode, int x, int y, int width, int height, out IImage8PixelMemory pixelMemory) {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData ______result, pixelMemory__marshalled;
      ______result = InteropSupport.MivaNix_Image8Root_GetRawPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_std_shared_ptr_MivaNix_IImage8PixelMemory__ref_const_(this.ToHandle(), dataMode, x, y, width, height, out pixelMemory__marshalled);
      ______result.ThrowIfError();
      pixelMemory = pixelMemory__marshalled.GetObject<IImage8PixelMemory>();
    }
    /// <summary>
    /// Passes the caller's buffer pointer, its stride and the disposable object's handle in one
    /// call. With no out value to convert, the status is checked inline.
    /// </summary>
    public void Initialize(int width, int height, IntPtr scan0, int stride, IObject disposable) {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Image8Root_Initialize_0_int32_t_1_int32_t_2_uint8_t_ptr__3_int32_t_4_std_shared_ptr_void_(this.ToHandle(), width, height, scan0, stride, disposable.ToHandle()).ThrowIfError();
      return;
    }
    public override TypeMeta GetTypeMeta() {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData ______result, _OutResult_;
      ______result = InteropSupport.MivaNix_Image8Root_GetTypeMeta_const_(this.ToHandle(), out _OutResult_);
      ______result.ThrowIfError();
      return _OutResult_.GetObject<TypeMeta>();
    }
    public override string ToString() {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData ______result;
      IntPtr _OutResult_;
      ______result = InteropSupport.MivaNix_Image8Root_ToString_(this.ToHandle(), out _OutResult_);
      ______result.ThrowIfError();
      // Conversion.GetString turns the returned native pointer into the managed string.
      return Conversion.GetString(_OutResult_);
    }
    /// <summary>
    /// Returns the native copy wrapped as IImage8Root. It is a distinct object from this instance.
    /// </summary>
    public IImage8Root Copy() {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData ______result, _OutResult_;
      ______result = InteropSupport.MivaNix_Image8Root_Copy_(this.ToHandle(), out _OutResult_);
      ______result.ThrowIfError();
      return _OutResult_.GetObject<IImage8Root>();
    }
    /// <summary>
    /// Hashes only the native address, so the result stays consistent with Equals. A null Handle
    /// throws instead of producing a hash.
    /// </summary>
    public override int GetHashCode() {
      if (Handle == null)
        throw new System.ObjectDisposedException("Handle");
      return Handle.Address.GetHashCode();
    }
    public override bool Equals(Object obj) {
      if (obj == null)
            return false;
      // Equality holds only for another Image8Root that wraps the same native address.
      Image8Root other = obj as Image8Root;
      if ((object)other == null)
            return false;
      // The hash comparison runs before the address comparison. Because GetHashCode is called on
      // both sides, a disposed handle on either side throws instead of returning false.
      return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }
    /// <summary>
    /// The casts to object stop the null checks from calling this operator recursively. Two nulls
    /// are equal, and a null is never equal to a non-null image.
    /// </summary>
    public static bool operator ==(Image8Root a, Image8Root b) {
      if ((object)a == null)
         return (object)b == null;
      return a.Equals(b);
    }
    public static bool operator !=(Image8Root a, Image8Root b) {
      // Defined as the negation of ==, so both operators handle null the same way.
      return !(a == b);
    }
  }
}
