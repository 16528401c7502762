namespace Cognex.Designer.Sequences.Internal.Blocks
{
    /// <summary>
    /// The image data type that a recorder block's data pin takes until a recorder sets its own type.
    /// </summary>
    public class ImageMatrix
    {
    }
}
