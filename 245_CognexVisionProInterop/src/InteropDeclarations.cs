// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("9F469A57-D1C2-4CB4-8F3C-9EDBFD95543C")]
    [CoClass(typeof(CogIPAddEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPAddEdit : _CogIPAddEdit, __CogIPAddEdit_Event
    {
    }

    [CoClass(typeof(CogIPTwoImageAddToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPTwoImageAddTool : ICogIPTwoImageAddTool, ICogToolEvents_Event
    {
    }

    [ComEventInterface(typeof(__CogIPAddEdit), typeof(__CogIPAddEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogIPAddEdit_Event
    {
    }
}
