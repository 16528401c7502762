/*
 * Declares managed views of COM interfaces for two-dimensional coordinate transforms, so .NET code
 * can drive native transform objects through runtime-callable wrappers. No member has a body. Each
 * one is marked InternalCall with runtime code type, so the CLR's COM interop layer forwards the
 * call to the native object and marshals arguments and results both ways. The two hidden _Disp
 * interfaces list transform members together with shared object members such as Tag, HasChanged
 * and the event-suspension calls. The linescan and perspective-and-radial interfaces expose their
 * own mapping, copying and inversion members. Because the interfaces are imported, member order,
 * Guid and DispId values must match the native type library, and nothing on the managed side
 * checks them.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    // Interface ICogTransform2DLinear_Disp
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("57DAA1FB-C62A-11D3-AFCC-00A0249F86A0")]
    public interface ICogTransform2DLinear_Disp : ICogTransform2DLinear
    {
        /// <summary>
        /// The runtime reaches each member through the vtable slot given by its declaration order
        /// within this interface. Inserting, removing or reordering members here would send calls
        /// to the wrong native method. The DispId gives the property a separate identity for
        /// late-bound IDispatch callers.
        /// </summary>
        [DispId(0x100F022)]
        double Rotation
        {
            // Getter and setter are separate COM accessor slots, taken in the order written. On
            // the setter, the [param: In] marks the implicit value as input-only, so nothing is
            // copied back to the caller.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set;
        }

        [DispId(0x100F023)]
        double Skew
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set;
        }

        [DispId(0x100F024)]
        double Scaling
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set;
        }

        [DispId(0x100F025)]
        double Aspect
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set;
        }

        /// <summary>
        /// IndexerName makes the compiler emit get_MatrixElement and set_MatrixElement, so the
        /// two-argument COM property keeps that name. C# callers still write t[row, column]; for
        /// example, t[1, 0] passes Row 1 and Column 0 to the native getter. No index check happens
        /// on the managed side.
        /// </summary>
        [DispId(0x100F026)]
        [IndexerName("MatrixElement")]
        double this[[In] int Row, [In] int Column] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Getter only, so assigning it from managed code is a compile error.
        /// </summary>
        [DispId(0x100F027)]
        double MatrixDeterminant
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
        }

        /// <summary>
        /// FHidden only hides the getter from type-library browsers and does not stop managed
        /// calls. RotationX, RotationY, ScalingX and ScalingY are all get-only here. Parameters
        /// with the same four names are passed in only through the hidden
        /// SetScalingsRotationsTranslation.
        /// </summary>
        [DispId(0x100F028)]
        double RotationX
        {
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
        }

        [DispId(0x100F029)]
        double RotationY
        {
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
        }

        [DispId(0x100F02A)]
        double ScalingX
        {
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
        }

        [DispId(0x100F02B)]
        double ScalingY
        {
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
        }

        /// <summary>
        /// TranslationX and TranslationY are read-write one at a time. They also appear as the last
        /// two arguments of every six-argument Set and Get method below.
        /// </summary>
        [DispId(0x100F02C)]
        double TranslationX
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set;
        }

        [DispId(0x100F02D)]
        double TranslationY
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set;
        }

        /// <summary>
        /// Tolerance has a C# default of 0, so MatrixIdentity() compiles to MatrixIdentity(0.0).
        /// The default sits in metadata and is baked into the calling code. Identity and Singular
        /// follow the same rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool MatrixIdentity([In] double Tolerance = 0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Identity([In] double Tolerance = 0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Singular([In] double Tolerance = 0);
        /// <summary>
        /// [Optional] only marks the out parameters optional in the COM signature. C# callers must
        /// still supply out arguments, for example MapPoint(10, 20, out var mx, out _).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MapPoint([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);
        /// <summary>
        /// The Interface return marshaling makes the runtime wrap the returned interface pointer in
        /// a runtime-callable wrapper typed as CogTransform2DLinear.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DLinear Copy();
        /// <summary>
        /// RightSide crosses as an interface pointer, so it must be an object the marshaler can
        /// expose as CogTransform2DLinear.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CogTransform2DLinear Compose([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear RightSide);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DLinear Invert();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MapVector([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double MapAngle([In] double Angle);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double MapArea([In] double Area);
        /// <summary>
        /// Six positional doubles whose names are not checked across the boundary. Swapping two
        /// arguments compiles and sets the wrong values without error. The matching Get method
        /// lists the same six in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetScalingAspectRotationSkewTranslation([In] double Scaling, [In] double Aspect, [In] double Rotation, [In] double Skew, [In] double TranslationX, [In] double TranslationY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetScalingAspectRotationSkewTranslation([Optional] out double Scaling, [Optional] out double Aspect, [Optional] out double Rotation, [Optional] out double Skew, [Optional] out double TranslationX, [Optional] out double TranslationY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetMatrixElementsTranslation([In] double Elem00, [In] double Elem01, [In] double Elem10, [In] double Elem11, [In] double TranslationX, [In] double TranslationY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetMatrixElementsTranslation([Optional] out double Elem00, [Optional] out double Elem01, [Optional] out double Elem10, [Optional] out double Elem11, [Optional] out double TranslationX, [Optional] out double TranslationY);
        /// <summary>
        /// The hidden flag is metadata only; managed code can call this method like any other.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetScalingsRotationsTranslation([In] double ScalingX, [In] double ScalingY, [In] double RotationX, [In] double RotationY, [In] double TranslationX, [In] double TranslationY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetScalingsRotationsTranslation([Optional] out double ScalingX, [Optional] out double ScalingY, [Optional] out double RotationX, [Optional] out double RotationY, [Optional] out double TranslationX, [Optional] out double TranslationY);
        /// <summary>
        /// Arrays in a COM interface method default to SAFEARRAY marshaling, so InputXY crosses as
        /// a SAFEARRAY of doubles by reference. [In] on the ref parameter stops the marshaler from
        /// copying changes back into the caller's variable. The result arrives as a new managed
        /// array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double[] MapPoints([In] ref double[] InputXY);
        /// <summary>
        /// Shares its DispId with Linear in ICogTransform2DLinescan_Disp, and is get-only in both.
        /// </summary>
        [DispId(0x100F01B)]
        bool Linear { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CogTransform2DLinear LinearTransform([In] double X, [In] double Y);
        /// <summary>
        /// FromPoints is a two-dimensional managed array, marshaled as a two-dimensional SAFEARRAY
        /// by reference. The caller must still name the optional RMSError out argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DLinear BestFitLinearTransform([In] ref double[,] FromPoints, [Optional] out double RMSError);
        /// <summary>
        /// CopyBase, ComposeBase and InvertBase mirror Copy, Compose and Invert but are typed with
        /// ICogTransform2D. This lets code that holds only the general transform interface use
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D CopyBase();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ICogTransform2D ComposeBase([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D InvertBase();
        /// <summary>
        /// The BSTR result is converted to a managed string, and the marshaler frees the native
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        /// <summary>
        /// ProgIDOrClassID goes across as a BSTR. The result is an IUnknown pointer wrapped as a
        /// plain object. Casting it to an interface triggers QueryInterface and throws
        /// InvalidCastException if that interface is unsupported.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so the value must be a type
        /// a VARIANT can hold. Here the getter slot comes before the setter; in
        /// ICogTransform2DLinescan_Disp the order is reversed. Each must stay as written because it
        /// fixes the vtable order.
        /// </summary>
        object Tag { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// The SpecialName let_ method keeps an extra property-put slot for Tag, taking the same
        /// VARIANT value, placed right after Tag's two accessors.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// The setter is declared before the getter, and that is the slot order the runtime uses.
        /// </summary>
        [DispId(0x100B011)]
        bool HasChanged { [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent are a pair of calls with no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResumeAndFireEvent();
        /// <summary>
        /// Declared int rather than bool, so code testing it should compare against zero rather
        /// than assume only 0 and 1.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    // Interface ICogTransform2DLinescan
    [ComImport]
    [Guid("FA509E3C-8DB7-4558-BA69-67C7A5477178")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogTransform2DLinescan
    {
        /// <summary>
        /// This dual, non-extensible interface gives each member an explicit DispId. Its MapPoint
        /// uses the same DispId as MapPoint in ICogTransform2DPerspectiveAndRadial.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x100F040)]
        void MapPoint([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x103E02C)]
        CogTransform2DLinescan Copy();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x103E02D)]
        CogTransform2DLinescan Invert();
        /// <summary>
        /// SetBinary takes a byte array as an in-only SAFEARRAY by reference. GetBinary hands one
        /// back through a plain out parameter, so the caller receives a new managed array.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x103E030)]
        void SetBinary([In] ref byte[] BinaryArchive);
        /// <summary>
        /// Declared after SetBinary although its DispId is lower. The vtable slot follows
        /// declaration order and the DispId serves only late binding, so neither may be changed to
        /// match the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x103E02F)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetBinary(out byte[] BinaryArchive);
    }

    // Interface ICogTransform2DLinescan_Disp
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("1CC56076-ECDF-4FEC-B78F-D6C62E6CFF74")]
    public interface ICogTransform2DLinescan_Disp : ICogTransform2DLinescan
    {
        /// <summary>
        /// Restates the base interface's five members without DispId attributes, then appends the
        /// general transform and object members. Under C# rules the restated members hide the
        /// inherited ones, so calls through a variable of this type bind to these declarations.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MapPoint([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DLinescan Copy();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DLinescan Invert();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetBinary([In] ref byte[] BinaryArchive);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetBinary(out byte[] BinaryArchive);
        /// <summary>
        /// Same SAFEARRAY-by-reference input and new managed result array as MapPoints in
        /// ICogTransform2DLinear_Disp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double[] MapPoints([In] ref double[] InputXY);
        [DispId(0x100F01B)]
        bool Linear { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DLinear LinearTransform([In] double X, [In] double Y);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CogTransform2DLinear BestFitLinearTransform([In] ref double[,] FromPoints, [Optional] out double RMSError);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ICogTransform2D CopyBase();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D ComposeBase([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ICogTransform2D InvertBase();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// The setter comes first here, unlike Tag in ICogTransform2DLinear_Disp, and this order is
        /// the slot order.
        /// </summary>
        object Tag { [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Same DispId as HasChanged in ICogTransform2DLinear_Disp, again with the setter slot
        /// first.
        /// </summary>
        [DispId(0x100B011)]
        bool HasChanged { [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResumeAndFireEvent();
        /// <summary>
        /// Also an int, so test it against zero as with the linear dispatch interface.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    // Interface ICogTransform2DPerspectiveAndRadial
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("1629861A-73F0-42E4-851F-EF0EB9B3ABE1")]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogTransform2DPerspectiveAndRadial
    {
        /// <summary>
        /// Compose here takes and returns the general ICogTransform2D, while Copy and Invert return
        /// the concrete class type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x100F040)]
        void MapPoint([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);
        [DispId(0x103E020)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DPerspectiveAndRadial Copy();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x103E021)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D Compose([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x103E022), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CogTransform2DPerspectiveAndRadial Invert();
        /// <summary>
        /// Fifteen positional arguments: eight P terms, RadialK, Scaling, Aspect, Skew, two
        /// translations and the Inverted flag. The Get method returns them in exactly this order,
        /// so feed its outputs to Set in sequence. Inverted is a bool, which COM interfaces marshal
        /// as VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x103E025)]
        void SetPerspectiveRadialLinearParams([In] double Pxx, [In] double Pxy, [In] double Pxc, [In] double Pyx, [In] double Pyy, [In] double Pyc, [In] double Pdx, [In] double Pdy, [In] double RadialK, [In] double Scaling, [In] double Aspect, [In] double Skew, [In] double TranslationX, [In] double TranslationY, [In] bool Inverted);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x103E026)]
        void GetPerspectiveRadialLinearParams([Optional] out double Pxx, [Optional] out double Pxy, [Optional] out double Pxc, [Optional] out double Pyx, [Optional] out double Pyy, [Optional] out double Pyc, [Optional] out double Pdx, [Optional] out double Pdy, [Optional] out double RadialK, [Optional] out double Scaling, [Optional] out double Aspect, [Optional] out double Skew, [Optional] out double TranslationX, [Optional] out double TranslationY, [Optional] out bool Inverted);
        /// <summary>
        /// Unlike the linear Singular, this test takes a point X, Y before the tolerance. Omitting
        /// Tolerance passes 0, so Singular(5, 7) calls Singular(5, 7, 0.0).
        /// </summary>
        [DispId(0x103E028), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Singular([In] double X, [In] double Y, [In] double Tolerance = 0);
    }
}
