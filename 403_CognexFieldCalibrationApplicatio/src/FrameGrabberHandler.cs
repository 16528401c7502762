/*
 * Static helpers for VisionPro frame grabbers: enumerate attached devices, pick one by index or by
 * name and serial number, create an acquisition FIFO, and read or write GigE features and
 * commands. No state is kept between calls, and each select method enumerates devices afresh
 * through FindFrameGrabbers. The GigE helpers take the grabber's OwnedGigEAccess and throw
 * FrameGrabberHandlerNoGigEAccessException when it is null. They turn any failure of the
 * underlying call into FrameGrabberHandlerFeatureAccessException.
 */
using System;
using System.Collections.Generic;

using Cognex.VisionPro;


namespace Cognex.FieldCalibrationApplication.Core {

    public static class FrameGrabberHandler {

        //
        // FG creation
        //

        public static ICogAcqFifo Create(ICogFrameGrabber fg) {

            if (fg == null) { throw new ArgumentNullException("fg"); }

            System.Diagnostics.Trace.WriteLine("Creating ICogAcqFifo from framegrabber (index " + fg.Index + ", name '" + fg.Name + "', s/n " + fg.SerialNumber + ")");

            // Each call builds a new FIFO with the fixed format string "Cognex NullFormat" and
            // 16-bit grey pixels; the last two arguments are passed as given.
            return fg.CreateAcqFifo("Cognex NullFormat", CogAcqFifoPixelFormatConstants.Format16Grey, 0, true);
        }

        //
        // GIGE ACCESS
        //

        public static string GetFeature(ICogFrameGrabber fg, string featureName) {

            if (fg == null) { throw new ArgumentNullException("fg"); }
            if (string.IsNullOrEmpty(featureName)) { throw new ArgumentException("featureName"); }

            var gigE = fg.OwnedGigEAccess;
            if (gigE == null) { throw new FrameGrabberHandlerNoGigEAccessException(); }

            string featureValue = null;

            // Any exception from the GigE call is caught and replaced, so callers see only the
            // feature name and lose the original exception's type and message.
            try {
                featureValue = gigE.GetFeature(featureName);
            }
            catch {
                throw new FrameGrabberHandlerFeatureAccessException(featureName);
            }

            return featureValue;
        }

        public static void SetFeature(ICogFrameGrabber fg, string featureName, string featureValue) {

            if (fg == null) { throw new ArgumentNullException("fg"); }
            if (string.IsNullOrEmpty(featureName)) { throw new ArgumentException("featureName"); }
            // An empty value is rejected here, so this method can't set a feature to an empty
            // string.
            if (string.IsNullOrEmpty(featureValue)) { throw new ArgumentException("featureValue"); }

            var gigE = fg.OwnedGigEAccess;
            if (gigE == null) { throw new FrameGrabberHandlerNoGigEAccessException(); }

            try {
                gigE.SetFeature(featureName, featureValue);
            }
            catch {
                // The message joins name and value with a colon; for example, name "Gain" and
                // value "2" give "Gain:2".
                throw new FrameGrabberHandlerFeatureAccessException(featureName + ":" + featureValue);
            }
        }

        public static void ExecuteCommand(ICogFrameGrabber fg, string cmdName) {

            if (fg == null) { throw new ArgumentNullException("fg"); }

            var gigE = fg.OwnedGigEAccess;
            if (gigE == null) { throw new FrameGrabberHandlerNoGigEAccessException(); }

            try {
                gigE.ExecuteCommand(cmdName);
            }
            catch {
                throw new FrameGrabberHandlerFeatureAccessException(cmdName);
            }
        }

        public static string GetModelName(ICogFrameGrabber fg) {

            string model = GetFeature(fg, "DeviceModelName").Trim();
            // Trim runs before the prefix test, so surrounding spaces don't hide the prefix. A
            // trimmed name longer than five characters that starts with "ISL38" loses its first
            // two characters, so "ISL38AB" becomes "L38AB". A name of exactly "ISL38", or any
            // other name, comes back trimmed but otherwise unchanged.
            if (model.Length > 5) {
                if (model.Substring(0, 5).Equals("ISL38")) { return model.Substring(2); }
            }
            return model;
        }

        public static string GetSerialNumber(ICogFrameGrabber fg) {

            if (fg == null) { throw new ArgumentNullException("fg"); }

            // Read from the grabber itself rather than from GigE access, so this also works for
            // non-GigE devices.
            return fg.SerialNumber;
        }

        public static string GetMacAddress(ICogFrameGrabber fg) {

            if (fg == null) { throw new ArgumentNullException("fg"); }

            var gigE = fg.OwnedGigEAccess;
            if (gigE == null) { throw new FrameGrabberHandlerNoGigEAccessException(); }

            return gigE.MACAddress;
        }

        public static string GetFirmwareVersion(ICogFrameGrabber fg) {
            return GetFeature(fg, "DeviceFirmwareVersion");
        }

        public static double GetTemperature(ICogFrameGrabber fg) {

            ExecuteCommand(fg, "UpdateDeviceTemperature");
            GetFeature(fg, "DeviceTemperature");
            string value = GetFeature(fg, "DeviceTemperature");
            return Convert.ToDouble(value);
        }

        //
        // SELECT
        //

        public static CogFrameGrabbers FindFrameGrabbers() {

            System.Diagnostics.Trace.WriteLine("Finding framegrabbers...");

            // Refresh runs before the collection is built, so devices attached or removed since
            // the last call are reflected.
            CogFrameGrabbers.Refresh();
            CogFrameGrabbers fgsAll = new CogFrameGrabbers();

            foreach (ICogFrameGrabber fg in fgsAll) {
                System.Diagnostics.Trace.WriteLine("\tindex " + fg.Index + ", name '" + fg.Name + "', s/n " + fg.SerialNumber);
                if (fg.OwnedGigEAccess != null) {
                    System.Diagnostics.Trace.WriteLine("\t\tmac " + fg.OwnedGigEAccess.MACAddress + ", ip " + fg.OwnedGigEAccess.CurrentIPAddress);
                }
            }

            return fgsAll;
        }

        /// <summary>
        /// Fills three parallel lists, so entry i of index, name and serialNumber describes the
        /// same device. The lists are cleared only after enumeration returns, so they keep their
        /// previous contents if it throws. The GigE filter is tested first, and sensorList is used
        /// only by the known-sensor test.
        /// </summary>
        public static void FindFrameGrabbers(bool gigEOnly, bool knownSensorOnly, List<int> index, List<string> name, List<string> serialNumber, SensorList sensorList) {

            if (index == null) { throw new ArgumentNullException("index"); }
            if (name == null) { throw new ArgumentNullException("name"); }
            if (serialNumber == null) { throw new ArgumentNullException("serialNumber"); }

            CogFrameGrabbers fgsAll = FindFrameGrabbers();

            index.Clear();
            name.Clear();
            serialNumber.Clear();

            System.Diagnostics.Trace.WriteLine("Checking framegrabbers...");

            foreach (ICogFrameGrabber fg in fgsAll) {

                if (gigEOnly && fg.OwnedGigEAccess == null) {
                    System.Diagnostics.Trace.WriteLine("\tignoring non-GigE @ index " + fg.Index + ", name '" + fg.Name + "'");
                } else if (knownSensorOnly && SensorHandler.ParseSensorModel(sensorList, fg.Name) == "Unknown") {
                    System.Diagnostics.Trace.WriteLine("\tignoring unknown sensor @ index " + fg.Index + ", name '" + fg.Name + "'");
                } else {
                    index.Add(fg.Index);
                    name.Add(fg.Name);
                    serialNumber.Add(fg.SerialNumber);
                }
            }
        }

        public static ICogFrameGrabber SelectFrameGrabber(string name, string serialNumber) {

            if (string.IsNullOrEmpty(name)) { throw new ArgumentException("name"); }
            if (string.IsNullOrEmpty(serialNumber)) { throw new ArgumentException("serialNumber"); }

            CogFrameGrabbers fgsAll = FindFrameGrabbers();

            foreach (ICogFrameGrabber fg in fgsAll) {
                // Name and serial number must both match exactly; the first match in enumeration
                // order is returned, or null when none matches.
                if ((fg.Name == name) && (fg.SerialNumber == serialNumber)) {
                    return fg;
                }
            }
            return null;
        }

        public static ICogFrameGrabber SelectFrameGrabber(int index) {

            CogFrameGrabbers fgsAll = FindFrameGrabbers();

            // The range check uses the device count, but the search compares each device's Index.
            // An in-range value that no device reports therefore yields null rather than an
            // exception.
            if ((index < 0) || (index >= fgsAll.Count)) {
                throw new IndexOutOfRangeException("index");
            }

            foreach (ICogFrameGrabber fg in fgsAll) {
                if (fg.Index == index) {
                    return fg;
                }
            }
            return null;
        }
    }

    //
    // exceptions
    //

    public class FrameGrabberHandlerNoGigEAccessException : Exception { }

    /// <summary>
    /// The message is the feature name, the name:value pair or the command name, depending on which
    /// helper threw.
    /// </summary>
    public class FrameGrabberHandlerFeatureAccessException : Exception {
        public FrameGrabberHandlerFeatureAccessException(string msg) : base(msg) { }
    }
}
