using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Base class for protocol managers
    /// </summary>
    public abstract class EasyBuilderProtocolMgr : EasyBuilderSnippetMgr
    {
        /// <summary>
        /// Name to be shown in GUIs
        /// </summary>
        public abstract string DisplayName { get; }

        /// <summary>
        /// Additional instructions for the user
        /// </summary>
        public abstract string Instructions { get; }

        /// <summary>
        /// Get the VPP used for support files
        /// </summary>
        /// <param name="device">device type</param>
        /// <returns>the vpp, null means none</returns>
        public abstract string GetSnippet(EasyBuilderDevice device);

        /// <summary>
        /// Ctor
        /// </summary>
        public EasyBuilderProtocolMgr()
            :
            base()
        {
        }

        /// <summary> 
        /// Flag indicating if this snippet manager is supported in this configuration
        /// </summary> 
        /// <value>true if this snippet manager is supported</value> 
        public override bool IsSupported { get { return true; } }

        /// <summary>
        /// Indicates if the protocol should be exclusive from other protocols
        /// </summary>
        /// <param name="info">information about the protocols supported by a sensor</param>
        /// <returns>true if exclusive</returns>
        public virtual bool IsExclusiveProtocol(SolmetorProtocolServicesInfo info)
        {
            // By default every protocol is exclusive; subclasses override this to allow sharing.
            return true;
        }

        /// <summary>
        /// Indicate if the protocol snippet manager supports this protocol snippet
        /// </summary>
        /// <returns>true if snippet with guid should be created with this manager</returns>
        public virtual bool IsSupportedProtocol(Guid guid)
        {
            return IsSupportedGuid(guid);
        }

        /// <summary>
        /// Create a protocol snippet of the passed guid
        /// </summary>
        public virtual EasyBuilderProtocol CreateProtocol(SolmetorCellRange cellRange, Guid guid)
        {
            // The base class creates nothing; callers must handle null unless a subclass overrides
            // this.
            return null;
        }

        public override string ToString()
        {
            return DisplayName;
        }

        public bool IsProtocolServiceSupported(SolmetorProtocolServices service)
        {
            // Without a valid system there is no sensor to ask, so the answer is false.
            if (IsValidEZSystem() == false)
                return false;

            return EZSystem.InSight.Sensor.SupportedProtocols.HasFlag(service);
        }

        /// <summary>
        /// Determine if a device type is supported
        /// </summary>
        public virtual bool IsSupportedDevice(EasyBuilderDevice device)
        {
            return true;
        }

        /// <summary>
        /// Additional initialization of the protocol snippet
        /// Called after the protocol snippet is created and configured.
        /// </summary>
        public virtual void InitializeSnippet(SolmetorCellRange range, EasyBuilderDevice device)
        {
        }

        /// <summary>
        /// Determine if the current hardware has a serial port
        /// </summary>
        public static bool IsSerialPortSupported(SolmetorInSight insight)
        {
            // The sensor says whether it has serial port 1 (the host types of this version hold no
            // virtual sensor kind to rule out).
            return (insight != null) &&
                insight.Sensor.SerialPortSupported(1);
        }

        /// <summary>
        /// Verifies the sensor's serial mode, optionally changing it if the user requests.
        /// </summary>
        /// <param name="mode">The serial mode desired by the protocol</param>
        public static void VerifySerialMode(SolmetorInSight insight, SolmetorMode mode)
        {
            if (IsSerialPortSupported(insight))
            {
                SolmetorSettings settings = insight.Sensor.GetSettings();
                // The user is only asked when the mode differs; cancelling leaves the sensor's
                // mode unchanged.
                if (settings.SerialPort1Settings.Mode != mode)
                {
                    string message = String.Format(System.Globalization.CultureInfo.CurrentCulture,
                        String.Format(InSightDisplay.SerialModeConflictMessage, SerialModeString(settings), SerialModeString(mode)));
                    SolmetorDialogResult result = SolmetorMessageBox.Show(message, InSightDisplay.SerialModeConflictCaption, SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Exclamation);
                    if (result == SolmetorDialogResult.OK)
                    {
                        SetSerialMode(insight, mode);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a seriously neat version of the serial mode current on the sensor.
        /// </summary>
        public static string SerialModeString(SolmetorSettings settings)
        {
            return SerialModeString(settings.SerialPort1Settings.Mode);
        }

        /// <summary>
        /// Returns a verbose version of the serial mode enum.
        /// </summary>
        public static string SerialModeString(SolmetorMode mode)
        {
            // Modes not listed here produce an empty string.
            string modeString = String.Empty;
            switch (mode)
            {
                case SolmetorMode.None:
                case SolmetorMode.Unused:
                    modeString = InSightDisplay.SerialSettings_Unused;
                    break;
                case SolmetorMode.Text:
                    modeString = InSightDisplay.SerialSettings_Text;
                    break;
                case SolmetorMode.Native:
                    modeString = InSightDisplay.SerialSettings_Native;
                    break;
                case SolmetorMode.DeviceNet:
                    modeString = InSightDisplay.SerialSettings_DeviceNET;
                    break;
                case SolmetorMode.Motoman:
                    modeString = InSightDisplay.SerialSettings_Motoman;
                    break;
                case SolmetorMode.Kuka:
                    modeString = InSightDisplay.SerialSettings_Kuka;
                    break;
            }
            return modeString;
        }

        /// <summary>
        /// Set the serial mode on the sensor.
        /// </summary>
        public void SetSerialMode(SolmetorMode mode)
        {
            SetSerialMode(EZSystem.InSight, mode);
        }

        /// <summary>
        /// Set the serial mode on the sensor.
        /// </summary>
        public static void SetSerialMode(SolmetorInSight insight, SolmetorMode mode)
        {
            if ((insight != null) &&
                insight.Sensor.SerialPortSupported(1))
            {
                try
                {
                    // Configuration is refreshed before reading the settings so the change starts
                    // from the sensor's current values. Connection, lock and network failures are
                    // ignored, and stale settings are used in that case.
                    insight.GetInternalIsp().UpdateSystemConfigSettings();
                }
                catch (SolmetorNotConnectedException)
                {
                }
                catch (SolmetorInSightLockedException)
                {
                }
                catch (SolmetorNetworkException)
                {
                }

                SolmetorSettings settings = insight.Sensor.GetSettings();
                if (settings != null)
                {
                    settings.SerialPort1Settings.Mode = mode;

                    // Settings are only sent while online. Offline, only the local copy changes,
                    // and the refresh below may replace that copy.
                    if (insight.State == SolmetorInSightState.Online)
                    {
                        try
                        {
                            insight.Sensor.SetSettings(settings);
                        }
                        catch (SolmetorCommunicationException)
                        {
                        }
                        catch (ArgumentNullException)
                        {
                        }
                    }

                    try
                    {
                        // Refreshing again after the write brings the cached settings up to date
                        // with what the sensor accepted.
                        insight.GetInternalIsp().UpdateSystemConfigSettings();
                    }
                    catch (SolmetorNotConnectedException)
                    {
                    }
                    catch (SolmetorInSightLockedException)
                    {
                    }
                    catch (SolmetorNetworkException)
                    {
                    }
                }
            }
        }
    }
}
