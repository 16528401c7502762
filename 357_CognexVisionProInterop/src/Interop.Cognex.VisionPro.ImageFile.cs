/*
 * Declares managed wrappers for three creatable COM classes from the vision library's type
 * library: two image-file classes and an enumerator over an image-file provider, plus two
 * supporting enums. Each method is `extern` with no managed body, so every call goes through the
 * runtime callable wrapper to the COM object whose CLSID is in the class's Guid attribute. The
 * file classes share one lifecycle: open a file with a mode, append, delete or read images, then
 * close. The CDB class also exposes these operations through `ICogImageFileProvider`, which is the
 * type the enumerator's `Init` accepts. Change events arrive through the `ICogChangeEvent` source
 * interface and can be suspended and resumed.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using stdole;
    
    
    /// <summary>
    /// Constructing this class with `new` creates the COM object named by the Guid.
    /// `ClassInterface` 0 is `ClassInterfaceType.None`, so callers reach members only through the
    /// listed interfaces. `SuppressUnmanagedCodeSecurity` skips the unmanaged-code permission stack
    /// walk on every call.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(((System.Int16)(2)))]
    [System.Runtime.InteropServices.Guid("B83D2C8B-1870-4131-BD12-0866CC89BFCE")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Cognex.VisionPro.Interop.ICogChangeEvent))]
    [SuppressUnmanagedCodeSecurity()]
    public class CogImageFileClass : ICogImageFile, CogImageFile, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, Cognex.VisionPro.Interop.ICogChangeEventConfiguration, System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard COM new-enumerator ID. The custom marshaler wraps the returned
        /// native `IEnumVARIANT` as a .NET `IEnumerator`, so `foreach` over this object works
        /// through the `IEnumerable` interface it implements.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        [System.Runtime.InteropServices.TypeLibFunc(((System.Int16)(1)))]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// When `Mode` is omitted, the file opens in read mode. Opening in that default mode and
        /// then calling `Append` or `Delete` depends on the COM side's mode checks.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16883732)]
        public virtual extern void Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogImageFileModeConstants Mode = Cognex.VisionPro.Interop.CogImageFileModeConstants.cogImageFileModeRead);
        
        /// <summary>
        /// Pairs with `Open`; the `NoOpenImageFile` error constant below is named for calls made
        /// without an open file.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16883742)]
        public virtual extern void Close();
        
        /// <summary>
        /// The image crosses as a COM interface pointer, so the file object receives a reference to
        /// the caller's image rather than a managed copy.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16883743)]
        public virtual extern void Append([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ICogImage NewImage);
        
        /// <summary>
        /// Takes an array of indices passed by `ref`, which lets the callee replace or modify it.
        /// `DeleteImage` below removes a single index instead.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16883809)]
        public virtual extern void Delete([System.Runtime.InteropServices.InAttribute()] ref int[] ImageIndices);
        
        /// <summary>
        /// Removes one image by index. Whether later indices shift after the deletion is decided by
        /// the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16883810)]
        public virtual extern void DeleteImage([System.Runtime.InteropServices.InAttribute()] int ImageIndex);
        
        /// <summary>
        /// These `ICogObject` members are repeated on all three classes here with the same
        /// signatures.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// Returns the copy typed as `ICogObject`, so callers must cast it back to the concrete
        /// interface they need.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// `Tag` is a VARIANT property marshaled as `object`, holding any value the caller
        /// attaches.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// `let_` and `set_` are the two COM property-put forms: by value and by reference. Both
        /// take the same VARIANT.
        /// </summary>
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object pVal);
        
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// When `Options` is omitted, `cogPersistOptionAll` is used.
        /// </summary>
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogPersistOptionConstants Options = Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        
        public virtual extern void PreLoad();
        
        /// <summary>
        /// The flag tells the object whether it was created during the load in progress.
        /// </summary>
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        /// <summary>
        /// `HasChanged` is a readable and writable flag; setting it to false lets a caller mark the
        /// current state as the baseline.
        /// </summary>
        public virtual extern bool get_HasChanged();
        
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.InAttribute()] bool pVal);
        
        /// <summary>
        /// This public `GetClassID` serves `IPersistStream`; the explicit one further down fills
        /// the separate `IPersist` slot.
        /// </summary>
        public virtual extern void GetClassID([System.Runtime.InteropServices.OutAttribute()] out System.Guid pClassID);
        
        public virtual extern void IsDirty();
        
        /// <summary>
        /// `Load` and `Save` read and write the object's state through an OLE `IStream`.
        /// </summary>
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// `fClearDirty` is a Win32 BOOL passed as int: any nonzero value asks the object to clear
        /// its dirty state after saving.
        /// </summary>
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        /// <summary>
        /// Reports the save size upper bound as a 64-bit unsigned value split across the
        /// `_ULARGE_INTEGER` struct.
        /// </summary>
        public virtual extern void GetSizeMax([System.Runtime.InteropServices.OutAttribute()] out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// This is an explicit implementation, so it is reachable only through an `IPersist`
        /// reference.
        /// </summary>
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// While delivery is suspended, change events are held back. `ResumeAndFireEvent` ends the
        /// suspension and raises an event.
        /// </summary>
        public virtual extern void SuspendEventDelivery();
        
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Returns an int rather than a bool. Test it against zero instead of comparing it to a
        /// specific true value.
        /// </summary>
        public virtual extern int get_EventDeliverySuspended();
    }
    
    /// <summary>
    /// Has the same file lifecycle as `CogImageFileClass`, with per-image comments added. It also
    /// implements `ICogImageFileProvider`, so it can be handed to
    /// `CogImageFileEnumeratorClass.Init`. Unlike the class above, it does not list
    /// `System.Collections.IEnumerable`.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(((System.Int16)(2)))]
    [System.Runtime.InteropServices.Guid("008EBBBD-C447-4048-9C90-53773988CA91")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Cognex.VisionPro.Interop.ICogChangeEvent))]
    [SuppressUnmanagedCodeSecurity()]
    public class CogImageFileCDBClass : ICogImageFileCDB, CogImageFileCDB, ICogChangeEvent_Event, ICogImageFileProvider, ICogObject, ICogPersistArchive, IPersistStream, IPersist, Cognex.VisionPro.Interop.ICogChangeEventConfiguration {
        
        [System.Runtime.InteropServices.DispId(-4)]
        [System.Runtime.InteropServices.TypeLibFunc(((System.Int16)(1)))]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The DispIds here differ from those of the same-named methods on `CogImageFileClass`.
        /// Late-bound callers must use this class's IDs.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16883721)]
        public virtual extern void Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogImageFileModeConstants Mode = Cognex.VisionPro.Interop.CogImageFileModeConstants.cogImageFileModeRead);
        
        [System.Runtime.InteropServices.DispId(16883722)]
        public virtual extern void Close();
        
        [System.Runtime.InteropServices.DispId(16883723)]
        public virtual extern void Append([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ICogImage NewImage);
        
        [System.Runtime.InteropServices.DispId(16883808)]
        public virtual extern void Delete([System.Runtime.InteropServices.InAttribute()] ref int[] ImageIndices);
        
        /// <summary>
        /// Returns the comment stored with the image at `ImageIndex`, marshaled from a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16883724)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadComment([System.Runtime.InteropServices.InAttribute()] int ImageIndex);
        
        /// <summary>
        /// Writes the image and its comment in a single call. Plain `Append` takes no comment.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16883725)]
        public virtual extern void AppendImageAndComment([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ICogImage NewImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Comment);
        
        /// <summary>
        /// The explicit `ICogImageFileProvider` members have the same signatures as the public ones
        /// above. They are reached only through a provider reference, for example from the
        /// enumerator.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        [System.Runtime.InteropServices.TypeLibFunc(((System.Int16)(1)))]
        extern System.Collections.IEnumerator Cognex.VisionPro.Interop.ICogImageFileProvider.GetEnumerator();
        
        /// <summary>
        /// The explicit provider `Open` also defaults `Mode` to read. C# applies that default only
        /// when the call is made through an `ICogImageFileProvider` reference.
        /// </summary>
        extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogImageFileModeConstants Mode = Cognex.VisionPro.Interop.CogImageFileModeConstants.cogImageFileModeRead);
        
        extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Close();
        
        extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Append([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ICogImage NewImage);
        
        extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Delete([System.Runtime.InteropServices.InAttribute()] ref int[] ImageIndices);
        
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object pVal);
        
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object pVal);
        
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogPersistOptionConstants Options = Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        
        public virtual extern void PreLoad();
        
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        public virtual extern bool get_HasChanged();
        
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.InAttribute()] bool pVal);
        
        public virtual extern void GetClassID([System.Runtime.InteropServices.OutAttribute()] out System.Guid pClassID);
        
        public virtual extern void IsDirty();
        
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        public virtual extern void GetSizeMax([System.Runtime.InteropServices.OutAttribute()] out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// This explicit `IPersist` implementation sits beside the public `GetClassID`, as in the
        /// first class.
        /// </summary>
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// Same suspend and resume contract as on `CogImageFileClass`.
        /// </summary>
        public virtual extern void SuspendEventDelivery();
        
        public virtual extern void ResumeAndFireEvent();
        
        public virtual extern int get_EventDeliverySuspended();
    }
    
    /// <summary>
    /// Enumerator over the images of an `ICogImageFileProvider`. It implements `IEnumVARIANT`
    /// directly and has no event source or persistence interfaces. The type library type flags are
    /// 18 here, not the 2 used on the file classes.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(((System.Int16)(18)))]
    [System.Runtime.InteropServices.Guid("328F9B6E-EBFA-4380-B624-863B21DC819F")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    [SuppressUnmanagedCodeSecurity()]
    public class CogImageFileEnumeratorClass : ICogImageFileEnumerator, CogImageFileEnumerator, stdole.IEnumVARIANT, ICogObject {
        
        /// <summary>
        /// Binds the enumerator to the provider it will walk. The `IEnumVARIANT` methods below
        /// depend on this binding.
        /// </summary>
        public virtual extern void Init([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ICogImageFileProvider Provider);
        
        /// <summary>
        /// Asks for up to `celt` items; `pceltFetched` reports how many were returned. A count
        /// below `celt` means the sequence ran out.
        /// </summary>
        public virtual extern void Next([System.Runtime.InteropServices.InAttribute()] uint celt, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] ref object rgvar, [System.Runtime.InteropServices.OutAttribute()] out uint pceltFetched);
        
        /// <summary>
        /// Advances past `celt` items without returning them.
        /// </summary>
        public virtual extern void Skip([System.Runtime.InteropServices.InAttribute()] uint celt);
        
        /// <summary>
        /// Moves the position back to the start of the provider's sequence.
        /// </summary>
        public virtual extern void Reset();
        
        /// <summary>
        /// The `IEnumVARIANT` clone comes back as a .NET `IEnumerator` through the custom
        /// marshaler. It is a separate overload from the parameterless `ICogObject` `Clone` below.
        /// </summary>
        public virtual extern void Clone([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
                    ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
                    "d50a3a")] out System.Collections.IEnumerator ppenum);
        
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object pVal);
        
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object pVal);
    }
    
    /// <summary>
    /// `All` is -1, which in two's complement has every bit set. `None` and `InputImage` are 0 and
    /// 1.
    /// </summary>
    public enum CogImageFileCurrentRecordConstants {
        
        cogImageFileCurrentRecordNone = 0,
        
        cogImageFileCurrentRecordInputImage = 1,
        
        cogImageFileCurrentRecordAll = -1,
    }
    
    /// <summary>
    /// HRESULT-style codes that can be compared against `COMException.ErrorCode` from the calls
    /// above. The three values are consecutive integers.
    /// </summary>
    public enum CogImageFileErrConstants {
        
        e_CogImageFile_MultipleImagesNotSupported = -2147205120,
        
        e_CogImageFile_UnknownImageFileExtension = -2147205119,
        
        e_CogImageFile_NoOpenImageFile = -2147205118,
    }
}
