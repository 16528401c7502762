using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// Notifications for process exit and application domain unload.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("672AA8E1-360A-4add-B182-621F5CA531B9")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICogDotNetShutdown
    {
        /// <summary>
        /// Declaration order fixes the vtable slots, so keep these members in order.
        /// </summary>
        void ProcessExit();
        void DomainUnload();
    }
}
