// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("AFA6BF93-AA7D-4BA0-8B3B-DDB41B6F8557")]
    [CoClass(typeof(CogAcqCompleteEventClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAcqCompleteEvent : ICogAcqFifo, ICogAcqCompleteEvent_Event
    {
    }

    [ComImport]
    [Guid("A44B4201-F349-4460-A84E-7ACEAFDE934E")]
    [CoClass(typeof(CogAcqFieldCalibrationClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAcqFieldCalibration : ICogAcqFieldCalibration
    {
    }

    [ComImport]
    [Guid("AFA6BF93-AA7D-4BA0-8B3B-DDB41B6F8557")]
    [CoClass(typeof(CogAcqFifoClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAcqFifo : ICogAcqFifo, ICogAcqFifoEvents_Event
    {
    }

    [ComImport]
    [Guid("A4B8D03A-D0AB-4DA8-BB17-F7011DE0397B")]
    [CoClass(typeof(CogAcqFifoToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAcqFifoTool : ICogAcqFifoTool, ICogToolEvents_Event
    {
    }

    [ComImport]
    [Guid("493D1330-EB5A-40A0-AC4E-ED4A2F2C738B")]
    [CoClass(typeof(CogAcqLineScanClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAcqLineScan : ICogAcqLineScan
    {
    }

    [ComImport]
    [Guid("F0ACEBBC-F865-491B-97E7-ED5966CDD0CF")]
    [CoClass(typeof(CogAcqLookupTableClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAcqLookupTable : ICogAcqLookupTable
    {
    }

    [ComImport]
    [Guid("AFA6BF93-AA7D-4BA0-8B3B-DDB41B6F8557")]
    [CoClass(typeof(CogAcqMovePartEventClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAcqMovePartEvent : ICogAcqFifo, ICogAcqMovePartEvent_Event
    {
    }

    [ComImport]
    [Guid("AFA6BF93-AA7D-4BA0-8B3B-DDB41B6F8557")]
    [CoClass(typeof(CogAcqOverrunEventClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAcqOverrunEvent : ICogAcqFifo, ICogAcqOverrunEvent_Event
    {
    }

    [ComImport]
    [Guid("4A5D18A8-A26A-4DD3-965C-296FF1900FD9")]
    [CoClass(typeof(CogAcqProfileCameraClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAcqProfileCamera : ICogAcqProfileCamera
    {
    }

    [ComImport]
    [Guid("48C5C1D0-B7E8-11D3-AE07-00104B1CAA62")]
    [CoClass(typeof(CogAcqROIClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAcqROI : ICogAcqROI
    {
    }

    [ComImport]
    [Guid("8E9B8538-43D4-4BEE-AC05-3079F3EAC309")]
    [CoClass(typeof(CogAcqSettingInfoClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAcqSettingInfo : ICogAcqSettingInfo
    {
    }

    [ComImport]
    [Guid("BA68F56F-CBF5-4E7B-AA40-8CC5E159C165")]
    [CoClass(typeof(CogAcqSimultaneousClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAcqSimultaneous : ICogAcqSimultaneous
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogAffRectRotateHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAffRectRotateHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogAffRectSizeHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAffRectSizeHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogAffRectSkewHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogAffRectSkewHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("C5DFE5F1-182E-45E9-8255-9CB217325479")]
    [CoClass(typeof(CogCADFileClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCADFile : ICogCADFile, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("AA40C132-B293-411C-B840-4E4AE5CC82BB")]
    [CoClass(typeof(CogChangeEventConfigurationClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogChangeEventConfiguration : ICogChangeEventConfiguration
    {
    }

    [ComImport]
    [Guid("FFD09C8F-10B5-41E2-AF45-F9ACA6EE004E")]
    [CoClass(typeof(CogCircleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCircle : ICogCircle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogCircleSizeHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCircleSizeHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("6C71FCB5-3206-4888-9752-129BA89C86B8")]
    [CoClass(typeof(CogCircularAnnulusSectionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCircularAnnulusSection : ICogCircularAnnulusSection, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogCircularAnnulusSectionArcSpanHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCircularAnnulusSectionArcSpanHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogCircularAnnulusSectionBendHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCircularAnnulusSectionBendHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogCircularAnnulusSectionEndPointHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCircularAnnulusSectionEndPointHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogCircularAnnulusSectionRadiusHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCircularAnnulusSectionRadiusHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    public interface CogCircularArc
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogCircularArcAngleStartSpanHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCircularArcAngleStartSpanHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogCircularArcBendHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCircularArcBendHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogCompositeShapeHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCompositeShapeHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogCompositeShapeSubhandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCompositeShapeSubhandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogCoordAxesRotateHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCoordAxesRotateHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("2F01384D-3F6E-11D3-8CEB-006008C06765")]
    [CoClass(typeof(CogCoordinateAxesClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCoordinateAxes : ICogCoordinateAxes, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCoordinateSpaceTreeClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCoordinateSpaceTree : ICogCoordinateSpaceTree, ICogCoordinateSpaceTreeEvents_Event
    {
    }

    [ComImport]
    [Guid("C3E2CEDD-05E2-47CA-B82A-CF86982C2897")]
    [CoClass(typeof(CogDataAnalysisClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogDataAnalysis : ICogDataAnalysis, ICogCollectionEvents_Event
    {
    }

    [ComImport]
    [Guid("5B7C8F17-5739-41DB-81EF-6B510A4F8D3A")]
    [CoClass(typeof(CogDataAnalysisChannelClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogDataAnalysisChannel : ICogDataAnalysisChannel, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("A573378A-09CE-4FB7-9634-38345B46F1AA")]
    [CoClass(typeof(CogDataAnalysisParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogDataAnalysisParams : ICogDataAnalysisParams, ICogCollectionEvents_Event
    {
    }

    [CoClass(typeof(CogDataAnalysisResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogDataAnalysisResult : ICogDataAnalysisResult
    {
    }

    [ComImport]
    [Guid("F8EB31DF-20F8-4CCB-89A0-B013DFB4B94F")]
    [CoClass(typeof(CogDataAnalysisResultsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogDataAnalysisResults : ICogDataAnalysisResults
    {
    }

    [ComImport]
    [Guid("E61C883C-4B0C-4785-B80A-FC47ECE81DFE")]
    [CoClass(typeof(CogDataAnalysisToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogDataAnalysisTool : ICogDataAnalysisTool, ICogToolEvents_Event
    {
    }

    [ComImport]
    [Guid("203D511E-3982-11D5-BF9A-006008BE1019")]
    [CoClass(typeof(CogDictionaryClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogDictionary : ICogDictionary, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("CF258F3D-0198-428C-BA7A-CC37808595BF")]
    [CoClass(typeof(CogEllipseClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipse : ICogEllipse, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogEllipseRotateHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipseRotateHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogEllipseSizeHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipseSizeHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("929B505B-5476-49F1-A28C-89CA37C9FD04")]
    [CoClass(typeof(CogEllipticalAnnulusSectionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipticalAnnulusSection : ICogEllipticalAnnulusSection, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogEllipticalAnnulusSectionBendHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipticalAnnulusSectionBendHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogEllipticalAnnulusSectionConstrainedSpanHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipticalAnnulusSectionConstrainedSpanHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogEllipticalAnnulusSectionEndPointHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipticalAnnulusSectionEndPointHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogEllipticalAnnulusSectionRadiusHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipticalAnnulusSectionRadiusHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogEllipticalAnnulusSectionSpanHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipticalAnnulusSectionSpanHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    public interface CogEllipticalArc
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogEllipticalArcBendHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipticalArcBendHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    public interface CogEllipticalArcConstrainedSpanHandle
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogEllipticalArcEndPointHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipticalArcEndPointHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogEllipticalArcSpanHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogEllipticalArcSpanHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("60218c18-c1ea-4436-bf62-0a88e23b7ee9")]
    [CoClass(typeof(CogFitCircleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitCircle : ICogFitCircle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("d7fb1315-fffb-4808-a25f-6563fb366fac")]
    [CoClass(typeof(CogFitCircleParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitCircleParams : ICogFitCircleParams, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("a1a3a6ec-9061-474a-9f66-d52aa8de8530")]
    [CoClass(typeof(CogFitCircleResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitCircleResult : ICogFitCircleResult
    {
    }

    [ComImport]
    [Guid("b21b7879-921f-42c1-81ef-19c3f8610520")]
    [CoClass(typeof(CogFitEllipseClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitEllipse : ICogFitEllipse, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("3bdc0de1-d0ab-46b0-838e-5a8657098d98")]
    [CoClass(typeof(CogFitEllipseParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitEllipseParams : ICogFitEllipseParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogFitEllipseResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitEllipseResult : ICogFitEllipseResult
    {
    }

    [CoClass(typeof(CogFitLineClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitLine : ICogFitLine, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("88E73CF0-227C-4B12-A49C-91078ADA12D4")]
    [CoClass(typeof(CogFitLineParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitLineParams : ICogFitLineParams, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("020800F3-2DA4-4DDE-8E6C-F8675F6CB80A")]
    [CoClass(typeof(CogFitLineResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitLineResult : ICogFitLineResult
    {
    }

    [CoClass(typeof(CogFontDispClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFontDisp : ICogFontDisp
    {
    }

    [CoClass(typeof(CogFrameGrabberClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFrameGrabber : ICogFrameGrabber
    {
    }

    [CoClass(typeof(CogFrameGrabbersClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFrameGrabbers : ICogFrameGrabbers
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogGeneralContourArcSegmentHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGeneralContourArcSegmentHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("16ABAA84-B319-4878-A919-ED32402C23DF")]
    [CoClass(typeof(CogGeneralContourEllipticalArcSegmentIteratorClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGeneralContourEllipticalArcSegmentIterator : ICogGeneralContourEllipticalArcSegmentIterator
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogGeneralContourLineSegmentHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGeneralContourLineSegmentHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("FCAF4102-80CE-4898-AC5B-EED3CB82D8E4")]
    [CoClass(typeof(CogGeneralContourLineSegmentIteratorClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGeneralContourLineSegmentIterator : ICogGeneralContourLineSegmentIterator
    {
    }

    [ComImport]
    [Guid("9D76FA20-DB8B-4443-A130-8483873C99D0")]
    [CoClass(typeof(CogGeneralContourSegmentIteratorClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGeneralContourSegmentIterator : ICogGeneralContourSegmentIterator
    {
    }

    [ComImport]
    [Guid("B8EF5BB2-86F2-4076-AF87-C2ACDC666CB6")]
    [CoClass(typeof(CogGraphicClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGraphic : ICogGraphic, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("F82F37A3-B159-4B32-A6B8-4B296E1B8EC1")]
    [CoClass(typeof(CogGraphicChildrenClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGraphicChildren : ICogGraphicChildren, ICogCollectionEvents_Event
    {
    }

    [ComImport]
    [Guid("63B021C9-6566-471C-A7B0-003F7DCEFE36")]
    [CoClass(typeof(CogGraphicCollectionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGraphicCollection : ICogGraphicCollection, ICogCollectionEvents_Event
    {
    }

    [ComImport]
    [Guid("333929AC-1F37-4177-96E7-1420A56537C7")]
    [CoClass(typeof(CogGraphicInteractiveClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGraphicInteractive : ICogGraphicInteractive, ICogGraphicInteractiveEvents_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogGraphicInteractiveHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGraphicInteractiveHandle : ICogGraphicInteractiveHandle
    {
    }

    [CoClass(typeof(CogGraphicInteractiveHandlesClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGraphicInteractiveHandles : ICogGraphicInteractiveHandles
    {
    }

    [ComImport]
    [Guid("376B982F-EC63-4050-81E8-8F0CC26897FF")]
    [CoClass(typeof(CogGraphicLabelClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGraphicLabel : ICogGraphicLabel, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("D3D0EC9B-E305-41AF-841E-913A7DD4C8F9")]
    [CoClass(typeof(CogGraphicMapInfoClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGraphicMapInfo : ICogGraphicMapInfo
    {
    }

    [ComImport]
    [Guid("AA793D87-7922-453B-9BC4-4F361CA43523")]
    [CoClass(typeof(CogGraphicMultiPenClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGraphicMultiPen : ICogGraphicMultiPen, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("E0284A4B-FAD2-4174-9B92-D65FBF928E94")]
    [CoClass(typeof(CogGraphicParentChildClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGraphicParentChild : ICogGraphicParentChild, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogIOLineClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIOLine : ICogIOLine, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("7BEC07A0-9DD3-11D3-85B3-00104B1CAA62")]
    [CoClass(typeof(CogImageClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImage : ICogImage, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("CE0E2F78-922D-40B4-8FE8-18E72734DED0")]
    [CoClass(typeof(CogImage16GreyClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImage16Grey : ICogImage16Grey, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("B863EBEC-4F47-4E6E-A88A-FF7E4E4478E4")]
    [CoClass(typeof(CogImage16GreyDataClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImage16GreyData : ICogImage16GreyData
    {
    }

    [ComImport]
    [Guid("CE503098-B55F-480B-8974-55684E0DCF11")]
    [CoClass(typeof(CogImage16PixelMemoryClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImage16PixelMemory : ICogImage16PixelMemory
    {
    }

    [ComImport]
    [Guid("96A263F4-EB9F-4A79-9CB7-8151946B86E8")]
    [CoClass(typeof(CogImage16RootClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImage16Root : ICogImage16Root
    {
    }

    [ComImport]
    [Guid("3E027EAF-FD36-4F74-A08A-7271F30978AE")]
    [CoClass(typeof(CogImage24PlanarColorClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImage24PlanarColor : ICogImage24PlanarColor, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("DEC8A6A5-ABCC-49B0-86FA-2F627F554EA2")]
    [CoClass(typeof(CogImage24PlanarColorDataClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImage24PlanarColorData : ICogImage24PlanarColorData
    {
    }

    [ComImport]
    [Guid("5FE5CD54-81C3-440C-9668-BB8E1A950538")]
    [CoClass(typeof(CogImage8GreyDataClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImage8GreyData : ICogImage8GreyData
    {
    }

    [ComImport]
    [Guid("8E108299-637E-4A22-BE46-EEAA8730F24C")]
    [CoClass(typeof(CogImage8InterlacedClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImage8Interlaced : ICogImage8Grey, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("1F53ED05-F593-4588-BF74-9CA695945D47")]
    [CoClass(typeof(CogImage8PixelMemoryClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImage8PixelMemory : ICogImage8PixelMemory
    {
    }

    [ComImport]
    [Guid("1F53ED06-F593-4588-BF74-9CA695945D47")]
    [CoClass(typeof(CogImage8RootClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImage8Root : ICogImage8Root
    {
    }

    [ComImport]
    [Guid("A0A5127F-55DD-46B5-B8DE-4FF25EDAF996")]
    [CoClass(typeof(CogImageConvertClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageConvert : ICogImageConvert
    {
    }

    [ComImport]
    [Guid("B3570538-672C-43BB-9D67-7BFEC733B020")]
    [CoClass(typeof(CogInputLineClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogInputLine : ICogInputLine, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("B3570538-672C-43BB-9D67-7BFEC733B020")]
    [CoClass(typeof(CogInputLineEventsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogInputLineEvents : ICogInputLine, ICogInputLineEvents_Event
    {
    }

    [ComImport]
    [Guid("8B94E2A0-D56E-11D2-AD1D-006097FE57F1")]
    [CoClass(typeof(CogInputLinesClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogInputLines : ICogInputLines
    {
    }

    [ComImport]
    [Guid("AD7D4289-FDBD-43BC-A01A-F0950A37B463")]
    [CoClass(typeof(CogLineClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogLine : ICogLine, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogLineRotateHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogLineRotateHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogLineSegSizeHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogLineSegSizeHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("952E4402-EA0B-45D3-94FD-E8B2AB5629CC")]
    [CoClass(typeof(CogLineSegmentClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogLineSegment : ICogLineSegment, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("3D3D2AEC-EC2B-452A-9648-3935CC7B44A4")]
    [CoClass(typeof(CogLinkCameraClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogLinkCamera : ICogLinkCamera
    {
    }

    [ComImport]
    [Guid("C247F28C-C09B-4EC7-AC5A-B0403DCA4F48")]
    [CoClass(typeof(CogLinkCamerasClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogLinkCameras : ICogLinkCameras
    {
    }

    [ComImport]
    [Guid("F741A62C-034E-4157-ADC4-41424B8CFA85")]
    [CoClass(typeof(CogLinkChannelsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogLinkChannels : ICogLinkChannels
    {
    }

    public interface CogLinkDevice
    {
    }

    [ComImport]
    [Guid("73F6C3B9-33B3-4F5D-BE02-7AC8050B0C8C")]
    [CoClass(typeof(CogMathClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogMath : ICogMath
    {
    }

    [ComImport]
    [Guid("3B2F390E-8EFC-44A4-9FC5-D0E3070267B3")]
    [CoClass(typeof(CogMaximizerClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogMaximizer : ICogMaximizer, ICogMaximizerEvent_Event
    {
    }

    [ComImport]
    [Guid("2BD6FDA1-0324-4E8F-836C-CBF2E4027A01")]
    [CoClass(typeof(CogMiscClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogMisc : ICogMisc
    {
    }

    [ComImport]
    [Guid("1CA4EDDC-7AE3-4053-B18D-5EC7179A6FFF")]
    [CoClass(typeof(CogModelFeatureClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogModelFeature : ICogModelFeature, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("AC8ED4ED-9A11-4DB6-BD92-284599316119")]
    [CoClass(typeof(CogModelFeatureIteratorClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogModelFeatureIterator : ICogModelFeatureIterator, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("AC8ED4ED-9A11-4DB6-BD92-284599316119")]
    [CoClass(typeof(CogModelFeatureIteratorGCClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogModelFeatureIteratorGC : ICogModelFeatureIterator, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("816D0DC8-45F6-4E4C-A812-6B94430A5048")]
    [CoClass(typeof(CogNORBELORGraphicClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogNORBELORGraphic : ICogNORBELORGraphic, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("AAE35995-A05A-4B98-B254-7BD846A3A5A7")]
    [CoClass(typeof(CogObjectClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogObject : ICogObject
    {
    }

    [CoClass(typeof(CogOutputLineClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogOutputLine : ICogOutputLine, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("965801B0-D56E-11D2-AD1D-006097FE57F1")]
    [CoClass(typeof(CogOutputLinesClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogOutputLines : ICogOutputLines
    {
    }

    [ComImport]
    [Guid("1278D75D-E3A8-4714-B651-9867245EF1E6")]
    [CoClass(typeof(CogPictureDispClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPictureDisp : ICogPictureDisp
    {
    }

    [ComImport]
    [Guid("95C942AD-DD8C-11D3-9733-0060089571FC")]
    [CoClass(typeof(CogPointMarkerClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPointMarker : ICogPointMarker, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("48E2788B-8EA9-4695-BFA2-39F369308AFB")]
    [CoClass(typeof(CogPolygonDeprecatedClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPolygonDeprecated : ICogPolygonDeprecated, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("F7E36129-7658-4FBE-8CF6-39C7A9137DAA")]
    [CoClass(typeof(CogPolygonVertexHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPolygonVertexHandle : ICogPolygonVertexHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("59447022-3bf4-4f7a-ab3e-9cbdcfa8c39c")]
    [CoClass(typeof(CogRLEBufferClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogRLEBuffer : ICogRLEBuffer, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("de09d6ca-6cdb-4fc9-ad73-1393fe9d60c4")]
    [CoClass(typeof(CogRecordClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogRecord : ICogRecord, ICogCollectionEvents_Event
    {
    }

    [ComImport]
    [Guid("0AB5F961-33B2-40F6-9CB6-BDDF14476653")]
    [CoClass(typeof(CogRectangleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogRectangle : ICogRectangle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("9EDDEF00-770F-44BD-9D95-02DA0E87861F")]
    [CoClass(typeof(CogRectangleAffineClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogRectangleAffine : ICogRectangleAffine, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("4F713599-2F51-4C1C-8919-CE11B89E4544")]
    [CoClass(typeof(CogRectangleSizeHandleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogRectangleSizeHandle : ICogGraphicInteractiveHandle, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("23FC8DA6-1AA6-11D3-855B-00104B1CAA62")]
    [CoClass(typeof(CogRunStatusClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogRunStatus : ICogRunStatus
    {
    }

    [ComImport]
    [Guid("34859A6C-8E85-408F-8972-611444AEC3E7")]
    [CoClass(typeof(CogRegionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogRegion : ICogRegion, ICogChangeEvent_Event
    {
    }

    public interface CogRenderContext
    {
    }

    [ComImport]
    [Guid("F57FEC6F-A90A-478A-AC47-21840F2E5F42")]
    [CoClass(typeof(CogRenderContext2Class))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogRenderContext2 : ICogRenderContext2
    {
    }

    [ComImport]
    [Guid("BB24ADBB-CBD3-4669-8A18-BE1BCC6FF58C")]
    [CoClass(typeof(CogShapeClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShape : ICogShape, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("FF784F21-94C5-4BAA-9BB0-D98B4B157057")]
    [CoClass(typeof(CogShapeExtractClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapeExtract : ICogShapeExtract, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("51E3773B-AA37-4072-8A8A-BED047D32F48")]
    [CoClass(typeof(CogShapeModelClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapeModel : ICogShapeModel, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("51E3773B-AA37-4072-8A8A-BED047D32F48")]
    [CoClass(typeof(CogShapeModelCircleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapeModelCircle : ICogShapeModel, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogShapeModelCollectionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapeModelCollection : ICogShapeModelCollection, ICogCollectionEvents_Event
    {
    }

    [ComImport]
    [Guid("51E3773B-AA37-4072-8A8A-BED047D32F48")]
    [CoClass(typeof(CogShapeModelEllipseClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapeModelEllipse : ICogShapeModel, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("51E3773B-AA37-4072-8A8A-BED047D32F48")]
    [CoClass(typeof(CogShapeModelEllipticalArcClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapeModelEllipticalArc : ICogShapeModel, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogShapeModelFeatureClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapeModelFeature : ICogShapeModelFeature, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("51E3773B-AA37-4072-8A8A-BED047D32F48")]
    [CoClass(typeof(CogShapeModelGeneralContourClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapeModelGeneralContour : ICogShapeModel, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("51E3773B-AA37-4072-8A8A-BED047D32F48")]
    [CoClass(typeof(CogShapeModelLineClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapeModelLine : ICogShapeModel, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("51E3773B-AA37-4072-8A8A-BED047D32F48")]
    [CoClass(typeof(CogShapeModelLineSegmentClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapeModelLineSegment : ICogShapeModel, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("51E3773B-AA37-4072-8A8A-BED047D32F48")]
    [CoClass(typeof(CogShapeModelPolygonClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapeModelPolygon : ICogShapeModel, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogShapeModelPropCollectionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapeModelPropCollection : ICogShapeModelCollection, ICogCollectionEvents_Event
    {
    }

    [ComImport]
    [Guid("51E3773B-AA37-4072-8A8A-BED047D32F48")]
    [CoClass(typeof(CogShapeModelRectangleAffineClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapeModelRectangleAffine : ICogShapeModel, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("B7A36EFC-4898-4BBB-9B34-ED4EF0019795")]
    [CoClass(typeof(CogShapePolarizeClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogShapePolarize : ICogShapePolarize, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("B6874D83-7F3A-42CC-8F25-9D75644359F3")]
    [CoClass(typeof(CogStatisticsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogStatistics : ICogStatistics, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("86C4F50C-99AD-11D2-84DB-0060082EB7E8")]
    [CoClass(typeof(CogStopwatchClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogStopwatch : ICogStopwatch
    {
    }

    [ComImport]
    [Guid("D7735FF1-DB3C-4743-AF9A-6A81771B96F5")]
    [CoClass(typeof(CogToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogTool : ICogTool, ICogToolEvents_Event
    {
    }

    [ComImport]
    [Guid("F57CB1C3-4666-41A8-ADE4-57A67A278F25")]
    [CoClass(typeof(CogTransform2DClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogTransform2D : ICogTransform2D, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogTransform2DCameraCalibrationClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogTransform2DCameraCalibration : ICogTransform2DCameraCalibration, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("C4345638-00D5-4F4E-87F9-96A564D9B211")]
    [CoClass(typeof(CogTransform2DComposedClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogTransform2DComposed : ICogTransform2DComposed, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("DC37C077-D7DC-43FD-A00B-35F7A21E0768")]
    [CoClass(typeof(CogTransform2DLinearClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogTransform2DLinear : ICogTransform2DLinear, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("FA509E3C-8DB7-4558-BA69-67C7A5477178")]
    [CoClass(typeof(CogTransform2DLinescanClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogTransform2DLinescan : ICogTransform2DLinescan, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("1629861A-73F0-42E4-851F-EF0EB9B3ABE1")]
    [CoClass(typeof(CogTransform2DPerspectiveAndRadialClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogTransform2DPerspectiveAndRadial : ICogTransform2DPerspectiveAndRadial, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("9CCF9EA7-FDA6-4453-9879-0F5B43BF9D51")]
    [CoClass(typeof(CogTransform2DRigidClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogTransform2DRigid : ICogTransform2DRigid, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogXMLFormatterClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogXMLFormatter : ICogFormatter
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

    [ComEventInterface(typeof(ICogAcqCompleteEvent), typeof(ICogAcqCompleteEvent_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogAcqCompleteEvent_Event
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
    public delegate void ICogAcqFifoEvents_ChangeEventHandler([In] int StateID, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int FunctionalArea);

    [ComEventInterface(typeof(ICogAcqFifoEvents), typeof(ICogAcqFifoEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogAcqFifoEvents_Event
    {
    }

    public interface ICogAcqGenTLBuffers
    {
    }

    public interface ICogAcqMasterClockFrequency
    {
    }

    [ComEventInterface(typeof(ICogAcqMovePartEvent), typeof(ICogAcqMovePartEvent_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogAcqMovePartEvent_Event
    {
    }

    public interface ICogAcqOffsetClamp
    {
    }

    [ComEventInterface(typeof(ICogAcqOverrunEvent), typeof(ICogAcqOverrunEvent_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogAcqOverrunEvent_Event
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

    [ComEventInterface(typeof(ICogCollectionEvents), typeof(ICogCollectionEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogCollectionEvents_Event
    {
    }

    public interface ICogCoordinateSpaceTree
    {
    }

    public interface ICogCoordinateSpaceTreeEvents
    {
    }

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_ChangeEventHandler([In] int StateID, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int FunctionalArea);

    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogCoordinateSpaceTreeEvents_Event
    {
    }

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_NameChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string A_1, [In, MarshalAs(UnmanagedType.BStr)] string A_2);

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_SpaceAddedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string A_1);

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_SubtreeDeletedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string A_1);

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_SubtreeMovedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string A_1, [In, MarshalAs(UnmanagedType.BStr)] string A_2);

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_TransformChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string A_1);

    [ComVisible(false)]
    public delegate void ICogCoordinateSpaceTreeEvents_TreeAddedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string A_1);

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
    [TypeLibType((short)16)]
    public interface ICogGeneralContourEvents_Event
    {
    }

    [ComVisible(false)]
    public delegate void ICogGeneralContourEvents_SegmentAddedEventHandler([In] int A_1);

    [ComVisible(false)]
    public delegate void ICogGeneralContourEvents_SegmentsChangedEventHandler([In] int A_1, [In] int A_2);

    [ComVisible(false)]
    public delegate void ICogGeneralContourEvents_SegmentsRemovedEventHandler([In] int A_1, [In] int A_2);

    public interface ICogGeneralContourSegment
    {
    }

    [ComEventInterface(typeof(ICogGraphicInteractiveEvents), typeof(ICogGraphicInteractiveEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogGraphicInteractiveEvents_Event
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

    [ComEventInterface(typeof(ICogInputLineEvents), typeof(ICogInputLineEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogInputLineEvents_Event
    {
    }

    public interface ICogInternalTags
    {
    }

    public interface ICogLinkDevice
    {
    }

    [ComEventInterface(typeof(ICogMaximizerEvent), typeof(ICogMaximizerEvent_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogMaximizerEvent_Event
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
    public delegate void ICogPolygonEvents_BulkChangedEventHandler([In] int A_1);

    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogPolygonEvents_Event
    {
    }

    [ComVisible(false)]
    public delegate void ICogPolygonEvents_VertexAddedEventHandler([In] int A_1, [In] double A_2, [In] double A_3, [In] int A_4);

    [ComVisible(false)]
    public delegate void ICogPolygonEvents_VertexChangedEventHandler([In] int A_1, [In] double A_2, [In] double A_3);

    [ComVisible(false)]
    public delegate void ICogPolygonEvents_VertexRemovedEventHandler([In] int A_1, [In] int A_2);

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
