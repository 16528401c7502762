// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("1972DAF7-8552-416F-9857-B053F4F614C6")]
    [CoClass(typeof(CogFindCircleEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFindCircleEdit : _CogFindCircleEdit, __CogFindCircleEdit_Event
    {
    }

    public interface CogFindCircleTool
    {
    }

    [ComEventInterface(typeof(__CogFindCircleEdit), typeof(__CogFindCircleEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogFindCircleEdit_Event
    {
    }
}
