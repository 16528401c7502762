/*
 * Bundles a folder entry with the location store it belongs to, a factory that builds a listing
 * service for a given location, and a flag for whether the drive may be changed. The entry and
 * store can be replaced later; the factory and flag are fixed at construction.
 */
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    public class TelvarenFolderEntryWithLocation
    {
        /// <summary>
        /// Lets the holder create a listing service for whichever location it passes in.
        /// </summary>
        public delegate ITelvarenFolderEntryListService TelvarenFolderEntryListServiceFactory(TelvarenFileLocation location);

        public TelvarenFolderEntryWithLocation(TelvarenFileLocationStore location, TelvarenFolderEntryListServiceFactory folderEntryListServiceFactory, bool enabledDriveChange)
        {
            Locations = location;
            FolderEntryListServiceFactory = folderEntryListServiceFactory;
            EnableDriveChange = enabledDriveChange;
        }

        public TelvarenFolderEntry FolderEntry { get; set; }
        public TelvarenFileLocationStore Locations { get; set; }

        public bool EnableDriveChange { get; private set; }

        public TelvarenFolderEntryListServiceFactory FolderEntryListServiceFactory { get; private set; }
    }
}
