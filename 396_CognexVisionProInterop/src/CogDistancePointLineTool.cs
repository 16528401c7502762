/*
 * Declares two COM dual interfaces that managed code casts unmanaged tool objects to. Each exposes
 * only Run and Terminate, and both interfaces use the same dispatch IDs for them. Because
 * ComImport is set, the runtime forwards every call to the underlying COM object rather than to
 * any managed implementation.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// The GUID is the interface ID passed to QueryInterface. It must match the one the COM object
    /// implements, or the cast fails.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D1712D4E-43D0-4776-A36A-0957C5E558FA")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ComImport()]
    public interface ICogDistancePointEllipseTool
    {
        [System.Runtime.InteropServices.DispId(16896010)]
        void Run();

        [System.Runtime.InteropServices.DispId(16896011)]
        void Terminate();
    }

    [System.Runtime.InteropServices.GuidAttribute("6BBC6491-8D0B-47BD-8A87-386169B0B53A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ComImport()]
    public interface ICogDistancePointLineTool
    {
        [System.Runtime.InteropServices.DispId(16896010)]
        void Run();

        [System.Runtime.InteropServices.DispId(16896011)]
        void Terminate();
    }
}
