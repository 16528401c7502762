// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    public interface CogBarcode
    {
    }

    public interface CogBarcodeParamsPDF417
    {
    }

    public interface CogBarcodeParamsPharmacode
    {
    }

    [ComEventInterface(typeof(__CogBarcodeEdit), typeof(__CogBarcodeEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogBarcodeEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogSymbPDF417Edit), typeof(__CogSymbPDF417Edit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogSymbPDF417Edit_Event
    {
    }

    public interface __CogSymbPharmacodeEdit
    {
    }

    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogSymbPharmacodeEdit_Event
    {
    }
}
