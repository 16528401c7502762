// The interfaces of the MivaNix namespace that the callers of these parts name and no part holds;
// only the members that they use.
using System;

namespace MivaNix
{
    public interface IDiamondGraphicShape
    {
    }

    public interface IGraphic
    {
    }

    public interface IGraphicInteractive
    {
    }

    public interface IGraphicMultiPen
    {
    }

    public interface IGraphicParentChild
    {
    }

    public interface IImage
    {
    }

    public interface IImage16GreyData
    {
    }

    public interface IImage16PixelMemory
    {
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
    }

    public interface IImage8Root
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

    public interface IRegion
    {
    }

    public interface IRunStatus
    {
    }

    public interface IShape
    {
    }

    public interface ITransform2D
    {
    }

    public interface ITool
    {
    }
}
