// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("3A7E5F7A-D39F-4A41-BA20-EC04F175FD86")]
    [CoClass(typeof(CogFitEllipseEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitEllipseEdit : _CogFitEllipseEdit, __CogFitEllipseEdit_Event
    {
    }

    [CoClass(typeof(CogFitEllipseToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitEllipseTool : ICogFitEllipseTool, ICogToolEvents_Event
    {
    }

    [ComEventInterface(typeof(__CogFitEllipseEdit), typeof(__CogFitEllipseEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogFitEllipseEdit_Event
    {
    }
}
