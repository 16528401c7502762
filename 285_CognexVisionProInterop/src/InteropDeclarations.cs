// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("63B55757-B1F4-44DC-B489-A06C494AB911")]
    [CoClass(typeof(CogSMCHelperClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogSMCHelper : _CogSMCHelper, __CogSMCHelper_Event
    {
    }

    [ComImport]
    [Guid("5E0B0280-F96E-44C1-BF24-4382DCB45595")]
    [CoClass(typeof(CogSMCManagerClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogSMCManager : _CogSMCManager, __CogSMCManager_Event
    {
    }

    [ComImport]
    [Guid("0CB3E7F3-14DD-44F7-85F4-113EACBEC2A7")]
    [CoClass(typeof(CogSMCSupplementClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogSMCSupplement : _CogSMCSupplement
    {
    }

    [ComImport]
    [Guid("1AC56F65-D7E7-49A9-A28E-01A8AA2B2A4E")]
    [CoClass(typeof(CogSemaphoreClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogSemaphore : _CogSemaphore, __CogSemaphore_Event
    {
    }

    [ComImport]
    [Guid("D0B4A3B1-5713-4274-A6C5-E5EFA05CF074")]
    [CoClass(typeof(CogSynthModelEditorClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogSynthModelEditor : _CogSynthModelEditor, __CogSynthModelEditor_Event
    {
    }

    [ComEventInterface(typeof(__CogSMCHelper), typeof(__CogSMCHelper_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogSMCHelper_Event
    {
    }

    [ComEventInterface(typeof(__CogSMCManager), typeof(__CogSMCManager_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogSMCManager_Event
    {
    }

    [ComEventInterface(typeof(__CogSemaphore), typeof(__CogSemaphore_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogSemaphore_Event
    {
    }

    [ComEventInterface(typeof(__CogSynthModelEditor), typeof(__CogSynthModelEditor_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogSynthModelEditor_Event
    {
    }
}
