namespace Cognex.Designer.Remote.IDE.Internal.OpenSaveDialog;

using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Media;
using Cognex.Designer.IDE.Controls.LocationSelector;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor.Projects;
using Cognex.Designer.Remote.IDE.Internal.DeviceFileSelection;
using Cognex.ServiceLocator;

/// <summary>
/// Implements common functionality for locations on the remote device (e.g. Network, My Jobs).
/// </summary>
public class DeviceLocationItem : ILocationItem, IRestorableLocationItem, INotifyPropertyChanged,
    IVerifyableLocationItem
{
    private ImageSource imageSourceCore;

    /// <inheritdoc/>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceLocationItem"/> class.
    /// </summary>
    public DeviceLocationItem()
    {
        // The device image is fetched on a thread-pool thread so construction does not block;
        // Image starts null and PropertyChanged later signals the update from that background
        // thread.
        Task.Run(() => this.UpdateOnlineImage());
    }

    /// <summary>
    /// Gets or sets the image for the item.
    /// </summary>
    public ImageSource Image
    {
        get
        {
            return this.imageSourceCore;
        }

        private set
        {
            this.imageSourceCore = value;
            // Raised on whichever thread sets the value, including the background task started by
            // the constructor.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Image"));
        }
    }

    /// <summary>
    /// Gets or sets the text for the item.
    /// </summary>
    public string DisplayName { get; set; }

    /// <summary>
    /// Gets a value indicating whether the item is visible.
    /// Used for support of some dependent property changes.
    /// </summary>
    public bool IsVisible
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Gets or sets the automation id used for UI test interactions.
    /// </summary>
    public string AutomationId { get; set; }

    /// <summary>
    /// Gets or sets the section item path which reflects this item.
    /// </summary>
    public string Path { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this is the default location.
    /// </summary>
    public bool IsDefault { get; set; }

    /// <summary>
    /// Creates an ILocationItem in the same style as the current item, but with a different path.
    /// </summary>
    /// <param name="path">The location which the new item will surface.</param>
    public ILocationItem Copy(string path)
    {
        // The copy starts its own background image fetch as well, so the copied Image may be
        // replaced once that fetch completes.
        DeviceLocationItem deviceLocationItem = new DeviceLocationItem
        {
            Image = this.Image
        };
        deviceLocationItem.DisplayName = this.DisplayName;
        deviceLocationItem.Path = path;
        return deviceLocationItem;
    }

    /// <summary>
    /// Indicates whether the location supports saving/restoring the current path.
    /// </summary>
    /// <param name="path">The path to be saved/restored.</param>
    /// <returns>True if the path is supported.</returns>
    public bool IsPathSupported(string path)
    {
        if (!string.IsNullOrWhiteSpace(path))
        {
            try
            {
                // Uri throws for relative or malformed text; the empty catch turns that into an
                // unsupported result.
                Uri path2 = new Uri(path);
                // Any absolute non-file scheme is accepted here, whereas IsPathValid only accepts
                // ftp.
                return !path2.IsFile;
            }
            catch
            {
            }
        }

        return false;
    }

    private void UpdateOnlineImage()
    {
        IDeviceImageProvider deviceImageProvider = Locator.Current.GetInstance<IDeviceImageProvider>();
        // Without a registered IDeviceImageProvider the image is cleared to null instead of
        // failing.
        Image = ((deviceImageProvider != null) ? deviceImageProvider.GetCurrentDeviceImage() : ((ImageSource?)null));
    }

    /// <summary>
    /// Determines whether the path is valid for the location.
    /// </summary>
    /// <param name="path">The path to analyze.</param>
    /// <returns>True if the path is supported.</returns>
    public bool IsPathValid(string path)
    {
        try
        {
            // TryCreate does not throw for bad input, so a null or relative path simply yields
            // false.
            if (Uri.TryCreate(path, UriKind.Absolute, out var result))
            {
                return result!.Scheme == Uri.UriSchemeFtp;
            }

            return false;
        }
        catch (Exception)
        {
        }

        return false;
    }

    /// <summary>
    /// Determines whether the file at <paramref name="path"/> exists.
    /// </summary>
    /// <param name="path">The file path to check.</param>
    /// <remarks>This is a DeviceEditor specific extension, and therefore non virtual.</remarks>
    public bool DoesFileExist(string path)
    {
        // Throws UriFormatException for a non-absolute path, so callers should check IsPathValid
        // first as FileVerifier does.
        Uri fileName = new Uri(path);
        return Locator.Current.GetInstance<IRemoteJobProvider>().FileSystem.Exists(fileName);
    }
}
