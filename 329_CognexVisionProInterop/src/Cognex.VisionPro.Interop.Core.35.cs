/*
 * Declares the hidden dispatch view of a COM camera-calibration transform, so .NET code can call
 * it for point mapping, binary archiving, linearization, cloning, tagging, change tracking and
 * event suspension. The interface has no code, so the runtime forwards each call to the COM
 * object, and declaration order fixes the vtable slots.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// The Guid is the interface id used when a COM object is cast to this type. Members are
    /// redeclared because COM interop does not carry base-interface slots into a derived interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden), System.Runtime.InteropServices.Guid("A9EE9A39-4909-4B21-A6F1-635B0CA85C18")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public interface ICogTransform2DCameraCalibration_Disp : ICogTransform2DCameraCalibration
    {
        void MapPoint([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y, [System.Runtime.InteropServices.Optional()] out double MappedX, [System.Runtime.InteropServices.Optional()] out double MappedY);
        /// <summary>
        /// Copy and Invert return the concrete CogTransform2DCameraCalibration rather than
        /// ICogTransform2D.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogTransform2DCameraCalibration Copy();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogTransform2DCameraCalibration Invert();
        /// <summary>
        /// SetBinary and GetBinary move the archive as a byte SAFEARRAY, and FHidden only hides
        /// them from type-library browsers.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void SetBinary([System.Runtime.InteropServices.In()] ref byte[] BinaryArchive);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void GetBinary(out byte[] BinaryArchive);
        double[] MapPoints([System.Runtime.InteropServices.In()] ref double[] InputXY);
        /// <summary>
        /// Linear uses DispId 16838683, the same id as on the composed-transform dispatch
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16838683)]
        bool Linear
        {
            get;
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogTransform2DLinear LinearTransform([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogTransform2DLinear BestFitLinearTransform([System.Runtime.InteropServices.In()] ref double[,] FromPoints, [System.Runtime.InteropServices.Optional()] out double RMSError);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D CopyBase();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D ComposeBase([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D RightSide);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogTransform2D InvertBase();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLocalComputerName();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogObject Clone();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateObject([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        object Tag
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        void let_Tag([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// HasChanged and EventDeliverySuspended repeat the DispIds 16822289 and 16789511 used by
        /// the composed-transform dispatch interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16822289)]
        bool HasChanged
        {
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        void SuspendEventDelivery();
        void ResumeAndFireEvent();
        [System.Runtime.InteropServices.DispId(16789511)]
        int EventDeliverySuspended
        {
            get;
        }
    }
}
