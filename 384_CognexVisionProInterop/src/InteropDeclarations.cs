// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("795BC3DC-426D-4E8E-BA8A-6913AB7AA0C8")]
    [CoClass(typeof(CogCalibCheckerEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCalibCheckerEdit : _CogCalibCheckerEdit, __CogCalibCheckerEdit_Event
    {
    }

    public interface CogCalibCheckerboardTool
    {
    }

    [ComEventInterface(typeof(__CogCalibCheckerEdit), typeof(__CogCalibCheckerEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogCalibCheckerEdit_Event
    {
    }
}
