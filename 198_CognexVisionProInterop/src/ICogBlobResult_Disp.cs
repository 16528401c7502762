/*
 * Declares a COM-imported interface through which managed code reads one blob's measurements and
 * geometry from a native object. Every member is InternalCall with no managed body, so the runtime
 * forwards each property read or method call to the native object's vtable, and the order of the
 * declarations fixes which slot each member binds to. Numbers, booleans and enums pass as plain
 * values. Strings come back as BSTRs that are converted to string. Shapes, graphics and clones
 * come back as interface pointers wrapped for managed use.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Security;


    /// <summary>
    /// ComImport marks this as an interface of an existing COM object, so casting a COM wrapper to
    /// it makes the runtime call QueryInterface with the GUID below, and a changed GUID makes that
    /// cast fail. SuppressUnmanagedCodeSecurity skips the per-call permission stack walk on these
    /// native transitions.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4112)))]
    [System.Runtime.InteropServices.GuidAttribute("715B3249-ADC1-4CAB-A704-1FA21B56A159")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogBlobResult_Disp : ICogBlobResult {

        /// <summary>
        /// DispId is the member number used when the object is called late-bound through IDispatch,
        /// so it has to equal the number the native object assigns to this member or name lookups
        /// resolve to the wrong member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842770)]
        int ID {
            // InternalCall with no body tells the runtime to supply the implementation, which is a
            // direct forward to the native getter. Any HRESULT failure surfaces as a managed
            // exception.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// In COM interop a bool on an interface member is marshaled as a VARIANT_BOOL by default,
        /// so the native true value is translated to the managed true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842910)]
        bool FilteredOut {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842785)]
        int NumChildren {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842863)]
        int NumUnfilteredChildren {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The enum crosses as its underlying integer, so a value the native side returns outside
        /// the declared enum members still arrives, just unnamed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842768)]
        Cognex.VisionPro.Interop.CogBlobLabelConstants Label {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The marshaler converts the returned BSTR into a managed string and frees the native
        /// copy, so callers have nothing to release.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842879)]
        string SelectedSpaceName {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842767)]
        double Area {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842771)]
        double Perimeter {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842772)]
        double CenterOfMassX {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842852)]
        double CenterOfMassY {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842773)]
        double InertiaX {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842774)]
        double InertiaY {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842776)]
        double InertiaMin {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842777)]
        double InertiaMax {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842775)]
        double Elongation {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842778)]
        double Angle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842779)]
        double Acircularity {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842780)]
        double AcircularityRms {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16842786)]
        double NotClipped {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// C# lets a type have only one indexer name, so the parameterized MedianX property is
        /// exposed as the indexer and is read as result[axis]. The declaration supplies the
        /// principal axis as the default argument.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("MedianX")]
        [System.Runtime.InteropServices.DispIdAttribute(16842788)]
        double this[
            [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogBlobAxisConstants Axis = Cognex.VisionPro.Interop.CogBlobAxisConstants.cogBlobAxisPrincipal] {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Because the indexer name is already taken by MedianX, the parameterized MedianY getter
        /// is declared as a plain get_ method with SpecialName. Call get_MedianY() for the
        /// principal axis, or get_MedianY(axis) for another one.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double get_MedianY(
            [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogBlobAxisConstants Axis = Cognex.VisionPro.Interop.CogBlobAxisConstants.cogBlobAxisPrincipal);

        /// <summary>
        /// This uses the same get_ pattern as MedianY, but the measure argument has no default, so
        /// every call must name which measure it wants.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double get_Measure(
            [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogBlobMeasureConstants Measure);

        /// <summary>
        /// The returned rectangle is an interface pointer wrapped as a runtime-callable object.
        /// Omitting Axis gives the box for the principal axis.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRectangleAffine GetBoundingBox(
            [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogBlobAxisConstants Axis = Cognex.VisionPro.Interop.CogBlobAxisConstants.cogBlobAxisPrincipal);

        /// <summary>
        /// This returns the same kind of rectangle as GetBoundingBox, but the caller gives the box
        /// orientation directly as a double instead of choosing an axis constant.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRectangleAffine GetBoundingBoxAtAngle(
            [System.Runtime.InteropServices.InAttribute()] double Angle);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogPolygon GetBoundary();

        /// <summary>
        /// The GraphicOptions enum selects what the returned composite shape contains. The result
        /// comes back as a wrapped interface pointer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogCompositeShape CreateResultGraphics(
            [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogBlobResultGraphicConstants GraphicOptions);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLocalComputerName();

        /// <summary>
        /// The clone is returned as ICogObject, so reaching the blob members again needs a cast,
        /// which performs a QueryInterface on the native copy.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogObject Clone();

        /// <summary>
        /// The identifier goes in as a BSTR and the new object comes back as a raw IUnknown in an
        /// object. Callers cast it to the interface they need, and that cast fails with
        /// InvalidCastException if the object does not support it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateObject(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so Tag can carry any value
        /// that converts to a VARIANT. Unlike the members above, it has no DispId.
        /// </summary>
        object Tag {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// let_Tag has its own vtable slot and takes the same VARIANT as the Tag setter, so both
        /// assignment paths must stay declared, in this position.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void let_Tag(
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// This is a read-write bool whose DispId is the same one that HasChanged carries in
        /// ICogBlobResults_Disp.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16822289)]
        bool HasChanged {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
