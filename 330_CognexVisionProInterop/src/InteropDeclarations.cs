// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("8417DA58-BF54-45AE-B4EA-D058B62407F9")]
    [CoClass(typeof(CogFindLineEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFindLineEdit : _CogFindLineEdit, __CogFindLineEdit_Event
    {
    }

    public interface CogFindLineTool
    {
    }

    [ComEventInterface(typeof(__CogFindLineEdit), typeof(__CogFindLineEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogFindLineEdit_Event
    {
    }
}
