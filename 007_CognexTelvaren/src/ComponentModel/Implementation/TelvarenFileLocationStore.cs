/*
 * Remembers one working folder per kind of location: a USB folder, and a shared folder used for
 * every other location type. CurrentLocation decides which of the two is read and written.
 * SetCurrentFileLocation swaps the location first and files the folder second, so the folder lands
 * in the slot of the new location.
 */
namespace Cognex.Telvaren.ComponentModel.Implementation
{
    public class TelvarenFileLocationStore
    {
        public TelvarenFileLocationStore()
        {
            _networkFolder = string.Empty;
            _usbFolder = string.Empty;
            // The parameterless location leaves Location at the enum's default, Sensor, so
            // CurrentFolder first reads the empty network folder.
            CurrentLocation = new TelvarenFileLocation();
        }

        public TelvarenFileLocation CurrentLocation { get; private set; }

        public void SetCurrentFileLocation(TelvarenFileLocation currentLocation, string currentFolder)
        {
            CurrentLocation = currentLocation;
            SaveCurrentFolder(currentFolder);
        }

        public void SaveCurrentFolder(string currentFolder)
        {
            // Sensor, Network and Filmstrip all share the network slot; only USB (and its aliases,
            // which compare equal) has its own.
            if (CurrentLocation.Location == TelvarenFileLocation.LocationType.USB)
                _usbFolder = currentFolder;
            else
                _networkFolder = currentFolder;
        }

        public string CurrentFolder
        {
            get { return CurrentLocation.Location == TelvarenFileLocation.LocationType.USB ? _usbFolder : _networkFolder; }
        }

        public TelvarenFileLocationStore Clone()
        {
            // The copy gets its own cloned location, so changing one store's location object does
            // not affect the other.
            return new TelvarenFileLocationStore
            {
                    _usbFolder = _usbFolder,
                    _networkFolder = _networkFolder,
                    CurrentLocation = (TelvarenFileLocation) CurrentLocation.Clone(),
            };
        }

        public void CopyFrom(TelvarenFileLocationStore other)
        {
            _usbFolder = other._usbFolder;
            _networkFolder = other._networkFolder;
            CurrentLocation = (TelvarenFileLocation)other.CurrentLocation.Clone();
        }

        private string _networkFolder;
        private string _usbFolder;
    }
}
