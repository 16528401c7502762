using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Combines a TelvarenFolderEntry with TelvarenFileLocation for the smart options pane
    /// </summary>
    public class TelvarenFolderEntryWithLocation
    {
        public delegate ITelvarenFolderEntryListService TelvarenFolderEntryListServiceFactory(TelvarenFileLocation location);

        public TelvarenFolderEntry FolderEntry
        {
            get;
            set;
        }

        public TelvarenFileLocationStore Locations
        {
            get;
            set;
        }

        /// <summary>
        /// True enables the left drive pane and the top pane to change drives, false sets all three pane to use the location Specified in Locations.CurrentLocation
        /// </summary>
        public bool EnableDriveChange
        {
            get;
            private set;
        }

        /// <summary>
        /// Allows extension of new locations using a factory pattern. This allows new ways to get folder entries to be added to smart options pane.
        /// </summary>
        public TelvarenFolderEntryListServiceFactory FolderEntryListServiceFactory
        {
            get;
            private set;
        }

        public TelvarenFolderEntryWithLocation(TelvarenFileLocationStore location, TelvarenFolderEntryListServiceFactory folderEntryListServiceFactory, bool enabledDriveChange)
        {
            Locations = location;
            FolderEntryListServiceFactory = folderEntryListServiceFactory;
            EnableDriveChange = enabledDriveChange;
        }
    }
}
