// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("96C4B7B0-EA6B-4ADC-A325-7EF48A2E20FD")]
    [CoClass(typeof(CogCaliperEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperEdit : _CogCaliperEdit, __CogCaliperEdit_Event
    {
    }

    [ComImport]
    [Guid("CD4CA0FE-0CF6-471B-9D6C-1A662275E1E2")]
    [CoClass(typeof(CogCaliperToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperTool : ICogCaliperTool, ICogToolEvents_Event
    {
    }

    [ComEventInterface(typeof(__CogCaliperEdit), typeof(__CogCaliperEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogCaliperEdit_Event
    {
    }
}
