#pragma warning disable 1591

namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    using stdole;
    
    /// <summary>
    /// Interface ICogPolygon_Disp
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity()]
    [ComImport()]
    [Guid("FEF7819E-F9D5-41D9-8598-45404DB0C344")]
    public interface ICogPolygon_Disp : ICogPolygon
    {
        /// <summary>
        /// Property Interactive
        /// </summary>
        [DispId(16846863)]
        bool Interactive {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.VariantBool)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()
] [param: MarshalAs(UnmanagedType.VariantBool)] set;}
        
        /// <summary>
        /// Property TipText
        /// </summary>
        [DispId(16846871)]
        string TipText {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] [param: MarshalAs(UnmanagedType.BStr)] set;}
        
        /// <summary>
        /// Property SelectedSpaceName
        /// </summary>
        [DispId(16846857)]
        string SelectedSpaceName {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] [param: MarshalAs(UnmanagedType.BStr)] set;}
        
        /// <summary>
        /// Property Visible
        /// </summary>
        [DispId(16846858)]
        bool Visible {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.VariantBool)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()
] [param: MarshalAs(UnmanagedType.VariantBool)] set;}
        
        /// <summary>
        /// Property Color
        /// </summary>
        [DispId(16846859)]
        CogColorConstants Color {[MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property LineStyle
        /// </summary>
        [DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle {[MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property LineWidthInScreenPixels
        /// </summary>
        [DispId(16846861)]
        int LineWidthInScreenPixels {[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property GraphicDOFEnable
        /// </summary>
        [DispId(16846875)]
        CogPolygonDOFConstants GraphicDOFEnable {[MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        ///  METHOD:		MakeShapeModel
        /// </summary>
        /// <param name="Weight ">[in] double Weight = 1</param>
        /// <param name="Polarity ">[in] Cognex.VisionPro.
        /// Interop.CogShapeModelPolarityConstants Polarity = 
        /// cogShapeModelPolarityUndefined</param>
        /// <returns>ICogShapeModel</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogShapeModel MakeShapeModel([In()] [Optional()] [DefaultParameterValue(1d)] double Weight, [In()] [Optional()] [DefaultParameterValue(Cognex.VisionPro.Interop.CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined)] CogShapeModelPolarityConstants Polarity, [In()] [Optional()] [DefaultParameterValue(true)] [MarshalAs(UnmanagedType.VariantBool)] bool CopyShape);

        
        /// <summary>
        /// Property NumVertices
        /// </summary>
        [DispId(17035269)]
        int NumVertices {[MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property VertexCapacity
        /// </summary>
        [DispId(17035270)]
        int VertexCapacity {[MethodImpl(MethodImplOptions.InternalCall)] get;}
        
        /// <summary>
        /// Property indexer - default VertexX
        /// </summary>
        /// <param name="Index">[in] long Index</param>
        [IndexerName("VertexX")]
        [DispId(17035271)]
        double this [[In()] int Index] {[MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property VertexY
        /// </summary>
        /// <param name="Index">[in] long Index</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        double get_VertexY([In()] int Index);
        /// <summary>
        /// This setter pairs with get_VertexY above. It is declared as a plain SpecialName method
        /// because a C# interface allows only one indexer per name, and the indexer here is already
        /// taken by VertexX. The value comes after the index, following the COM property-put order
        /// where the new value is the last argument. In a ComImport interface, the order of
        /// declarations fixes the vtable slot each call goes through, and this pair carries no
        /// DispId. Keep the getter directly before the setter, and do not move or insert members
        /// around them, or calls will land on the wrong native slot. The Index is a 32-bit int
        /// matching the COM long shown in the doc comment.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void set_VertexY([In()] int Index, [In()] double pVal);

        
        /// <summary>
        /// Property VertexAdornment
        /// </summary>
        [DispId(17035273)]
        CogPolygonVertexAdornmentConstants VertexAdornment {[MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property VertexAdornmentColor
        /// </summary>
        /// <param name="Index">[in] long Index</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        CogPolygonVertexColorConstants get_VertexAdornmentColor([In()] int Index);
        /// <summary>
        /// This setter pairs with get_VertexAdornmentColor for the same reason as the VertexY pair:
        /// the one C# indexer on this interface is already used by VertexX. The per-vertex color is
        /// passed after the index, as the last argument in COM property-put order. These accessors
        /// have no DispId and are reached by their position in the ComImport vtable. Reordering
        /// them, or placing another member between the getter and the setter, shifts every later
        /// slot and misroutes the native calls. The Index is the same 32-bit vertex index used by
        /// get_VertexY, GetVertex and SetVertex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void set_VertexAdornmentColor([In()] int Index, [In()] CogPolygonVertexColorConstants pVal);

        
        /// <summary>
        /// Property Complex
        /// </summary>
        [DispId(17035275)]
        bool Complex {[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.VariantBool)]get;}
        
        /// <summary>
        /// Property Perimeter
        /// </summary>
        [DispId(17035276)]
        double Perimeter {[MethodImpl(MethodImplOptions.InternalCall)] get;}
        
        /// <summary>
        /// Property FillMode
        /// </summary>
        [DispId(17035277)]
        CogPolygonFillConstants FillMode {[MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property Convex
        /// </summary>
        [DispId(17035278)]
        bool Convex {[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.VariantBool)]get;}
        
        /// <summary>
        /// Property Area
        /// </summary>
        [DispId(17035279)]
        double Area {[MethodImpl(MethodImplOptions.InternalCall)]get;}
        
        /// <summary>
        ///  METHOD:		VertexReserve
        /// </summary>
        /// <param name="MinNumVertices ">[in] long MinNumVertices</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VertexReserve([In()] int MinNumVertices);

        
        /// <summary>
        ///  METHOD:		AddVertex
        /// </summary>
        /// <param name="X ">[in] double X</param>
        /// <param name="Y ">[in] double Y</param>
        /// <param name="Index ">[in] long Index = -1</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddVertex([In()] double X, [In()] double Y, [In()] [Optional()] [DefaultParameterValue(-1)] int Index);

        
        /// <summary>
        ///  METHOD:		RemoveVertex
        /// </summary>
        /// <param name="Index ">[in] long Index</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveVertex([In()] int Index);

        
        /// <summary>
        /// Method GetVertex
        /// </summary>
        /// <param name="Index">[in] long Index</param>
        /// <param name="X">[out] double X</param>
        /// <param name="Y">[out] double Y</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVertex([In()] int Index, [Optional()] out double X, [Optional()] out double Y);
        
        /// <summary>
        ///  METHOD:		SetVertex
        /// </summary>
        /// <param name="Index ">[in] long Index</param>
        /// <param name="X ">[in] double X</param>
        /// <param name="Y ">[in] double Y</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetVertex([In()] int Index, [In()] double X, [In()] double Y);

        
        /// <summary>
        /// Method GetVertices
        /// </summary>
        /// <returns>double[,]</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double[,] GetVertices();
        
        /// <summary>
        ///  METHOD:		SetVertices
        /// </summary>
        /// <param name="CoordinatesXY ">[in] VARIANT CoordinatesXY</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetVertices([In()] ref double[] CoordinatesXY);

        
        /// <summary>
        /// Method Copy
        /// </summary>
        /// <param name="CopyFlags ">[in] Cognex.VisionPro.
        /// Interop.CogCopyShapeConstants CopyFlags = 
        /// cogCopyShapeAll</param>
        /// <returns>CogPolygon</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogPolygon Copy([In()] [Optional()] [DefaultParameterValue(Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);

        
        /// <summary>
        /// Method MapLinear
        /// </summary>
        /// <param name="Transform ">[in] Cognex.VisionPro.
        /// Interop.CogTransform2DLinear Transform</param>
        /// <param name="CopyFlags ">[in] Cognex.VisionPro.
        /// Interop.CogCopyShapeConstants CopyFlags = 
        /// cogCopyShapeAll</param>
        /// <returns>CogPolygon</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogPolygon MapLinear([In()] [MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In()] [Optional()] [DefaultParameterValue(Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);

        
        /// <summary>
        /// Method NearestVertex
        /// </summary>
        /// <param name="X">[in] double X</param>
        /// <param name="Y">[in] double Y</param>
        /// <returns>long</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int NearestVertex([In()] double X, [In()] double Y);
        
        /// <summary>
        /// Method MeanVertex
        /// </summary>
        /// <param name="X">[out] double X</param>
        /// <param name="Y">[out] double Y</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MeanVertex([Optional()] out double X, [Optional()] out double Y);
        
        /// <summary>
        /// Method ArcCenter
        /// </summary>
        /// <param name="X">[out] double X</param>
        /// <param name="Y">[out] double Y</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ArcCenter([Optional()] out double X, [Optional()] out double Y);
        
        /// <summary>
        /// Method ArcMoments1
        /// </summary>
        /// <param name="Sum">[out] double Sum</param>
        /// <param name="SumX">[out] double SumX</param>
        /// <param name="SumY">[out] double SumY</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ArcMoments1([Optional()] out double Sum, [Optional()] out double SumX, [Optional()] out double SumY);
        
        /// <summary>
        /// Method ArcMoments2
        /// </summary>
        /// <param name="Sum">[out] double Sum</param>
        /// <param name="SumX">[out] double SumX</param>
        /// <param name="SumY">[out] double SumY</param>
        /// <param name="SumXX">[out] double SumXX</param>
        /// <param name="SumYY">[out] double SumYY</param>
        /// <param name="SumXY">[out] double SumXY</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ArcMoments2([Optional()] out double Sum, [Optional()] out double SumX, [Optional()] out double SumY, [Optional()] out double SumXX, [Optional()] out double SumYY, [Optional()] out double SumXY);
        
        /// <summary>
        /// Method ConvexHull
        /// </summary>
        /// <returns>CogPolygon</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogPolygon ConvexHull();
        
        /// <summary>
        /// Method AreaCenter
        /// </summary>
        /// <param name="X">[out] double X</param>
        /// <param name="Y">[out] double Y</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AreaCenter([Optional()] out double X, [Optional()] out double Y);
        
        /// <summary>
        /// Method AreaMoments1
        /// </summary>
        /// <param name="Sum">[out] double Sum</param>
        /// <param name="SumX">[out] double SumX</param>
        /// <param name="SumY">[out] double SumY</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AreaMoments1([Optional()] out double Sum, [Optional()] out double SumX, [Optional()] out double SumY);
        
        /// <summary>
        /// Method AreaMoments2
        /// </summary>
        /// <param name="Sum">[out] double Sum</param>
        /// <param name="SumX">[out] double SumX</param>
        /// <param name="SumY">[out] double SumY</param>
        /// <param name="SumXX">[out] double SumXX</param>
        /// <param name="SumYY">[out] double SumYY</param>
        /// <param name="SumXY">[out] double SumXY</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AreaMoments2([Optional()] out double Sum, [Optional()] out double SumX, [Optional()] out double SumY, [Optional()] out double SumXX, [Optional()] out double SumYY, [Optional()] out double SumXY);
        
        /// <summary>
        /// Property HighlightColor
        /// </summary>
        [DispId(17035323)]
        CogColorConstants HighlightColor {[MethodImpl(MethodImplOptions.InternalCall)]
get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property HighlightIndex
        /// </summary>
        [DispId(17035324)]
        int HighlightIndex {[MethodImpl(MethodImplOptions.InternalCall)]
get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property HighlightRequested
        /// </summary>
        [DispId(17035325)]
        int HighlightRequested {[MethodImpl(MethodImplOptions.InternalCall)]get;}
        
        /// <summary>
        ///  METHOD:		HighlightRequest
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HighlightRequest();

        
        /// <summary>
        ///  METHOD:		HighlightRelinquish
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HighlightRelinquish();

        
        /// <summary>
        /// Method GetLocalComputerName
        /// </summary>
        /// <returns>string</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetLocalComputerName();
        
        /// <summary>
        /// Method Clone
        /// </summary>
        /// <returns>ICogObject</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogObject Clone();
        
        /// <summary>
        /// Method CreateObject
        /// </summary>
        /// <param name="ProgIDOrClassID">[in] BSTR ProgIDOrClassID
        /// </param>
        /// <returns>IUnknown</returns>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Property Tag
        /// </summary>
        object Tag {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] [param: MarshalAs(UnmanagedType.Struct)] set;}
        
        /// <summary>
        /// Method let_Tag
        /// </summary>
        /// <param name="pVal">[in] VARIANT pVal</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Property HasChanged
        /// </summary>
        [DispId(16822289)]
        bool HasChanged {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.VariantBool)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()
] [param: MarshalAs(UnmanagedType.VariantBool)] set;}
        
        /// <summary>
        ///  METHOD:		SuspendEventDelivery
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        
        /// <summary>
        ///  METHOD:		ResumeAndFireEvent
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        
        /// <summary>
        /// Property EventDeliverySuspended
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended {[MethodImpl(MethodImplOptions.InternalCall)]get;}
        
        /// <summary>
        /// Method DistanceToPoint
        /// </summary>
        /// <param name="X">[in] double X</param>
        /// <param name="Y">[in] double Y</param>
        /// <returns>double</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceToPoint([In()] double X, [In()] double Y);
        
        /// <summary>
        /// Method Map
        /// </summary>
        /// <param name="Transform ">[in] Cognex.VisionPro.
        /// Interop.ICogTransform2D Transform</param>
        /// <param name="CopyFlags ">[in] Cognex.VisionPro.
        /// Interop.CogCopyShapeConstants CopyFlags = 
        /// cogCopyShapeAll</param>
        /// <returns>ICogShape</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogShape Map([In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] [Optional()] [DefaultParameterValue(Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);

        
        /// <summary>
        /// Method FitToImage
        /// </summary>
        /// <param name="Image">[in] Cognex.VisionPro.
        /// Interop.ICogImage Image</param>
        /// <param name="XScale ">[in] double XScale = 1</param>
        /// <param name="YScale ">[in] double YScale = 1</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FitToImage([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In()] [Optional()] [DefaultParameterValue(1d)] double XScale, [In()] [Optional()] [DefaultParameterValue(1d)] double YScale);

        
        /// <summary>
        /// Method FitToBoundingBox
        /// </summary>
        /// <param name="BoundingRectangle">[in] Cognex.VisionPro.
        /// Interop.CogRectangle BoundingRectangle</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FitToBoundingBox([In()] [MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        /// <summary>
        /// Method EnclosingRectangle
        /// </summary>
        /// <param name="CopyFlags ">[in] Cognex.VisionPro.
        /// Interop.CogCopyShapeConstants CopyFlags = 
        /// cogCopyShapeAll</param>
        /// <returns>CogRectangle</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogRectangle EnclosingRectangle([In()] [Optional()] [DefaultParameterValue(Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);

        
        /// <summary>
        /// Method CreateRLE
        /// </summary>
        /// <param name="InsidePelValue ">[in] byte InsidePelValue = 255
        /// </param>
        /// <param name="OutsidePelValue ">[in] byte OutsidePelValue = 0
        /// </param>
        /// <returns>CogRLEBuffer</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogRLEBuffer CreateRLE([In()] byte InsidePelValue = 255, [In()] byte OutsidePelValue = 0);

        
        /// <summary>
        /// Method GraphicRectangle
        /// </summary>
        /// <param name="MapInfo">[in] Cognex.VisionPro.
        /// Interop.CogGraphicMapInfo MapInfo</param>
        /// <returns>CogRectangle</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogRectangle GraphicRectangle([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Method MapGraphic
        /// </summary>
        /// <param name="Transform">[in] Cognex.VisionPro.
        /// Interop.ICogTransform2D Transform</param>
        /// <param name="MapInfo">[in] Cognex.VisionPro.
        /// Interop.CogGraphicMapInfo MapInfo</param>
        /// <returns>ICogGraphic</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogGraphic MapGraphic([In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Method Draw
        /// </summary>
        /// <param name="RenderContext">[in] Cognex.VisionPro.
        /// Interop.CogRenderContext RenderContext</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Draw([In()] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        
        /// <summary>
        /// Method CopyBase
        /// </summary>
        /// <param name="CopyFlags ">[in] Cognex.VisionPro.
        /// Interop.CogCopyShapeConstants CopyFlags</param>
        /// <returns>ICogGraphic</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Property Selected
        /// </summary>
        [DispId(16846864)]
        bool Selected {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.VariantBool)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()
] [param: MarshalAs(UnmanagedType.VariantBool)] set;}
        
        /// <summary>
        /// Property SelectedColor
        /// </summary>
        [DispId(16846865)]
        CogColorConstants SelectedColor {[MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property SelectedLineStyle
        /// </summary>
        [DispId(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle {[MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property SelectedLineWidthInScreenPixels
        /// </summary>
        [DispId(16846867)]
        int SelectedLineWidthInScreenPixels {[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property DragColor
        /// </summary>
        [DispId(16846868)]
        CogColorConstants DragColor {[MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property DragLineStyle
        /// </summary>
        [DispId(16846869)]
        CogGraphicLineStyleConstants DragLineStyle {[MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property DragLineWidthInScreenPixels
        /// </summary>
        [DispId(16846870)]
        int DragLineWidthInScreenPixels {[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Property MouseCursor
        /// </summary>
        [DispId(16846872)]
        [ComAliasName("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)][return: ComAliasName("stdole.IPictureDisp")] get;[MethodImpl(MethodImplOptions.InternalCall)
][param: In()] [param: MarshalAs(UnmanagedType.Interface)] [param: ComAliasName("stdole.IPictureDisp")] set;}
        
        /// <summary>
        /// Property GraphicDOFEnableBase
        /// </summary>
        [DispId(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase {[MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()] set;}
        
        /// <summary>
        /// Method DistanceFrom
        /// </summary>
        /// <param name="XLoc">[in] double XLoc</param>
        /// <param name="YLoc">[in] double YLoc</param>
        /// <returns>double</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceFrom([In()] double XLoc, [In()] double YLoc);
        
        /// <summary>
        /// Method DragAnimate
        /// </summary>
        /// <param name="StartX">[in] double StartX</param>
        /// <param name="StartY">[in] double StartY</param>
        /// <param name="NowX">[in] double NowX</param>
        /// <param name="NowY">[in] double NowY</param>
        /// <param name="PrimaryGraphic">[in] VARIANT_BOOL PrimaryGraphic
        /// </param>
        /// <param name="MapInfo">[in] Cognex.VisionPro.
        /// Interop.CogGraphicMapInfo MapInfo</param>
        /// <param name="Animation ">[in] Cognex.VisionPro.
        /// Interop.CogGraphicCollection Animation</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] [MarshalAs(UnmanagedType.VariantBool)] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        
        /// <summary>
        /// Method DragStop
        /// </summary>
        /// <param name="StartX">[in] double StartX</param>
        /// <param name="StartY">[in] double StartY</param>
        /// <param name="EndX">[in] double EndX</param>
        /// <param name="EndY">[in] double EndY</param>
        /// <param name="PrimaryGraphic">[in] VARIANT_BOOL PrimaryGraphic
        /// </param>
        /// <param name="MapInfo">[in] Cognex.VisionPro.
        /// Interop.CogGraphicMapInfo MapInfo</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] [MarshalAs(UnmanagedType.VariantBool)] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        
        /// <summary>
        /// Method ShowHandles
        /// </summary>
        /// <param name="On">[in] VARIANT_BOOL On</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowHandles([In()] [MarshalAs(UnmanagedType.VariantBool)] bool On);

        
        /// <summary>
        /// Method SetHandleTarget
        /// </summary>
        /// <param name="X">[in] double X</param>
        /// <param name="Y">[in] double Y</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetHandleTarget([In()] double X, [In()] double Y);

        
        /// <summary>
        /// Method AdviseHighlighter
        /// </summary>
        /// <param name="ShapeX">[in] double ShapeX</param>
        /// <param name="ShapeY">[in] double ShapeY</param>
        /// <param name="ScreenX">[in] long ScreenX</param>
        /// <param name="ScreenY">[in] long ScreenY</param>
        /// <param name="ScreenFromShape">[in] ICogTransform2D 
        /// ScreenFromShape</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        
        /// <summary>
        /// Method UnadviseHighlighter
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Property Parent
        /// </summary>
        [DispId(16846873)]
        ICogGraphicParentChild Parent {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get;[MethodImpl(MethodImplOptions.InternalCall)][param: In()
] [param: MarshalAs(UnmanagedType.Interface)] set;}
        
        /// <summary>
        /// Property Children
        /// </summary>
        [DispId(16846874)]
        CogGraphicChildren Children {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get;}
        
        /// <summary>
        /// Method GetParentFromChildTransform
        /// </summary>
        /// <param name="MapInfo">[in] Cognex.VisionPro.
        /// Interop.CogGraphicMapInfo MapInfo</param>
        /// <returns>ICogTransform2D</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogTransform2D GetParentFromChildTransform([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
#pragma warning restore 1591
