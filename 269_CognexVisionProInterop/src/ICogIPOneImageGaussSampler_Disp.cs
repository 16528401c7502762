/*
 * Declares a dispatch-only COM view of the Gauss sampler operator. A .NET caller uses it to set
 * sampling, smoothing, magnitude shift and output format, read the sigma values, and run Execute
 * on an input image with an optional region. DispId attributes fix the identifiers used for
 * late-bound calls, and declaration order fixes the vtable slot order, so members must not be
 * reordered or removed. The trailing members repeat the common object surface of cloning, tagging,
 * the change flag and event suspension, which the other dispatch interfaces here share with the
 * same dispatch IDs.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [Guid("0D56C6E2-F613-4CFC-8789-446B678AEC0E")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogIPOneImageGaussSampler_Disp : ICogIPOneImageGaussSampler
    {
        [DispId(16863581)]
        bool Enabled { get; set; }
        [DispId(16863634)]
        string ControlProgID { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(16863582)]
        string OperatorName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// InputImage and Region cross as COM interface pointers. When RegionMode is omitted, the
        /// marshaler passes enumeration value 1, and Region may be left out entirely.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage Execute([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, Optional, DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion Region);
        [DispId(16863603)]
        int SampleX { get; set; }
        [DispId(16863604)]
        int SampleY { get; set; }
        [DispId(16863605)]
        int SmoothnessX { get; set; }
        [DispId(16863606)]
        int SmoothnessY { get; set; }
        [DispId(16863607)]
        int MagnitudeShift { get; set; }
        /// <summary>
        /// SigmaX and SigmaY have getters only, so callers can read them through this interface but
        /// cannot assign them.
        /// </summary>
        [DispId(16863608)]
        double SigmaX { get; }
        [DispId(16863609)]
        double SigmaY { get; }
        [DispId(16863660)]
        CogIPOneImageGaussSamplerImageFormatConstants OutputImageFormat { get; set; }
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        object Tag { [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct)] set; }
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [DispId(16822289)]
        bool HasChanged { get; set; }
        void SuspendEventDelivery();
        void ResumeAndFireEvent();
        [DispId(16789511)]
        int EventDeliverySuspended { get; }
    }
}
