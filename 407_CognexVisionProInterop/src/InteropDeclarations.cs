// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("FDF1D281-5B42-4071-882A-DBC35815BADD")]
    [CoClass(typeof(CogCircleEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCircleEdit : _CogCircleEdit, __CogCircleEdit_Event
    {
    }

    [ComImport]
    [Guid("655445F9-7F2C-43F9-B323-9D5725EEDC81")]
    [CoClass(typeof(CogCircularAnnSectEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCircularAnnSectEdit : _CogCircularAnnSectEdit, __CogCircularAnnSectEdit_Event
    {
    }

    [ComImport]
    [Guid("1DF729A1-8ED7-4640-9C11-374481AC3355")]
    [CoClass(typeof(CogCircularArcEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCircularArcEdit : _CogCircularArcEdit, __CogCircularArcEdit_Event
    {
    }

    [ComImport]
    [Guid("0094424D-0340-457C-8CCA-1AE77E0F0D95")]
    [CoClass(typeof(CogCoordinateAxesEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCoordinateAxesEdit : _CogCoordinateAxesEdit, __CogCoordinateAxesEdit_Event
    {
    }

    [ComImport]
    [Guid("4F9A0A32-D320-4E7E-A7E9-F7BD56A56A12")]
    [CoClass(typeof(CogEllipseAnnSectEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipseAnnSectEdit : _CogEllipseAnnSectEdit, __CogEllipseAnnSectEdit_Event
    {
    }

    [ComImport]
    [Guid("3B817734-5F4B-4B6F-B130-FC3A2B8857F4")]
    [CoClass(typeof(CogEllipseEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipseEdit : _CogEllipseEdit, __CogEllipseEdit_Event
    {
    }

    [ComImport]
    [Guid("ADDA51BB-9384-4FD5-B8D2-0F4BFECBCE71")]
    [CoClass(typeof(CogEllipticalArcEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipticalArcEdit : _CogEllipticalArcEdit, __CogEllipticalArcEdit_Event
    {
    }

    [ComImport]
    [Guid("F448A80D-6195-477D-B4D5-2F12FBF6B545")]
    [CoClass(typeof(CogGeneralContourEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGeneralContourEdit : _CogGeneralContourEdit, __CogGeneralContourEdit_Event
    {
    }

    [ComImport]
    [Guid("B00E8CB1-34FA-4A22-AB8F-7E3FD219201C")]
    [CoClass(typeof(CogLineEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogLineEdit : _CogLineEdit, __CogLineEdit_Event
    {
    }

    [ComImport]
    [Guid("84C87047-1B9F-4022-9D39-2462F74AD76B")]
    [CoClass(typeof(CogLineSegmentEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogLineSegmentEdit : _CogLineSegmentEdit, __CogLineSegmentEdit_Event
    {
    }

    [ComImport]
    [Guid("8ADDB1B9-66AC-4C83-B3BC-9402044A17F7")]
    [CoClass(typeof(CogPointMarkerEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPointMarkerEdit : _CogPointMarkerEdit, __CogPointMarkerEdit_Event
    {
    }

    [ComImport]
    [Guid("1AEEA6B1-9931-43F1-A44B-480499AE9E36")]
    [CoClass(typeof(CogPolygonEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPolygonEdit : _CogPolygonEdit, __CogPolygonEdit_Event
    {
    }

    [CoClass(typeof(CogRectangleAffineEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogRectangleAffineEdit : _CogRectangleAffineEdit, __CogRectangleAffineEdit_Event
    {
    }

    [ComImport]
    [Guid("3599A6AA-4951-40D1-AD5D-7D232EA3AEC1")]
    [CoClass(typeof(CogRectangleEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogRectangleEdit : _CogRectangleEdit, __CogRectangleEdit_Event
    {
    }

    [ComImport]
    [Guid("A0A6872B-47ED-469D-9B3B-285544F6C9E0")]
    [CoClass(typeof(CogSelectedSpaceNameClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogSelectedSpaceName : _CogSelectedSpaceName, __CogSelectedSpaceName_Event
    {
    }

    [ComImport]
    [Guid("9DF34A4D-2369-4DC3-838A-DDF95A9FD82A")]
    [CoClass(typeof(CogTransform2DLinEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogTransform2DLinEdit : _CogTransform2DLinEdit, __CogTransform2DLinEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogCircleEdit), typeof(__CogCircleEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogCircleEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogCircularAnnSectEdit), typeof(__CogCircularAnnSectEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogCircularAnnSectEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogCircularArcEdit), typeof(__CogCircularArcEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogCircularArcEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogCoordinateAxesEdit), typeof(__CogCoordinateAxesEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogCoordinateAxesEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogEllipseAnnSectEdit), typeof(__CogEllipseAnnSectEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogEllipseAnnSectEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogEllipseEdit), typeof(__CogEllipseEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogEllipseEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogEllipticalArcEdit), typeof(__CogEllipticalArcEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogEllipticalArcEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogGeneralContourEdit), typeof(__CogGeneralContourEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogGeneralContourEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogLineEdit), typeof(__CogLineEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogLineEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogLineSegmentEdit), typeof(__CogLineSegmentEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogLineSegmentEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogPointMarkerEdit), typeof(__CogPointMarkerEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogPointMarkerEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogPolygonEdit), typeof(__CogPolygonEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogPolygonEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogRectangleAffineEdit), typeof(__CogRectangleAffineEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogRectangleAffineEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogRectangleEdit), typeof(__CogRectangleEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogRectangleEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogSelectedSpaceName), typeof(__CogSelectedSpaceName_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogSelectedSpaceName_Event
    {
    }

    [ComEventInterface(typeof(__CogTransform2DLinEdit), typeof(__CogTransform2DLinEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogTransform2DLinEdit_Event
    {
    }
}
