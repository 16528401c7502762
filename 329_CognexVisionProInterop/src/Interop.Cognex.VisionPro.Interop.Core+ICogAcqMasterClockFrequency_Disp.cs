/*
 * Hidden, dispatchable COM interface that adds a read-write double MasterClockFrequency to
 * ICogAcqMasterClockFrequency.
 */
namespace Cognex.VisionPro.Interop
{
    [global::System.Runtime.InteropServices.ComImport,
     global::System.Runtime.InteropServices.Guid("B3AB5514-B2DC-44F2-B1EC-8C065DC21732"),
     global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable),
     global::System.Security.SuppressUnmanagedCodeSecurity]
    public interface ICogAcqMasterClockFrequency_Disp : ICogAcqMasterClockFrequency
    {
        /// <summary>
        /// The getter and setter share one dispatch ID, and the value given to the setter is
        /// marshaled inbound only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x010018F8)]
        double MasterClockFrequency { get; [param: global::System.Runtime.InteropServices.In] set; }
    }
}
