// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("449F2A4D-55E2-4049-AE97-C390CB6CB332")]
    [CoClass(typeof(CogImageMaskEditorClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageMaskEditor : _CogImageMaskEditor, __CogImageMaskEditor_Event
    {
    }

    public interface __CogImageMaskEditor
    {
    }

    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogImageMaskEditor_Event
    {
    }
}
