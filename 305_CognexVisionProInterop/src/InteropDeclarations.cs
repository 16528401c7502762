// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("B97C467F-B7D6-4C33-B29E-F278E922C1C6")]
    [CoClass(typeof(CogIPSubEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPSubEdit : _CogIPSubEdit, __CogIPSubEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogIPSubEdit), typeof(__CogIPSubEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogIPSubEdit_Event
    {
    }
}
