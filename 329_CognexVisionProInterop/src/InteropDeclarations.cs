// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
























    public interface CogCircularArc
    {
    }
























    public interface CogEllipticalArc
    {
    }


    public interface CogEllipticalArcConstrainedSpanHandle
    {
    }








































    [ComImport]
    [Guid("1F53ED05-F593-4588-BF74-9CA695945D47")]
    [CoClass(typeof(CogImage8PixelMemoryClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImage8PixelMemory : ICogImage8PixelMemory
    {
    }













    public interface CogLinkDevice
    {
    }








    [ComImport]
    [Guid("AAE35995-A05A-4B98-B254-7BD846A3A5A7")]
    [CoClass(typeof(CogObjectClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogObject : ICogObject
    {
    }














    public interface CogRenderContext
    {
    }




























    public interface ICogAcq1394DCAM
    {
    }

    public interface ICogAcqBrightness
    {
    }

    public interface ICogAcqBrightnessMultiChannel
    {
    }

    public interface ICogAcqCameraCalibration
    {
    }


    public interface ICogAcqContrast
    {
    }

    public interface ICogAcqContrastMultiChannel
    {
    }

    public interface ICogAcqCustomProperties
    {
    }

    public interface ICogAcqDigitalCameraGain
    {
    }

    public interface ICogAcqExposure
    {
    }

    [ComVisible(false)]
    public delegate void ICogAcqFifoEvents_ChangeEventHandler();


    public interface ICogAcqGenTLBuffers
    {
    }

    public interface ICogAcqMasterClockFrequency
    {
    }


    public interface ICogAcqOffsetClamp
    {
    }


    public interface ICogAcqRangeImage
    {
    }

    public interface ICogAcqSample
    {
    }

    public interface ICogAcqSettlingTime
    {
    }

    public interface ICogAcqStrobe
    {
    }

    public interface ICogAcqStrobeDelay
    {
    }

    public interface ICogAcqStrobePulseDuration
    {
    }

    public interface ICogAcqSync
    {
    }


    public interface ICogCoordinateSpaceTree
    {
    }

    public interface ICogCoordinateSpaceTreeEvents
    {
    }

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_ChangeEventHandler();

    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogCoordinateSpaceTreeEvents_Event
    {
    }

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_NameChangedEventHandler();

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_SpaceAddedEventHandler();

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_SubtreeDeletedEventHandler();

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_SubtreeMovedEventHandler();

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_TransformChangedEventHandler();

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_TreeAddedEventHandler();

    public interface ICogDataAnalysisResult
    {
    }

    public interface ICogDiscreteIO
    {
    }

    public interface ICogEventInfo
    {
    }

    public interface ICogFitEllipseResult
    {
    }

    public interface ICogFitEllipseTool
    {
    }

    public interface ICogFitLine
    {
    }

    public interface ICogFrameGrabberCVM
    {
    }

    public interface ICogFrameGrabberModule
    {
    }

    public interface ICogGeneralContourEvents
    {
    }


    [ComVisible(false)]
    public delegate void ICogGeneralContourEvents_SegmentAddedEventHandler();

    [ComVisible(false)]
    public delegate void ICogGeneralContourEvents_SegmentsChangedEventHandler();

    [ComVisible(false)]
    public delegate void ICogGeneralContourEvents_SegmentsRemovedEventHandler();

    public interface ICogGeneralContourSegment
    {
    }


    public interface ICogGraphicInteractiveHandles
    {
    }

    public interface ICogIOLine
    {
    }

    public interface ICogImageInterlaced
    {
    }


    public interface ICogInternalTags
    {
    }

    public interface ICogLinkDevice
    {
    }


    public interface ICogModelMakerHelper
    {
    }

    public interface ICogOutputLine
    {
    }

    public interface ICogPolygonEvents
    {
    }

    [ComVisible(false)]
    public delegate void ICogPolygonEvents_BulkChangedEventHandler();


    [ComVisible(false)]
    public delegate void ICogPolygonEvents_VertexAddedEventHandler();

    [ComVisible(false)]
    public delegate void ICogPolygonEvents_VertexChangedEventHandler();

    [ComVisible(false)]
    public delegate void ICogPolygonEvents_VertexRemovedEventHandler();

    public interface ICogRLEData
    {
    }

    public interface ICogRenderContext
    {
    }

    public interface ICogShapeModelCollection
    {
    }

    public interface ICogShapeModelFeature
    {
        double GetEffectiveWeight();
        CogShapeModelPolarityConstants GetEffectivePolarity();
    }

    public interface IPellaRioData
    {
    }

    public interface IPellaRioToolMultiThreading
    {
    }

    [CoClass(typeof(PellaRioToolMultiThreadingClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface PellaRioToolMultiThreading : IPellaRioToolMultiThreading
    {
    }

}
