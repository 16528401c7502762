/*
 * Dual, non-extensible COM interface that exposes a lookup table as a byte array indexed by an
 * int, through a get and set method pair sharing one dispatch ID, as the read and write sides of a
 * COM indexed property do.
 */
namespace Cognex.VisionPro.Interop
{
    [global::System.Runtime.InteropServices.ComImport,
     global::System.Runtime.InteropServices.Guid("F0ACEBBC-F865-491B-97E7-ED5966CDD0CF"),
     global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable),
     global::System.Security.SuppressUnmanagedCodeSecurity]
    public interface ICogAcqLookupTable
    {
        /// <summary>
        /// Because the interface is dual, these two methods take consecutive vtable slots in this
        /// order, and reordering them would send early-bound calls to the wrong method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001880)]
        byte[] get_LookupTable([global::System.Runtime.InteropServices.DefaultParameterValue(0), global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional] int Index);
        [global::System.Runtime.InteropServices.DispId(0x01001880)]
        void set_LookupTable([global::System.Runtime.InteropServices.DefaultParameterValue(-1), global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional] int Index, [global::System.Runtime.InteropServices.In] ref byte[] pVal);
    }
}
