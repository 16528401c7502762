// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("17DE5279-8258-46BD-9BE9-4C367EFADEB7")]
    [CoClass(typeof(CogToolRegionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogToolRegion : _CogToolRegion, __CogToolRegion_Event
    {
    }

    [ComEventInterface(typeof(__CogToolRegion), typeof(__CogToolRegion_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogToolRegion_Event
    {
    }
}
