namespace Cognex.Designer.Core
{
    /// <summary>
    /// A component placed on a surface: position, size and rotation in degrees about
    /// (RotationCenterX, RotationCenterY).
    /// </summary>
    public interface IRectangle : IApplicationComponent
    {
        double X { get; set; }

        double Y { get; set; }

        double Width { get; set; }

        double Height { get; set; }

        double Rotation { get; set; }

        double RotationCenterX { get; }

        double RotationCenterY { get; }

        void Move(double xOffset, double yOffset);
    }
}
