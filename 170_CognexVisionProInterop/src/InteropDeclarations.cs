// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{




    [CoClass(typeof(CogGraphicsFrameClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGraphicsFrame : ICogGraphicsFrame
    {
    }




    public interface ICogDisplayNoImageReference
    {
    }

    public interface ICogGraphicsFrame
    {
    }

    public interface ICogGraphicsFrameEvents
    {
    }

    public interface ICogInteractiveGraphicsContainer
    {
    }

    public interface ICogStaticGraphicsContainer
    {
    }

    public interface IErrorLog
    {
    }

    public interface IPersistPropertyBag
    {
        void GetClassID(out Guid pClassID);
    }

    public interface IPropertyBag
    {
    }

}
