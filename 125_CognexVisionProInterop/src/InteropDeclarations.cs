// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("7DE0DF6F-1902-4E4D-A91E-E3CAB5493A79")]
    [CoClass(typeof(CogCustomEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCustomEdit : _CogCustomEdit, __CogCustomEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogCustomEdit), typeof(__CogCustomEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogCustomEdit_Event
    {
    }
}
