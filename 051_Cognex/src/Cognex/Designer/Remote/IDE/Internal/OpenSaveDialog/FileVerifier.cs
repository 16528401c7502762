namespace Cognex.Designer.Remote.IDE.Internal.OpenSaveDialog;

using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.IDE.Controls.RecentProjects;
using Cognex.Designer.IDE.Controls.LocationSelector;

/// <summary>
/// Provides cached information and access to check for the existence of a file on the remote
/// device.
/// </summary>
[Export, Export(typeof(IFileExistenceVerifier)), Shared]
public class FileVerifier : IFileExistenceVerifier
{
    /// <summary>
    /// Determines whether the file at <paramref name="path"/> exists.
    /// </summary>
    /// <param name="path">The file path to check.</param>
    /// <param name="locationItems">The locations items which do the checking.</param>
    /// <remarks>This is a DeviceEditor specific extension, and therefore non virtual.</remarks>
    public bool DoesFileExist(string path, IEnumerable<IVerifyableLocationItem> locationItems)
    {
        // Only the first location whose IsPathValid accepts the path decides the result; later
        // items are never consulted, so order of locationItems matters.
        foreach (IVerifyableLocationItem locationItem in locationItems)
        {
            if (locationItem.IsPathValid(path))
            {
                return locationItem.DoesFileExist(path);
            }
        }

        // An empty sequence, or a path no location accepts, reports the file as missing rather
        // than throwing.
        return false;
    }
}
