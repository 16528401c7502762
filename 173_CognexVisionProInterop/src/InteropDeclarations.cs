// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("26C5ED2E-9A29-4535-BB90-9663C857E320")]
    [CoClass(typeof(CogCalibNPointEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCalibNPointEdit : _CogCalibNPointEdit, __CogCalibNPointEdit_Event
    {
    }

    public interface CogCalibNPointToNPointTool
    {
    }

    [ComEventInterface(typeof(__CogCalibNPointEdit), typeof(__CogCalibNPointEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogCalibNPointEdit_Event
    {
    }
}
