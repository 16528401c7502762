// Stands in for the framework assembly PresentationCore: the brush settings (enumerations of System.Windows.Media, with the
// framework's values) that the project converter's image and gradient brushes keep.
namespace System.Windows.Media
{
    public enum AlignmentX
    {
        Left = 0,
        Center = 1,
        Right = 2,
    }

    public enum AlignmentY
    {
        Top = 0,
        Center = 1,
        Bottom = 2,
    }

    public enum Stretch
    {
        None = 0,
        Fill = 1,
        Uniform = 2,
        UniformToFill = 3,
    }

    public enum TileMode
    {
        None = 0,
        FlipX = 1,
        FlipY = 2,
        FlipXY = 3,
        Tile = 4,
    }

    public enum GradientSpreadMethod
    {
        Pad = 0,
        Reflect = 1,
        Repeat = 2,
    }
}
