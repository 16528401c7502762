namespace Cognex.Designer.Core
{
    /// <summary>
    /// A component placed on a surface: position, size and rotation in degrees.
    /// </summary>
    public interface IRectangle
    {
        double X { get; }

        double Y { get; }

        double Width { get; }

        double Height { get; }

        double Rotation { get; }
    }
}
