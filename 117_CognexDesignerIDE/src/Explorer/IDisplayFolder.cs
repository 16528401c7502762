namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// A project component that the explorer shows inside a display folder (a path of category
    /// names); the explorer writes the folder when the component is moved between folders.
    /// </summary>
    public interface IDisplayFolder
    {
        string DisplayFolder { get; set; }
    }
}
