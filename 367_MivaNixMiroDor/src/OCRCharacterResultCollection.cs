namespace MivaNix.MiroDor
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;

  using Cognex.Rbbt.Interop;
  using MivaNix.Meta;
  using MivaNix.MiroDor.Implementation;


  /// <summary>
  /// Represents a read-only collection of <see cref="OCRCharacterResult"/> objects in an order-preserving manner.
  /// </summary>
  public sealed class OCRCharacterResultCollection : MivaNix.MiroDor.Implementation.ReadOnlyCollectionOfOCRCharacterResultPtr, Cognex.Rbbt.IObject {
    /// <summary>
    /// Null after disposal. Every member below checks the backing field first.
    /// </summary>
    public override Cognex.Rbbt.Interop.IInteropHandle Handle {
      get {
        return _interopHandle;
      }
    }
    private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal OCRCharacterResultCollection(Cognex.Rbbt.Interop.InteropHandle handle) {
      _interopHandle = handle;
    }
    /// <summary>
    /// Gets the number of elements contained in the collection.
    /// </summary>
    public override int Count {
      get {
        if (_interopHandle == null) {
          throw new ObjectDisposedException("Handle");
        }
        int getResult = default;
        var error = OCRCharacterResultCollection.InteropSupport.MivaNix_MiroDor_OCRCharacterResultCollection_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out getResult);
        error.ThrowIfError();
        return getResult;
      }
    }

    /// <summary>
    /// Gets the element at the specified index.
    /// </summary>
    public override OCRCharacterResult GetItem(int index) {
      if (_interopHandle == null) {
        throw new ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      Cognex.Rbbt.Interop.InstanceData getResult = OCRCharacterResultCollection.InteropSupport.MivaNix_MiroDor_OCRCharacterResultCollection_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
      getResult.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<OCRCharacterResult>(_OutResult_);
    }

    /// <summary>
    /// Same rule as the other wrappers: the hash is the handle address, and it throws once
    /// disposed.
    /// </summary>
    public override int GetHashCode() {
      if (Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      return Handle.Address.GetHashCode();
    }
    public override bool Equals(object obj) {
      if (!(obj is OCRCharacterResultCollection other))
        return false;
      // Equality compares native addresses. Only a wrapper of this type at this handle address
      // counts as equal.
      return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }
    public static bool operator ==(OCRCharacterResultCollection a, OCRCharacterResultCollection b) {
      if (((object)a) == null)
        return ((object)b) == null;
      return a.Equals(b);
    }
    public static bool operator !=(OCRCharacterResultCollection a, OCRCharacterResultCollection b) {
      return !(a == b);
    }

    /// <summary>
    /// Copies the entire collection to a compatible one-dimensional array, starting at the specified index of the target array.
    /// </summary>
    public override void CopyTo(OCRCharacterResult[] array, int arrayIndex) {
      if (array == null) {
        throw new System.ArgumentNullException("array");
      }
      // arrayIndex equal to array.Length is allowed. For example, Length 5 and index 5 pass here
      // and succeed when Count is 0.
      if ((arrayIndex < 0) || (arrayIndex > array.Length)) {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      }
      // Count is a native call, so it is read once. For example, Length 10 with index 7 leaves 3
      // slots; a Count of 4 throws.
      int c = Count;
      if ((array.Length - arrayIndex) < c) {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      }
      // Each element is fetched with its own native call through GetItem.
      for (int i = 0; i < c; ++i) {
        array[arrayIndex + i] = GetItem(i);
      }
    }


    /// <summary>
    /// Returns an enumerator that iterates through the collection.
    /// </summary>
    public override IEnumerator<OCRCharacterResult> GetEnumerator() {
      // This is an iterator, so nothing runs until the first MoveNext. The disposed check happens
      // then, not when GetEnumerator is called. Count is captured once at that point.
      int c = Count;
      for (int i = 0; i < c; ++i) {
        yield return GetItem(i);
      }
    }

    /// <summary>
    /// Gets the element at the specified index.
    /// </summary>
    public override OCRCharacterResult this[int index] {
      get {
        // No managed bounds check. The index passes unchanged to the native call, and any error
        // surfaces through ThrowIfError.
        return GetItem(index);
      }
    }
    /// <summary>
    /// A null target shows an empty array. Otherwise ToArray enumerates every item, making one
    /// native call per element.
    /// </summary>
    internal class DebugView {
      public DebugView(IEnumerable<OCRCharacterResult> t) {
        _target = t;
      }
      private IEnumerable<OCRCharacterResult> _target;
      /// <summary>
      /// RootHidden lists the elements directly instead of under an Items node.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
      public OCRCharacterResult[] Items {
        get {
          return (_target == null) ? new OCRCharacterResult[0] : _target.ToArray();
        }
      }
    }
    private class InteropSupport {
      [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_OCRCharacterResultCollection_Get_Count(nint instance, out int _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_OCRCharacterResultCollection_Item_0_int32_tconst_(nint instance, int index, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
    }
  }
}
