// The interfaces of the MivaNix namespace that the callers of these parts name and no part holds;
// only the members that they use.
using System;

namespace MivaNix
{
    public interface IDiamondGraphicShape
    {
        string SelectedSpaceName { get; set; }
    }

    public interface IGraphic : IChangedEvent
    {
        Color32 FillColor { get; set; }

        IGraphic CopyBase(CopyShapeConstants copyFlags);

        int LineWidthInScreenPixels { get; set; }
    }

    public interface IGraphicHighlight
    {
        void HighlightRequest();

        void HighlightRelinquish();
    }

    public interface IGraphicInteractive : Cognex.Rbbt.IObject, IGraphic
    {
        bool Interactive { get; set; }

        bool Selected { get; set; }

        GraphicDOFConstants GraphicDOFEnableBase { get; set; }

        Color32 Color { get; set; }

        Color32 DragColor { get; set; }

        Color32 SelectedColor { get; set; }
    }

    public interface IGraphicMultiPen
    {
    }

    public interface IGraphicParentChild : Cognex.Rbbt.IObject
    {
    }

    public interface IImage : Cognex.Rbbt.IObject, IChangedEvent
    {
        bool Allocated { get; }

        int Width { get; }

        int Height { get; }

        CoordinateSpaceTree CoordinateSpaceTree { get; }

        string SelectedSpaceName { get; }

        ITransform2D GetTransform(string toSpaceName, string fromSpaceName);

        IImage CopyBase(ImageCopyModeConstants copyMode);
    }

    public interface IImage16GreyData
    {
    }

    public interface IImage16PixelMemory
    {
        int Width { get; }

        int Height { get; }

        int Stride { get; }

        IntPtr Scan0 { get; }
    }

    public interface IImage16Root
    {
    }

    public interface IImage16RootBuffer
    {
    }

    public interface IImage24PlanarColorData
    {
    }

    public interface IImage8GreyData
    {
    }

    public interface IImage8PixelMemory
    {
        int Width { get; }

        int Height { get; }

        int Stride { get; }

        IntPtr Scan0 { get; }
    }

    public interface IImage8Root : Cognex.Rbbt.IObject
    {
    }

    public interface IImage8RootBuffer
    {
    }

    public interface IOwnedParams
    {
    }

    public interface IRecordConstructor
    {
    }

    public interface IRegion : Cognex.Rbbt.IObject, IChangedEvent
    {
        string SelectedSpaceName { get; set; }
    }

    public interface IRunStatus
    {
        ToolResultConstants Result { get; }

        string Message { get; }

        double ProcessingTime { get; }

        double TotalTime { get; }
    }

    public interface IShape : IChangedEvent, IDiamondGraphicShape
    {
        double DistanceToPoint(double x, double y);

        Rectangle EnclosingRectangle(CopyShapeConstants copyFlags);

        void FitToBoundingBox(Rectangle boundingRectangle);

        void FitToImage(IImage image, double xScale, double yScale);

        IShape Map(ITransform2D transform, CopyShapeConstants copyFlags);
    }

    public interface ITransform2D : Cognex.Rbbt.IObject
    {
        void MapPoint(double x, double y, out double mappedX, out double mappedY);

        Transform2DLinear LinearTransform(double x, double y);
    }

    public interface ITool : Cognex.Rbbt.IObject, IChangedEvent
    {
        string Name { get; set; }

        event EventHandler<CancelChangingStringEventArgs> NameChanging;

        MivaNix.Implementation.ToolPinTrackingCollection Inputs { get; }

        MivaNix.Implementation.ToolPinTrackingCollection Outputs { get; }

        IRunStatus RunStatus { get; }

        event EventHandler<System.EventArgs> Ran;

        event EventHandler<System.EventArgs> Running;

        Record CreateCurrentRecord();

        Record CreateLastRunRecord();

        ITool CopyBase(ToolCopyModeConstants copyMode);

        void Run();
    }
}
