using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using CC = System.Diagnostics.CodeAnalysis.SuppressMessageAttribute;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// Indicates which communication protocol services are supported (for documentation, see <see cref="SolmetorSensorController.SupportsProtocolService"/> and
    /// <see cref="SolmetorSensorController.GetProtocolServiceInfo"/>).
    /// </summary>
    [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public interface ISolmetorSupportedSettings
    {
        /// <summary>Checks if DHCP timeout is supported by the sensor. </summary>

        bool DhcpTimeoutSupported
        {
            // Every member of this interface is read-only, so a client can only query what the
            // connected sensor reports and cannot switch a feature on. Check the matching flag
            // before using the feature.
            get;
        }

        /// <summary>Checks if discrete I/O is supported by the sensor. </summary>
        bool DiscreteIOSupported
        {
            // Only says whether discrete I/O exists on the sensor. It does not give the line count
            // or which lines are present.
            get;
        }

        /// <summary>Checks if the action on EIP watchdog timeout is supported by the sensor. </summary>
        bool EipWatchdogTimeoutActionSupported
        {
            // This is separate from EipWatchdogTimeoutSupported below, so a sensor may report the
            // timeout value without the action setting, or the reverse. Check each flag on its
            // own.
            get;
        }

        /// <summary>Checks if the EIP watchdog timeout is supported by the sensor. </summary>
        bool EipWatchdogTimeoutSupported
        {
            // Covers only the timeout value. The action taken on timeout has its own flag above.
            get;
        }

        /// <summary>Checks if external light settings (on/off) are supported by the sensor. </summary>
        bool ExternalLightSettingsSupported
        {
            get;
        }

        /// <summary>Checks if EZ-Builder is supported by the sensor. </summary>
        bool EZBuilderSupported
        {
            // EZ-Builder, EZBuilder LITE and EZ-Builder tool configuration each have their own
            // flag. None of them implies another.
            get;
        }

        /// <summary>Checks if EZBuilder LITE is supported by the sensor. </summary>
        bool EZBuilderLiteSupported
        {
            // This flag is independent of EZBuilderSupported, so check it separately.
            get;
        }

        /// <summary>Checks if the notification that the max enabled power level percentage is supported. </summary>
        bool MaxEnabledPowerPercentageChangedEventSupported
        {
            // Tells a client whether to expect this change notification from the sensor. A client
            // should not wait for the event when this returns false.
            get;
        }

        /// <summary>Checks if the NewMs object being trigged event is supported. </summary>
        bool NewMsResultCalculatedEventSupported
        {
            // NewMs is used as it stands here. This flag only says whether the event is raised.
            get;
        }

        /// <summary>Checks if the sensor tool settings are supported by EZ-Builder. </summary>
        bool EZBuilderToolConfigSupported
        {
            // This is about tool settings in EZ-Builder, not about the tool set itself. Use
            // SupportsTool to ask whether a given tool exists.
            get;
        }

        /// <summary>Checks if the focus metric is supported by the sensor. </summary>
        bool FocusMetricSupported
        {
            get;
        }

        /// <summary>Checks if the login mode of the focus module usage is supported by the sensor. </summary>
        bool FocusWoCalibrationSupported
        {
            // This flag is checked separately from FocusMetricSupported.
            get;
        }

        /// <summary>Checks if the image bit depth is supported by the sensor. </summary>
        bool ImageBitDepthSupported
        {
            get;
        }

        /// <summary>Checks if the image buffer count is supported by the sensor. </summary>
        bool ImageBuffersSupported
        {
            get;
        }

        /// <summary>Checks if the high/low resolution selection is supported by the sensor. </summary>
        bool ImageResolutionSupported
        {
            // Offline high/low selection is reported here, while changing resolution online has
            // its own flag, OnlineImageResolutionSupported.
            get;
        }

        /// <summary>Checks if the containers for import/export are supported by the sensor. </summary>
        bool ImportExportSupported
        {
            get;
        }

        /// <summary>Checks if the IQ sensor solution type is supported by the sensor. </summary>
        bool IQSensorSolutionSupported
        {
            get;
        }

        /// <summary>Checks if ability to encrypt saved job files is supported by the sensor. </summary>
        bool JobEncryptionSupported
        {
            get;
        }

        /// <summary>Checks if licensing is supported by the sensor. </summary>
        bool LicensingSupported
        {
            get;
        }

        /// <summary> Checks if modbus settings (reporting & error detection) are supported by the sensor. </summary>
        bool ModbusSettingsSupported
        {
            get;
        }

        /// <summary> Checks if multiple GUIs are supported for a single sensor connection. </summary>
        bool MultipleGuisSupported
        {
            // When this is false, assume only one GUI can use a single sensor connection.
            get;
        }

        /// <summary>Checks if multi-spreadsheet support is added. </summary>
        bool MultiSheetSupported
        {
            get;
        }

        /// <summary>Checks if the bent region option in the OCV tool is supported by the sensor. </summary>
        bool OcvBentRegionsSupported
        {
            get;
        }

        /// <summary>Checks if the use of edited fonts in an OCV tool is supported. </summary>
        bool OcvEditedFontsSupported
        {
            get;
        }

        /// <summary>Checks if OcvMax tools is supported to return multiple packet results. </summary>
        bool OcvMultiPacketSupported
        {
            get;
        }

        /// <summary>Checks if the online ability to change the image resolution is supported by the sensor.
        /// </summary>
        bool OnlineImageResolutionSupported
        {
            // Pair this with ImageResolutionSupported. This flag only covers changing the
            // resolution while online.
            get;
        }

        /// <summary> Checks if the sensor allows pass/fail cells as well as individual data cells. </summary>
        bool PassFailCellSupported
        {
            get;
        }

        /// <summary>Checks if the sensor allows just pass/fail results for spreadsheet tools. </summary>
        bool PassFailResultsOnly
        {
            // Unlike most members here, the name has no "Supported" suffix, but it is still a
            // read-only capability flag.
            get;
        }

        /// <summary>Checks if POWERLINK settings are supported by the sensor. </summary>
        bool PowerlinkSettingsSupported
        {
            get;
        }

        /// <summary>Checks if the protocol (Ethernet/IP, etc) services (on/off) are supported by the sensor.
        /// </summary>
        bool ProtocolServiceSupported
        {
            // When this is true, use ProtocolServiceInfo below for per-service details.
            get;
        }

        /// <summary>Checks if the RAM-disk is supported by the sensor. </summary>
        bool RamDiskSupported
        {
            get;
        }

        /// <summary>Checks if the DataMan reader type sensor supports recording images to the sensor RAM DISK.
        /// </summary>
        bool RecordModeOnSensorSupported
        {
            // Per the summary, this applies to DataMan reader type sensors. Recording targets the
            // RAM disk, which RamDiskSupported reports.
            get;
        }

        /// <summary>Checks if the number of passes that can be saved in the results queue can be set. </summary>
        bool ResultsQueuePassesSupported
        {
            get;
        }

        /// <summary>Checks if the HDR Mode is supported. </summary>
        /// <remarks>This is an advanced property.</remarks>
        bool IsHdrSupported
        {
            // Unlike most members here, the name uses an "Is" prefix, but it is still a read-only
            // capability flag.
            get;
        }

        /// <summary>Checks if the secure mode is supported by the sensor. </summary>
        bool SecureModeSupported
        {
            get;
        }

        /// <summary>Checks if the specified serial port is supported by the sensor. </summary>
        /// <param name="port">The port number to check. </param>
        bool SerialPortSupported(int port);

        /// <summary>Checks if the SNTP protocol is supported by the sensor. </summary>
        bool SntpSupported
        {
            get;
        }

        /// <summary>Checks if the spreadsheet is supported by the sensor. </summary>
        bool SpreadsheetSupported
        {
            get;
        }

        /// <summary>Checks if the sensor has the specified tool. </summary>
        /// <param name="tool">The SolmetorSupportedTool being asked about. </param>
        /// <returns>True if so, false if not. </returns>
        bool SupportsTool(SolmetorSupportedTools tool);

        /// <summary>Checks if the telnet port is supported by the sensor. </summary>
        bool TelnetPortSupported
        {
            // Only tells whether the telnet port is supported. It gives no port number.
            get;
        }

        /// <summary>Checks if scripting is supported by the sensor. </summary>
        bool ScriptingSupported
        {
            get;
        }

        /// <summary> Gets the protocol service info </summary>
        SolmetorProtocolServicesInfo ProtocolServiceInfo
        {
            // Returns an object rather than a flag. Check ProtocolServiceSupported before relying
            // on its contents.
            get;
        }

        /// <summary> Support check for light settings model </summary>
        bool IsLightSettingsModelSupported
        {
            get;
        }

        /// <summary>
        /// Support check for Ethernet/IP settings
        /// </summary>
        bool EthernetIPSettingsSupproted
        {
            // Callers must use this member name exactly as spelled, because it is part of the
            // interface contract.
            get;
        }

        /// <summary>
        /// Support check for Hardwarde Encoder settings
        /// </summary>
        bool HardwareEncoderSupported
        {
            get;
        }

        /// <summary>
        /// Gets the number of image reduction factors supported by the sensor
        /// </summary>
        int MaxImageResolutionReductionFactor
        {
            // Unlike the other members, this returns a count rather than a flag. The summary
            // describes it as the number of reduction factors the sensor supports.
            get;
        }

        /// <summary>
        /// DI/DO line icons
        /// </summary>
        bool DiscreteIOLineIconsSupported
        {
            get;
        }

        /// <summary>
        /// Support check for various robot protocols
        /// </summary>
        bool RobotProtocolsSupported
        {
            // One flag covers all robot protocols, so it cannot tell which particular protocol is
            // available.
            get;

        }

        /// <summary>
        /// Check whether or not light type selection is supported
        /// </summary>
        bool IsLightTypeSelectionSupported
        {
            // This is a separate flag from IsLightSettingsModelSupported and
            // ExternalLightSettingsSupported.
            get;
        }

        /// <summary>
        /// OPC UA Support. False on real CVC3D Sensors or other senors that don't support it (i.e. uCRs).
        /// True only if it's on MCs and VMs that will support OPC-UA
        /// </summary>
        bool IsOpcUASupported
        {
            // Per the summary, this is true only on sensor kinds that support OPC UA. Client code
            // should hide OPC UA options when it is false.
            get;
        }
    }
}
