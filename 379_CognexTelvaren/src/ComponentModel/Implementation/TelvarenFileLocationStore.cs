/*
 * Holds the current file location and remembers two folders: one for the USB location type and one
 * shared by every other type. Both SaveCurrentFolder and CurrentFolder choose the slot from
 * CurrentLocation.Location at the time of the call. Clone and CopyFrom give the copy its own
 * cloned location.
 */
namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Class to store all TelvarenFileLocation information.
    /// </summary>
    public class TelvarenFileLocationStore
    {
        private string _networkFolder;
        private string _usbFolder;

        public TelvarenFileLocationStore()
        {
            _networkFolder = string.Empty;
            _usbFolder = string.Empty;
            // A new location has LocationType 0 (Sensor), so the network folder slot is used at
            // first.
            CurrentLocation = new TelvarenFileLocation();
        }

        /// <summary>
        /// Sets the current file location.
        /// </summary>
        public TelvarenFileLocation CurrentLocation
        {
            get;
            private set;
        }

        /// <summary>
        /// Sets the location before saving, so the folder lands in the slot for the new location
        /// type; the location object is stored as given, not copied.
        /// </summary>
        public void SetCurrentFileLocation(TelvarenFileLocation currentLocation, string currentFolder)
        {
            CurrentLocation = currentLocation;

            SaveCurrentFolder(currentFolder);
        }

        public void SaveCurrentFolder(string currentFolder)
        {
            if (CurrentLocation.Location == TelvarenFileLocation.LocationType.USB)
                _usbFolder = currentFolder;

            else
                _networkFolder = currentFolder;
        }

        public string CurrentFolder
        {
            get
            {
                if (CurrentLocation.Location == TelvarenFileLocation.LocationType.USB)
                    return _usbFolder;

                return _networkFolder;
            }
            // There is no set because it gets updated whenever SetCurrentFileLocation or SaveCurrentFolder are called
        }

        /// <summary>
        /// The object initializer can set the private fields and the private setter because it runs
        /// inside the class.
        /// </summary>
        public TelvarenFileLocationStore Clone()
        {
            return new TelvarenFileLocationStore
            {
                _usbFolder = _usbFolder,
                _networkFolder = _networkFolder,
                CurrentLocation = (TelvarenFileLocation)CurrentLocation.Clone()
            };
        }

        public void CopyFrom(TelvarenFileLocationStore other)
        {
            _usbFolder = other._usbFolder;
            _networkFolder = other._networkFolder;
            CurrentLocation = (TelvarenFileLocation)other.CurrentLocation.Clone();
        }
    }
}
