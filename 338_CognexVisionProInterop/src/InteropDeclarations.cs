// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [Guid("E7273140-DEA1-4934-8B3B-8068C59CEA49")]
    [CoClass(typeof(CogBlobEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogBlobEdit : _CogBlobEdit, __CogBlobEdit_Event
    {
    }

    public interface CogBlobTool
    {
    }

    [ComEventInterface(typeof(__CogBlobEdit), typeof(__CogBlobEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogBlobEdit_Event
    {
    }

}
