namespace Cognex.Designer.IDE.Controls.LocationSelector
{
    /// <summary>A location of the open/save dialog that can tell whether a file under it exists.</summary>
    public interface IVerifyableLocationItem
    {
        /// <summary>Whether the path belongs to this location.</summary>
        bool IsPathValid(string path);

        bool DoesFileExist(string path);
    }
}
