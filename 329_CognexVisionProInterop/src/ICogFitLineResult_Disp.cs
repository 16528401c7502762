/*
 * A hidden, dispatch-only extension of the line-fit result interface. It adds the point count, an
 * indexer for the X coordinate, the RMS error of the fit and general object services such as
 * cloning, a tag value and a change flag. As with other derived ComImport interfaces, the base
 * members are declared again so that the vtable order comes out right. The order of all members
 * here must stay as it is.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.CompilerServices;

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("C156FDFD-9616-488E-9E09-89A1D762B3BC")]
    public interface ICogFitLineResult_Disp : ICogFitLineResult {
        /// <summary>
        /// NumPoints is read-only here, unlike in the parameters interface.
        /// </summary>
        [DispId(0x102C18D)]
        int NumPoints {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The X indexer has only a getter, so the points of a result cannot be changed through it.
        /// </summary>
        [DispId(0x102C18E)]
        [IndexerName("X")]
        double this[[In] int Index] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        double get_Y([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        bool get_Used([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        double get_Distance([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetXYUsedDistance([In] int Index, [Optional, Out] out double X, [Optional, Out] out double Y, [Optional, Out] out bool Used, [Optional, Out] out double Distance);
        [DispId(0x102C193)]
        double RMSError {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogLine GetLine();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogGraphicCollection CreateResultGraphics([In] CogFitLineResultGraphicConstants GraphicOptions);
        /// <summary>
        /// The name comes back as a BSTR and is marshaled to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        /// <summary>
        /// Clone returns the copy typed as ICogObject, so callers cast it to the type they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        /// <summary>
        /// The argument may be a ProgID or a class ID string. The new object comes back as a raw
        /// IUnknown typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// UnmanagedType.Struct marshals Tag as a VARIANT, so it can hold any value a VARIANT can
        /// carry.
        /// </summary>
        object Tag {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// let_Tag is a second put form for Tag besides the set accessor, and it also passes the
        /// value as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// HasChanged can be written as well as read.
        /// </summary>
        [DispId(0x100B011)]
        bool HasChanged {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
