/*
 * Hidden, dispatchable COM interface that extends ICogAcqLookupTable with a read-only
 * NumLookupTables count and declares the lookup-table accessor pair again; the new modifier hides
 * the two inherited methods of the same names, so calls made through this type bind to these
 * declarations.
 */
namespace Cognex.VisionPro.Interop
{
    [global::System.Runtime.InteropServices.ComImport,
     global::System.Runtime.InteropServices.Guid("6AFFB77E-7922-4980-B511-92042445B771"),
     global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable),
     global::System.Security.SuppressUnmanagedCodeSecurity]
    public interface ICogAcqLookupTable_Disp : ICogAcqLookupTable
    {
        [global::System.Runtime.InteropServices.DispId(0x010010FF)]
        int NumLookupTables { get; }

        /// <summary>
        /// Leaving Index out passes 0 here, but the setter below passes -1 when its Index is
        /// omitted, so the two defaults differ.
        /// </summary>
        new byte[] get_LookupTable([global::System.Runtime.InteropServices.DefaultParameterValue(0), global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional] int Index);
        new void set_LookupTable([global::System.Runtime.InteropServices.DefaultParameterValue(-1), global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional] int Index, [global::System.Runtime.InteropServices.In] ref byte[] pVal);
    }
}
