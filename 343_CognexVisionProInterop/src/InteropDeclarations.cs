// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("8DD6DCF5-FFE3-44E6-894F-A1C298C80BB2")]
    [CoClass(typeof(CogIPMinMaxEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPMinMaxEdit : _CogIPMinMaxEdit, __CogIPMinMaxEdit_Event
    {
    }

    public interface CogIPTwoImageMinMaxTool
    {
    }

    [ComEventInterface(typeof(__CogIPMinMaxEdit), typeof(__CogIPMinMaxEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogIPMinMaxEdit_Event
    {
    }
}
