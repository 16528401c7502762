using System.Windows.Media;

namespace Cognex.Designer.IDE.Controls.LocationSelector
{
    /// <summary>A place that the open/save dialog's location list shows (the device, a folder, the recent
    /// projects): its picture and name, whether it shows, the path it opens at, whether it is the default one.
    /// Written from its implementer (051's DeviceLocationItem); the location list itself is in no part.</summary>
    public interface ILocationItem
    {
        ImageSource Image { get; }

        string DisplayName { get; set; }

        bool IsVisible { get; }

        string Path { get; set; }

        bool IsDefault { get; set; }
    }

    /// <summary>A location that can open again at a saved path: the dialog asks it whether a path is its own
    /// and takes a copy of it at that path.</summary>
    public interface IRestorableLocationItem
    {
        bool IsPathSupported(string path);

        ILocationItem Copy(string path);
    }
}
