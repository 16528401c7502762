// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("FC2F2175-09FC-46BD-BE17-8B15C64C6628")]
    [CoClass(typeof(CogAcqFifoEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAcqFifoEdit : _CogAcqFifoEdit, __CogAcqFifoEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogAcqFifoEdit), typeof(__CogAcqFifoEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogAcqFifoEdit_Event
    {
    }
}
