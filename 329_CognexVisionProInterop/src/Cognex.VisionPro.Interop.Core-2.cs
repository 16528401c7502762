/*
 * Declares managed views of COM interfaces for 2D coordinate transforms, so .NET code can call the
 * COM objects that implement them. There are three: a composed transform holding an indexable
 * sequence of ICogTransform2D steps, its hidden dispatch interface with many more members, and a
 * linear transform with matrix, decomposition and mapping calls. None of these types contains
 * code, so the runtime forwards every call to the COM object and marshals strings as BSTRs, object
 * as VARIANT and arrays as SAFEARRAYs. Member declaration order fixes the vtable slot each call
 * uses, and each DispId fixes the id used for late-bound calls, so neither may change without the
 * COM type library changing too.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport makes the runtime use this Guid as the interface id when a COM object is cast to
    /// this type, and the cast throws InvalidCastException if the object rejects it.
    /// SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack walk on each call,
    /// and the TypeLibType flags record a dual, non-extensible interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), System.Security.SuppressUnmanagedCodeSecurity(), System.Runtime.InteropServices.Guid("C4345638-00D5-4F4E-87F9-96A564D9B211"), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface ICogTransform2DComposed
    {
        /// <summary>
        /// The DispId here equals the one on ICogTransform2DLinear.MapPoint. Optional marks the out
        /// values as omittable only for COM and late-bound clients, so C# callers must still pass
        /// two out variables.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16838720)]
        void MapPoint([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y, [System.Runtime.InteropServices.Optional()] out double MappedX, [System.Runtime.InteropServices.Optional()] out double MappedY);
        /// <summary>
        /// Copy returns the concrete CogTransform2DComposed, while Compose and Invert return the
        /// general ICogTransform2D. A caller who needs composed-only members on their results must
        /// cast, which queries the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17031180)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogTransform2DComposed Copy();
        /// <summary>
        /// RightSide travels as an interface pointer, so a null argument reaches the COM object as
        /// a null pointer. Any failure HRESULT comes back as a managed exception, because no method
        /// here uses PreserveSig.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17031181)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D Compose([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D RightSide);
        [System.Runtime.InteropServices.DispId(17031182)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D Invert();
        /// <summary>
        /// The DispIds interleave the pairs, for example 17031171 for PushOntoLeft, 17031172 for
        /// PopFromLeft, 17031173 for PushOntoRight and 17031174 for PopFromRight. Declaration order
        /// instead lists both pops before both pushes, and that order is the vtable order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17031172)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D PopFromLeft();
        [System.Runtime.InteropServices.DispId(17031174)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D PopFromRight();
        /// <summary>
        /// Copy defaults to true, so PushOntoLeft(t) sends true. The bool crosses to COM as a
        /// VARIANT_BOOL, the default for bool parameters on COM interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17031171)]
        void PushOntoLeft([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D LeftSide, [System.Runtime.InteropServices.In()] bool Copy = true);
        [System.Runtime.InteropServices.DispId(17031173)]
        void PushOntoRight([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D RightSide, [System.Runtime.InteropServices.In()] bool Copy = true);
        /// <summary>
        /// Index is passed as a plain int with no managed range check, so an index the object
        /// rejects surfaces as an exception from the failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17031175)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogTransform2DComposed Split([System.Runtime.InteropServices.In()] int Index);
        /// <summary>
        /// Copy defaults to false here, unlike PushOntoLeft, PushOntoRight and Replace, where it
        /// defaults to true. Omitting the argument therefore gives a different choice across these
        /// calls, and RightSide must be the concrete CogTransform2DComposed rather than any
        /// ICogTransform2D.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17031176)]
        void Merge([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DComposed RightSide, [System.Runtime.InteropServices.In()] bool Copy = false);
        /// <summary>
        /// Index and Replacement both go to the COM object unchecked, and Copy defaults to true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17031178)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D Replace([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Replacement, [System.Runtime.InteropServices.In()] bool Copy = true);
        /// <summary>
        /// Calling Canonize() with no argument sends TypeSimplify as true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17031177)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D Canonize([System.Runtime.InteropServices.In()] bool TypeSimplify = true);
    }
    /// <summary>
    /// This hidden dispatch view has its own Guid and derives from ICogTransform2DComposed, but it
    /// redeclares the base members because COM interop does not carry base-interface slots into a
    /// derived interface. A call through a reference of this type binds to this interface's own
    /// declarations and slot layout. In that layout, Count and the indexer sit between Invert and
    /// PopFromLeft.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden), System.Runtime.InteropServices.Guid("0F7673C1-3985-4AA3-88E4-83C874CE493A")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public interface ICogTransform2DComposed_Disp : ICogTransform2DComposed
    {
        /// <summary>
        /// Unlike the base declarations, the redeclared members here carry no DispId attribute.
        /// Only Count, the indexer, Linear, HasChanged and EventDeliverySuspended have one in this
        /// interface.
        /// </summary>
        void MapPoint([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y, [System.Runtime.InteropServices.Optional()] out double MappedX, [System.Runtime.InteropServices.Optional()] out double MappedY);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogTransform2DComposed Copy();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D Compose([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D RightSide);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D Invert();
        /// <summary>
        /// Count has a getter only and exists on this interface alone, so code holding an
        /// ICogTransform2DComposed must cast to this type to read it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17031169)]
        int Count
        {
            get;
        }
        /// <summary>
        /// IndexerName gives the indexer the metadata name Transform instead of Item, which is the
        /// name other languages and late-bound callers see. C# callers still write composed[i] to
        /// get an element as an ICogTransform2D.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Transform")]
        [System.Runtime.InteropServices.DispId(17031170)]
        Cognex.VisionPro.Interop.ICogTransform2D this[[System.Runtime.InteropServices.In()] int Index]
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D PopFromLeft();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D PopFromRight();
        void PushOntoLeft([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D LeftSide, [System.Runtime.InteropServices.In()] bool Copy = true);
        void PushOntoRight([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D RightSide, [System.Runtime.InteropServices.In()] bool Copy = true);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogTransform2DComposed Split([System.Runtime.InteropServices.In()] int Index);
        void Merge([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DComposed RightSide, [System.Runtime.InteropServices.In()] bool Copy = false);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D Replace([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Replacement, [System.Runtime.InteropServices.In()] bool Copy = true);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D Canonize([System.Runtime.InteropServices.In()] bool TypeSimplify = true);
        /// <summary>
        /// InputXY is passed by reference as a one-dimensional SAFEARRAY of doubles, and the
        /// returned SAFEARRAY becomes a new managed array.
        /// </summary>
        double[] MapPoints([System.Runtime.InteropServices.In()] ref double[] InputXY);
        /// <summary>
        /// DispId 16838683 for Linear also appears on the camera-calibration dispatch interface, so
        /// late-bound callers reach both through the same id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16838683)]
        bool Linear
        {
            get;
        }
        /// <summary>
        /// Both coordinates are passed by value, and the result is returned as the concrete
        /// CogTransform2DLinear.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogTransform2DLinear LinearTransform([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        /// <summary>
        /// FromPoints is a two-dimensional double array marshalled as a two-dimensional SAFEARRAY.
        /// RMSError is an out value that C# callers must still supply.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogTransform2DLinear BestFitLinearTransform([System.Runtime.InteropServices.In()] ref double[,] FromPoints, [System.Runtime.InteropServices.Optional()] out double RMSError);
        /// <summary>
        /// CopyBase, ComposeBase and InvertBase return the general ICogTransform2D, whereas Copy,
        /// Compose and Invert above keep their own return types.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D CopyBase();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D ComposeBase([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D RightSide);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D InvertBase();
        /// <summary>
        /// The BSTR result is converted into a managed string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLocalComputerName();
        /// <summary>
        /// Clone returns ICogObject, a different return type from Copy's CogTransform2DComposed.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogObject Clone();
        /// <summary>
        /// ProgIDOrClassID is sent as a BSTR, and the result is a raw IUnknown wrapped as object,
        /// so the caller must cast it to the interface it needs.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateObject([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag crosses as a VARIANT in both directions, so it accepts any managed value the
        /// marshaller can convert to a VARIANT.
        /// </summary>
        object Tag
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// let_Tag assigns through its own method, with the value again marshalled as a VARIANT.
        /// </summary>
        void let_Tag([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// HasChanged has both a getter and a setter, so callers can reset the flag as well as read
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16822289)]
        bool HasChanged
        {
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// These declarations enforce no pairing or call order between SuspendEventDelivery and
        /// ResumeAndFireEvent; the COM object alone governs that.
        /// </summary>
        void SuspendEventDelivery();
        void ResumeAndFireEvent();
        /// <summary>
        /// EventDeliverySuspended is declared as an int, not a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16789511)]
        int EventDeliverySuspended
        {
            get;
        }
    }
    /// <summary>
    /// This linear-transform interface is dual and stands alone, with no base interface. Its Copy,
    /// Compose and Invert are typed to CogTransform2DLinear, so Compose here accepts only a linear
    /// right side.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), System.Security.SuppressUnmanagedCodeSecurity(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual), System.Runtime.InteropServices.Guid("DC37C077-D7DC-43FD-A00B-35F7A21E0768")]
    public interface ICogTransform2DLinear
    {
        /// <summary>
        /// MatrixIdentity, Identity and Singular each default Tolerance to 0d, so a call with no
        /// argument sends zero.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16838702)]
        bool MatrixIdentity([System.Runtime.InteropServices.In()] double Tolerance = 0d);
        [System.Runtime.InteropServices.DispId(16838703)]
        bool Identity([System.Runtime.InteropServices.In()] double Tolerance = 0d);
        [System.Runtime.InteropServices.DispId(16838704)]
        bool Singular([System.Runtime.InteropServices.In()] double Tolerance = 0d);
        [System.Runtime.InteropServices.DispId(16838720)]
        void MapPoint([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y, [System.Runtime.InteropServices.Optional()] out double MappedX, [System.Runtime.InteropServices.Optional()] out double MappedY);
        [System.Runtime.InteropServices.DispId(16838705)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogTransform2DLinear Copy();
        [System.Runtime.InteropServices.DispId(16838706)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogTransform2DLinear Compose([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear RightSide);
        [System.Runtime.InteropServices.DispId(16838707)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogTransform2DLinear Invert();
        /// <summary>
        /// MapVector has the same signature as MapPoint but its own DispId, so the two are separate
        /// calls on the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16838708)]
        void MapVector([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y, [System.Runtime.InteropServices.Optional()] out double MappedX, [System.Runtime.InteropServices.Optional()] out double MappedY);
        [System.Runtime.InteropServices.DispId(16838709)]
        double MapAngle([System.Runtime.InteropServices.In()] double Angle);
        [System.Runtime.InteropServices.DispId(16838710)]
        double MapArea([System.Runtime.InteropServices.In()] double Area);
        /// <summary>
        /// Set and Get take the same six doubles in the same order, so the values from Get can be
        /// passed straight back to Set.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16838711)]
        void SetScalingAspectRotationSkewTranslation([System.Runtime.InteropServices.In()] double Scaling, [System.Runtime.InteropServices.In()] double Aspect, [System.Runtime.InteropServices.In()] double Rotation, [System.Runtime.InteropServices.In()] double Skew, [System.Runtime.InteropServices.In()] double TranslationX, [System.Runtime.InteropServices.In()] double TranslationY);
        [System.Runtime.InteropServices.DispId(16838712)]
        void GetScalingAspectRotationSkewTranslation([System.Runtime.InteropServices.Optional()] out double Scaling, [System.Runtime.InteropServices.Optional()] out double Aspect, [System.Runtime.InteropServices.Optional()] out double Rotation, [System.Runtime.InteropServices.Optional()] out double Skew, [System.Runtime.InteropServices.Optional()] out double TranslationX, [System.Runtime.InteropServices.Optional()] out double TranslationY);
        /// <summary>
        /// The four matrix elements come first, in the order 00, 01, 10, 11, followed by the two
        /// translation values. GetMatrixElementsTranslation returns them in that same order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16838713)]
        void SetMatrixElementsTranslation([System.Runtime.InteropServices.In()] double Elem00, [System.Runtime.InteropServices.In()] double Elem01, [System.Runtime.InteropServices.In()] double Elem10, [System.Runtime.InteropServices.In()] double Elem11, [System.Runtime.InteropServices.In()] double TranslationX, [System.Runtime.InteropServices.In()] double TranslationY);
        [System.Runtime.InteropServices.DispId(16838714)]
        void GetMatrixElementsTranslation([System.Runtime.InteropServices.Optional()] out double Elem00, [System.Runtime.InteropServices.Optional()] out double Elem01, [System.Runtime.InteropServices.Optional()] out double Elem10, [System.Runtime.InteropServices.Optional()] out double Elem11, [System.Runtime.InteropServices.Optional()] out double TranslationX, [System.Runtime.InteropServices.Optional()] out double TranslationY);
        /// <summary>
        /// FHidden hides this pair from type-library browsers, but managed callers can still call
        /// both methods.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16838715)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void SetScalingsRotationsTranslation([System.Runtime.InteropServices.In()] double ScalingX, [System.Runtime.InteropServices.In()] double ScalingY, [System.Runtime.InteropServices.In()] double RotationX, [System.Runtime.InteropServices.In()] double RotationY, [System.Runtime.InteropServices.In()] double TranslationX, [System.Runtime.InteropServices.In()] double TranslationY);
        [System.Runtime.InteropServices.DispId(16838716)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void GetScalingsRotationsTranslation([System.Runtime.InteropServices.Optional()] out double ScalingX, [System.Runtime.InteropServices.Optional()] out double ScalingY, [System.Runtime.InteropServices.Optional()] out double RotationX, [System.Runtime.InteropServices.Optional()] out double RotationY, [System.Runtime.InteropServices.Optional()] out double TranslationX, [System.Runtime.InteropServices.Optional()] out double TranslationY);
    }
}
