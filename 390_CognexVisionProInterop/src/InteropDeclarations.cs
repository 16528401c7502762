// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("41921E53-C18E-4CE7-8771-83642106F127")]
    [CoClass(typeof(CogAffineXformEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAffineXformEdit : _CogAffineXformEdit, __CogAffineXformEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogAffineXformEdit), typeof(__CogAffineXformEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogAffineXformEdit_Event
    {
    }
}
