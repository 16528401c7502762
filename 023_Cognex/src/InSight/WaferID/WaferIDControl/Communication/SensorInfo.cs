/*
 * Reads a sensor's identity data once, at construction, and keeps it for later use. The data is
 * host name, model number, MAC address, serial number, version and processor constants, plus four
 * tool-support flags. The values are stored in readonly fields and the getters only return what
 * was read then. Later changes on the sensor are not seen, and the values stay readable after the
 * sensor object can no longer give them. Each tool flag goes through GetToolSupported, so a failed
 * query is recorded as false rather than ending construction.
 */
using System;

using Cognex.InSight.NativeMode;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.WaferID.WaferIDControl.Communication
{
    /// <summary>
    /// Holder class used to record the interesting parts of
    /// a SolmetorSensor.  It's important to do this here rather than
    /// in the plug-in, since disconnecting from the sensor will disable
    /// most of those properties that we might want.
    /// </summary>
    public class SensorInfo
    {
        /// <summary>
        /// Every sensor property is read exactly once, here. Because of that, the constructor has
        /// to run while those properties still answer, and an exception from any of the six direct
        /// reads ends construction.
        /// </summary>
        public SensorInfo(SolmetorSensor sensor)
        {
            hostName = sensor.HostName;
            modelNumber = sensor.ModelNumber;
            macAddress = sensor.MacAddress;
            serialNumber = sensor.SerialNumber;
            version = sensor.Version;
            processorConstants = sensor.ProcessorConstants;
            waferSupported = GetToolSupported(sensor, SolmetorSupportedTools.Wafer);
            waferOCRSupported = GetToolSupported(sensor, SolmetorSupportedTools.WaferOCR);
            waferBarcodeSupported = GetToolSupported(sensor, SolmetorSupportedTools.WaferBarcode);
            wafer2DSupported = GetToolSupported(sensor, SolmetorSupportedTools.Wafer2D);
        }

        /// <summary>
        /// Returns true only when the sensor answers yes. The bare catch turns every exception type
        /// into false, not just the two named in the comment, so a failed query looks the same as
        /// an unsupported tool.
        /// </summary>
        private bool GetToolSupported(SolmetorSensor sensor, SolmetorSupportedTools tool)
        {
            try
            {
                return sensor.SupportsTool(tool);
            }
            catch //could be either an InvalidCastException or a
                // SolmetorOperationFailedException
            {
                return false;
            }
        }


        public string HostName
        {
            get { return hostName; }
        }

        public string ModelNumber
        {
            get { return modelNumber; }
        }

        public string MacAddress
        {
            get { return macAddress; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
        }

        public SolmetorHostVersion Version
        {
            get { return version; }
        }

        public SolmetorProcessorConstants ProcessorConstants
        {
            get { return processorConstants; }
        }

        public bool WaferSupported
        {
            get { return waferSupported; }
        }

        public bool WaferOCRSupported
        {
            get { return waferOCRSupported; }
        }

        public bool WaferBarcodeSupported
        {
            get { return waferBarcodeSupported; }
        }

        public bool Wafer2DSupported
        {
            get { return wafer2DSupported; }
        }

        /// <summary>
        /// All fields are assigned only in the constructor and never change afterwards.
        /// </summary>
        private readonly string hostName;
        private readonly string modelNumber;
        private readonly string macAddress;
        private readonly string serialNumber;
        private readonly SolmetorHostVersion version;
        private readonly SolmetorProcessorConstants processorConstants;
        private readonly bool waferSupported;
        private readonly bool waferOCRSupported;
        private readonly bool waferBarcodeSupported;
        private readonly bool wafer2DSupported;
    }
}
