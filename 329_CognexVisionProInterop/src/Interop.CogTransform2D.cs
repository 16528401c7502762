/*
 * Declares .NET wrappers for three COM transform coclasses and one state-ID enum. Every method is
 * extern with InternalCall, so no logic runs here: each call crosses the COM interop layer into
 * the native object, and results come back as runtime-callable wrappers, BSTR strings or arrays.
 * All three classes implement ICogTransform2D and the change-event configuration interface. The
 * two creatable classes also implement ICogObject, archive and IPersistStream members. Change
 * notifications reach .NET handlers through ICogChangeEvent_Event, which is backed by the
 * ICogChangeEvent source interface.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using Cognex.VisionPro.Interop;
    
    
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach the object
    /// only through the listed interfaces. Unlike the other two classes, this one has no FCanCreate
    /// type-library flag.
    /// </summary>
    [GuidAttribute("898B45E1-51E5-4C8C-AABF-2E4295A8C21A")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute(typeof(ICogChangeEvent))]
    [SuppressUnmanagedCodeSecurityAttribute()]
    [ComImportAttribute()]
    public class CogTransform2DClass 
        : ICogTransform2D, CogTransform2D, ICogChangeEvent_Event, ICogChangeEventConfiguration 
    {
        
        
        /// <summary>
        /// This DispId is repeated on MapPoint in both other classes, so a late-bound call by
        /// dispatch ID reaches the same member on any of them. The mapped coordinates come back
        /// only through the out parameters, and the Optional marking records that the COM signature
        /// lets callers omit them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838720+0)]
        public virtual extern void MapPoint([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);
        
        /// <summary>
        /// The input array is passed by reference, and the mapped values come back as a separately
        /// returned array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838657+0)]
        public virtual extern double[] MapPoints([In] ref double[] InputXY);
        
        /// <summary>
        /// The result is marshaled as a COM interface pointer and wrapped, so the caller holds a
        /// reference to a native object, not a managed copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838684+0)]
        public virtual extern CogTransform2DLinear LinearTransform([In] double X, [In] double Y);
        
        /// <summary>
        /// Takes a two-dimensional array of points by reference and returns the fit as a linear
        /// transform; RMSError is reported through its optional out parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838685+0)]
        public virtual extern CogTransform2DLinear BestFitLinearTransform([In] ref double[,] FromPoints, [Optional] out double RMSError);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838686+0)]
        public virtual extern ICogTransform2D CopyBase();
        
        /// <summary>
        /// RightSide crosses as an interface pointer, so any ICogTransform2D implementation,
        /// including the other two classes here, can be passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838687+0)]
        public virtual extern ICogTransform2D ComposeBase([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838688+0)]
        public virtual extern ICogTransform2D InvertBase();
        
        /// <summary>
        /// Has no DispId, so it is bound through the ICogChangeEventConfiguration interface rather
        /// than by dispatch ID; ResumeAndFireEvent is its counterpart on the same interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
    
    /// <summary>
    /// FCanCreate allows this class to be instantiated from .NET with new, which creates the native
    /// coclass. Besides the transform members, it adds object, archive and stream-persistence
    /// interfaces.
    /// </summary>
    [GuidAttribute("561165C6-4909-4B21-A6F1-635B0CA85C18")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute(typeof(ICogChangeEvent))]
    [SuppressUnmanagedCodeSecurityAttribute()]
    [ComImportAttribute()]
    public class CogTransform2DCameraCalibrationClass 
        : ICogTransform2DCameraCalibration, CogTransform2DCameraCalibration, ICogChangeEvent_Event, ICogTransform2D, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration 
    {
        
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838720+0)]
        public virtual extern void MapPoint([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);
        
        /// <summary>
        /// Unlike CopyBase, this returns the concrete camera-calibration type, so no cast from
        /// ICogTransform2D is needed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031218+0)]
        public virtual extern CogTransform2DCameraCalibration Copy();
        
        /// <summary>
        /// Like Copy, returns the concrete type, whereas InvertBase returns only ICogTransform2D.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031219+0)]
        public virtual extern CogTransform2DCameraCalibration Invert();
        
        /// <summary>
        /// FHidden hides this member from type-library browsers; the archive bytes are passed by
        /// reference as a whole array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031220+0)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetBinary([In] ref byte[] BinaryArchive);
        
        /// <summary>
        /// The byte array is allocated on the native side and handed back through the out
        /// parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031221+0)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetBinary(out byte[] BinaryArchive);
        
        /// <summary>
        /// Calls made through an ICogTransform2D-typed reference bind to this explicit
        /// implementation, while calls on the class type bind to the public MapPoint. Both are
        /// extern, so both go to native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTransform2D.MapPoint([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);
        
        /// <summary>
        /// These base-interface members carry no DispId on this class, unlike the same members on
        /// CogTransform2DClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double[] MapPoints([In] ref double[] InputXY);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogTransform2DLinear LinearTransform([In] double X, [In] double Y);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogTransform2DLinear BestFitLinearTransform([In] ref double[,] FromPoints, [Optional] out double RMSError);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogTransform2D CopyBase();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogTransform2D ComposeBase([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogTransform2D InvertBase();
        
        /// <summary>
        /// The returned BSTR is converted to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetLocalComputerName();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The ProgID or class ID is passed as a BSTR, and the new object returns as a raw IUnknown
        /// typed object, so the caller must cast it to the interface it expects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// SpecialName marks this as the Tag property's by-value setter accessor; the value crosses
        /// as a VARIANT, so any type that can be marshaled to a VARIANT can be stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// C# callers who omit Options get cogPersistOptionAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// CreatedDuringLoad is a bool flag passed from the loader to the object after loading.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        
        /// <summary>
        /// This public GetClassID satisfies IPersistStream's member; the explicit
        /// IPersist.GetClassID below covers the IPersist interface separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is an int, matching the integer BOOL of the COM IPersistStream.Save
        /// signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        
        /// <summary>
        /// The size comes back as a _ULARGE_INTEGER struct, not a managed ulong.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Needed because IPersist is listed as its own interface, so its slot is declared
        /// separately from the IPersistStream one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
    
    /// <summary>
    /// Adds members that build and edit a chain of ICogTransform2D elements on top of the shared
    /// transform, object and persistence members.
    /// </summary>
    [GuidAttribute("F0898C3E-3985-4AA3-88E4-83C874CE493A")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute(typeof(ICogChangeEvent))]
    [SuppressUnmanagedCodeSecurityAttribute()]
    [ComImportAttribute()]
    public class CogTransform2DComposedClass 
        : ICogTransform2DComposed, CogTransform2DComposed, ICogChangeEvent_Event, ICogTransform2D, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration 
    {
        
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16838720+0)]
        public virtual extern void MapPoint([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031180+0)]
        public virtual extern CogTransform2DComposed Copy();
        
        /// <summary>
        /// Takes and returns the general ICogTransform2D interface, not the composed type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031181+0)]
        public virtual extern ICogTransform2D Compose([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031182+0)]
        public virtual extern ICogTransform2D Invert();
        
        /// <summary>
        /// Returns the element as ICogTransform2D; the caller must cast to reach members of a more
        /// specific type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031172+0)]
        public virtual extern ICogTransform2D PopFromLeft();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031174+0)]
        public virtual extern ICogTransform2D PopFromRight();
        
        /// <summary>
        /// Copy defaults to true for C# callers who omit it, and the same default applies to
        /// PushOntoRight and Replace.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031171+0)]
        public virtual extern void PushOntoLeft([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D LeftSide, [In] bool Copy = true);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031173+0)]
        public virtual extern void PushOntoRight([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide, [In] bool Copy = true);
        
        /// <summary>
        /// Index is an int, and the result is a new composed object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031175+0)]
        public virtual extern CogTransform2DComposed Split([In] int Index);
        
        /// <summary>
        /// Copy defaults to false here, unlike the push and replace members, so omitting it gives
        /// different behavior from those calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031176+0)]
        public virtual extern void Merge([In] [MarshalAs(UnmanagedType.Interface)] CogTransform2DComposed RightSide, [In] bool Copy = false);
        
        /// <summary>
        /// Returns the element at Index as ICogTransform2D, given an int Index and a Replacement
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031178+0)]
        public virtual extern ICogTransform2D Replace([In] int Index, [In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Replacement, [In] bool Copy = true);
        
        /// <summary>
        /// TypeSimplify defaults to true, and the result is returned as the general ICogTransform2D
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17031177+0)]
        public virtual extern ICogTransform2D Canonize([In] bool TypeSimplify = true);
        
        /// <summary>
        /// Explicit implementation for ICogTransform2D-typed references, paired with the public
        /// MapPoint above, as on the camera-calibration class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTransform2D.MapPoint([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double[] MapPoints([In] ref double[] InputXY);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogTransform2DLinear LinearTransform([In] double X, [In] double Y);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogTransform2DLinear BestFitLinearTransform([In] ref double[,] FromPoints, [Optional] out double RMSError);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogTransform2D CopyBase();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogTransform2D ComposeBase([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogTransform2D InvertBase();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetLocalComputerName();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogObject Clone();
        
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Explicit slot for the separately listed IPersist interface, paired with the public
        /// GetClassID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
    
    /// <summary>
    /// State IDs cross the interop boundary as plain integers, so the member value must stay
    /// exactly as declared for native code to recognize it.
    /// </summary>
    public enum CogTransform2DComposedStateIDs {
        
        cogTransform2DComposed_Count = 17031169,
    }
}
