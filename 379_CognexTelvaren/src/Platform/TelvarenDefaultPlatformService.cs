using System;
using Cognex.Telvaren.Net;
using System.IO;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Net.Implementation.Attributes;
using Cognex.Telvaren;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Services;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using Cognex.Telvaren.Platform.Implementation;
using System.Xml.Serialization;

namespace Cognex.Telvaren.Platform
{
    /// <summary>
    /// Every member is a harmless default that platform subclasses override. Most setters are
    /// ignored and most getters return null, 0, -1 or empty.
    /// </summary>
    public class TelvarenDefaultPlatformService : ITelvarenPlatformService
    {
        /// <summary>
        /// Create a new instance of the DefaultPlatformService.
        /// </summary>
        public TelvarenDefaultPlatformService()
        {
            // Create a default SettingsStorageService for this platform
            Cognex.Telvaren.ComponentModel.TelvarenPlatformServices.GetPlatform().RegisterService(
               typeof(ITelvarenSettingsStorageService),
               new TelvarenSettingsFileService(GetApplicationSettingsPath()));
        }

        #region Basic Platform Services

        /// <summary>
        /// Gets the background color of the platform or -1 if there is none.
        /// </summary>
        /// <returns>The platform background color.</returns>
        public virtual int GetBackColor()
        {
            return -1;
        }

        /// <summary>
        /// Gets the name of the image file to use on the background of
        /// the platform.
        /// </summary>
        /// <returns>Name of the bimage file to use on the background. Null if no background.</returns>
        public virtual string GetBackImageFileName()
        {
            return null;
        }

        /// <summary>
        /// Gets the name of the application file to use on startup.
        /// </summary>
        /// <returns>The name of the application file. Null if this file cannot be determined.</returns>
        public virtual string GetApplicationFileName()
        {
            return null;
        }

        /// <summary>
        /// Get the path to use to store the user's application files.  This path is
        /// where applications store their preference settings. 
        /// </summary>
        /// <remarks>If this method cannot determine the path, then it returns the result of
        /// Environment.GetCurrentDirectory().</remarks>
        /// <returns>The user application path, never null.</returns>
        public virtual string GetApplicationSettingsPath()
        {
            // Reads the current directory on every call, so the path follows any later change to
            // it.
            return Environment.CurrentDirectory;
        }

        /// <summary>
        /// Sets the path to the .xml files containing application settings on the native platform.
        /// </summary>
        /// <param name="path">Path to the .xml files containing application settings.</param>
        public virtual void SetApplicationSettingsPath(string path)
        {
        }

        /// <summary>
        /// Get the path to use for initial settings and user profiles.
        /// </summary>
        /// <returns>The system settings path, allowed to be null if there is no documents
        /// path for this platform.</returns>
        public virtual string GetSystemSettingsPath()
        {
            return null;
        }

        /// <summary>
        /// Set the system settings path to the new path.
        /// </summary>
        /// <param name="path">The new system settings path.</param>
        /// <returns>True if the setting changed, false otherwise</returns>
        public virtual bool SetSystemSettings(string path)
        {
            // Always false, because this platform never stores the path.
            return false;
        }

        /// <summary>
        /// Get information about this device including IP address.
        /// </summary>
        /// <returns>The device information.</returns>
        public virtual TelvarenCogNamerDeviceInfo GetDeviceInfo()
        {
            return new TelvarenCogNamerDeviceInfo();
        }

        /// <summary>
        /// Restart the platform.
        /// </summary>
        public virtual void RestartPlatform()
        {
            // Do nothing
        }

        /// <summary>
        /// Reset to factory defaults.
        /// </summary>
        public virtual void ResetToFactoryDefaults()
        {
            // Do nothing
        }

        /// <summary>
        /// Flash a device (or unit tell it is reset).
        /// </summary>
        /// <param name="cycles">The number of times the unit will be flashed.</param>
        /// <param name="cycleTime">the delay in in milliseconds between each on and off cycle.</param>
        public virtual void FlashDevice(int cycles, int cycleTime)
        {
            // Do Nothing
        }

        /// <summary>
        /// Set the idle time in seconds after which the system will sleep. Setting a value
        /// of 0 means that the system will never sleep.
        /// </summary>
        /// <param name="seconds">the number of seconds of idle time, not
        /// negative.</param>
        public virtual void SetIdleTimeout(int seconds)
        {
            // Do Nothing
        }

        /// <summary>
        /// Returns the current idle timeout value for the system indicating the number of
        /// seconds that must transpire between user inputs before the system sleeps.
        /// </summary>
        /// <returns>Idle timeout for the system.</returns>
        public virtual int GetIdleTimeout()
        {
            // 0 means the system never sleeps, which matches SetIdleTimeout ignoring its input.
            return 0;
        }

        /// <summary>
        /// This method should be called once an event has occurred that should reset
        /// the power state of the system. For example if a User has interacted with the system
        /// then this method should be called to indicate that the idle time has been reset, 
        /// deferring the sleep state.
        /// </summary>
        public virtual void ResetPowerState()
        {
            // Do Nothing
        }

        /// <summary>
        /// Gets the USB Root Path for the application.
        /// </summary>
        /// <returns>The USB Root Path on the platform.  Null if no usb root path exists</returns>
        public virtual string GetUSBRootPath()
        {
            return null;
        }

        /// <summary>
        /// Gets the Internal Root Path for the application.
        /// </summary>
        /// <returns>The Internal Root Path on the platform.  Null if no internal root path exists</returns>
        public virtual string GetInternalRootPath()
        {
            return null;
        }

        #endregion // Basic Platform Services

        #region Network Services

        /// <summary>
        /// Get the name of the group for this unit.
        /// </summary>
        /// <returns>the group for this unit.</returns>
        public virtual string GetGroupName()
        {
            return null;
        }

        /// <summary>
        /// Set the name of the group for this unit.
        /// </summary>
        /// <param name="name">the group name to set to this unit.</param>
        public virtual void SetGroupName(string name)
        {
            // Do Nothing
        }

        /// <summary>
        /// Get the name of the comment for this unit.
        /// </summary>
        /// <returns>the comment for this unit.</returns>
        public virtual string GetComment()
        {
            return null;
        }

        /// <summary>
        /// Set the name of the comment for this unit.
        /// </summary>
        /// <param name="comment">the comment to set to this unit.</param>
        public virtual void SetComment(string comment)
        {
            // Do Nothing
        }

        /// <summary>
        /// Get the name of the user for this unit.
        /// </summary>
        /// <returns>the user for this unit.</returns>
        public virtual string GetUser()
        {
            return null;
        }

        /// <summary>
        /// Set the name of the user for this unit.
        /// </summary>
        /// <param name="name">the user name to set to this unit.</param>
        public virtual void SetUser(string name)
        {
            // Do Nothing
        }

        /// <summary>
        /// Verify if the given password is set on the system currently
        /// </summary>
        /// <param name="password">the password that is to be verified</param>
        /// <returns>True if the given password is set on the system. Otherwise false.</returns>
        public virtual bool VerifyPassword(string password)
        {
            // Every password is accepted by default; a subclass that stores one has to override
            // this.
            return true;  
        }

        /// <summary>
        /// Set the password for the system.
        /// </summary>
        /// <param name="password">the password for the system.</param>
        public virtual void SetPassword(string password)
        {
            // Do Nothing
        }

        /// <summary>
        /// Get the time the Platform will use to wait for DHCP timeout
        /// </summary>
        /// <returns>The time the platform uses to wait for DHCP timeout
        ///     Negative integer if the operation is not supported on the platform</returns>
        public virtual int GetDHCPTimeout()
        {
            // A negative value means the operation isn't supported on this platform.
            return -1;
        }

        /// <summary>
        /// Set the time the Platform will use to wait for DHCP timeout
        /// </summary>
        /// <param name="timeout">The time in milliseconds to wait for DHCP timeout</param>
        public virtual void SetDHCPTimeout(int timeout)
        {
            // Do Nothing
        }

        /// <summary>
        /// Returns the host name for this system.
        /// </summary>
        public virtual string GetHostName()
        {
            // Unlike most members here, this one returns the real host name.
            return Dns.GetHostName();
        }

        /// <summary>
        /// Sets the host name for this system.
        /// </summary>
        /// <param name="hostname">the host name for this system.</param>
        public virtual void SetHostName(string hostname)
        {
            // Do Nothing
        }

        /// <summary>
        /// Get a list of local streaming, frame grabber and modem Devices
        /// These are device connected to the local host
        /// </summary>
        /// <returns>A String array of device name</returns>
        public virtual string[] GetLocalDevices()
        {
            // Returns null, not an empty array, so callers must check for null.
            return null;
        }

        /// <summary>
        /// Create a TelvarenNetworkInterface that describes the primary network interface of the
        /// platform. If no interface is available then this method returns null.
        /// </summary>
        /// <returns>The primary network interface.</returns>
        public virtual TelvarenNetworkInterface CreatePrimaryNetworkInterface()
        {
            return null;
        }

        /// <summary>
        /// Returns an array of network interfaces describing the available network interfaces on
        /// the current platform.
        /// </summary>
        /// <returns>all of the current network interfaces.</returns>
        public virtual TelvarenNetworkInterface[] CreateAllNetworkInterfaces()
        {
            // Returns null, not an empty array, so callers must check for null.
            return null;
        }                

        /// <summary>
        /// Sets the primary network interface for the system. This does not take effect until
        /// ResetNetworkDriver() is called. Otherwise nothing is done by this method.
        /// </summary>
        /// <param name="net">the primary TelvarenNetworkInterface for the unit.</param>
        public virtual void SetPrimaryNetworkInterface(TelvarenNetworkInterface net)
        {
            // Do Nothing
        }

        /// <summary>
        /// Sets the specified network interface for the system. This does not take effect until
        /// ResetNetworkDriver() is called. Otherwise nothing is done by this method.
        /// </summary>
        /// <param name="net">the TelvarenNetworkInterface to be set on the platform.</param>
        public virtual void SetNetworkInterface(TelvarenNetworkInterface net)
        {
            // Do Nothing
        }
        
        /// <summary>
        /// Get an string that represents the current IP address in use by the system.
        /// </summary>
        /// <returns>The current IP address associated with this platform instance.</returns>
        public virtual string GetCurrentIP()
        {
            // use Dns.GetHostEntry to get the entry directly from the OS.
            // Because the hosts file is first in the resolver search list, if it
            // exists then the 127.0.0.1 is displayed. That wasn't really what we
            // wanted, because we are typically running in a simulator, so we don't
            // expect the current IP address to be 127.0.0.1. So, we've got to
            // manually go through the address list
            IPHostEntry tempEntry = Dns.GetHostEntry(Dns.GetHostName());
            if (tempEntry != null)
            {
                IPAddress[] tempAddresses = tempEntry.AddressList;
                if ((tempAddresses != null) && (tempAddresses.Length > 0))
                {
                    for (int i = 0; i < tempAddresses.Length; i++)
                    {
                        if (tempAddresses[i].AddressFamily == AddressFamily.InterNetwork)
                            return tempAddresses[i].ToString();
                    }

                    return tempAddresses[0].ToString();
                }
            }

            return "0.0.0.0";
        }

        /// <summary>
        /// Reset the network driver. This should be called after setPrimaryNetworkInterface()
        /// or setNetworkInterface() is called for a network based interface to put the change
        /// into effect. Otherwise nothing is done by this method.
        /// </summary>
        public virtual void ResetNetworkDriver()
        {
            // Do Nothing
        }

        /// <summary>
        /// Wait for a valid IP address.  This would be any IP address that is not 0.0.0.0.  
        /// This method will return true if a valid IP address is found or false the timeout expires.
        /// </summary>
        /// <param name="timeout">The timeout in milliseconds.</param>
        /// <returns>TRUE if a valid IP address was found, FALSE if the timeout expired before a valid IP Address.</returns>
        public virtual bool WaitForValidIPAddress(int timeout)
        {

            // Returns true at once with no waiting, so callers go ahead as if an address was
            // found.
            return true;
        }

        #endregion // Network Services


        #region Logging Services

        /// <summary>
        /// Log an internal software error. This indicates a bug in the program
        /// that needs to be repaired. The msg parameter should be a user friendly
        /// message indicating the error that occurred. The FILE and LINE are from
        /// the macros of the same name.
        /// </summary>
        /// <param name="FILE">the filename of the source file that reported the error.</param>
        /// <param name="LINE">the line number in the source of the error that occurred.</param>
        /// <param name="msg">the error message describing the error.</param>
        public virtual void LogError(string FILE, int LINE, string msg)
        {
            // Do Nothing
        }

        /// <summary>
        /// Log a system error. This indicates an error that occurred when reporting or using
        /// a system level function, such as a socket, pipe or file system API. 
        /// The systemErr should be a System error code.
        /// The FILE and LINE are from the macros of the same name.
        /// </summary>
        /// <param name="FILE">the filename of the source file that reported the error.</param>
        /// <param name="LINE">the line number in the source of the error that occurred.</param>
        /// <param name="systemErr">the system error code describing the error reported.</param>
        public virtual void LogSystemError(string FILE, int LINE, long systemErr)
        {
            // Do Nothing
        }

        /// <summary>
        /// Log a COM error. This indicates the error reported is an HRESULT (COM) based
        /// error. It is almost exactly like LogSystemError, however the system error format
        /// for error messages is different in COM.
        /// The FILE and LINE are from the macros of the same name.
        /// </summary>
        /// <param name="FILE">the filename of the source file that reported the error.</param>
        /// <param name="LINE">the line number in the source of the error that occurred.</param>
        /// <param name="COMResult">the HRESULT (COM) based error code describing the error reported.</param>
        public virtual void LogHRESULTError(string FILE, int LINE, long COMResult)
        {
            // Do Nothing
        }

        /// <summary>
        /// Log a warning that occurred in the software that isn't an error but that needs
        /// attention. For example the lack of memory to create something but that the software
        /// continues operation. 
        /// The FILE and LINE are from the macros of the same name.
        /// </summary>
        /// <param name="FILE">the filename of the source file that reported the error.</param>
        /// <param name="LINE">the line number in the source of the error that occurred.</param>
        /// <param name="msg">the error message describing the warning that occurred.</param>
        public virtual void LogWarning(string FILE, int LINE, string msg)
        {
            // Do Nothing
        }

        /// <summary>
        /// Log a message that occurred in the software. This is typically only logged during 
        /// debugging as a method of simple tracing of software flow. 
        /// The FILE and LINE are from the macros of the same name.
        /// </summary>
        /// <param name="FILE">the filename of the source file that reported the error.</param>
        /// <param name="LINE">the line number in the source of the error that occurred.</param>
        /// <param name="msg">the error message describing the warning that occurred.</param>
        public virtual void LogMessage(string FILE, int LINE, string msg)
        {
            // Do Nothing
        }

        #endregion // Logging Services

        
        #region Display Services

        /// <summary>
        /// Set the backlight intensity, to the percentage specified, when the unit is active.
        /// </summary>
        /// <param name="percentage">the percentage of the backlight</param>
        public virtual void BacklightSetActiveIntensity(int percentage)
        {
            // Do Nothing
        }

        /// <summary>
        /// Get the current backlight intensity percentage when the unit is active.
        /// </summary>
        /// <returns>the percentage of the backlight</returns>
        public virtual int BacklightGetActiveIntensity()
        {
            // The 0 defaults mean that TelvarenDisplaySettings.LoadSettings on this platform would
            // set both intensities to 0.
            return 0;
        }

        /// <summary>
        /// Set the backlight intensity, to the percentage specified, when the unit has been 
        /// idle for the idle timeout amount of time.
        /// </summary>
        /// <param name="percentage">the percentage of the backlight</param>
        public virtual void BacklightSetIdleIntensity(int percentage)
        {
            // Do Nothing

        }

        /// <summary>
        /// Get the current backlight intensity percentage when the unit is dimming.
        /// </summary>
        /// <returns>the percentage of the backlight</returns>
        public virtual int BacklightGetIdleIntensity()
        {
            return 0;
        }

        #endregion // Display Services

        #region Backup Restore Services

        /// <summary>
        /// Perform a backup of the current settings of the platform to the folder provided. The folder 
        /// must exist before calling this method.
        /// </summary>
        /// <param name="folder">the target folder to backup to.</param>
        public virtual void BackupTo(string folder)
        {
            // Do Nothing
        }

        /// <summary>
        /// Perform a restore from the a source folder. This will restore all factory settings
        /// back to the state contained within the folder.
        /// </summary>
        /// <param name="folder">the source folder to restore from.</param>
        /// <param name="networkRestore">true if it is a network restore, otherwise false.</param>
        public virtual void RestoreFrom(string folder, bool networkRestore)
        {
            // Do Nothing
        }

        #endregion // Backup Restore Services

        #region Display Resolution services

        public virtual string[] GetDisplayResolutions()
        {
            // Returns an empty array rather than null, unlike the network getters.
            return new string[0];
        }

        public virtual void SetDisplayResolution(string displayResolution, int timeout)
        {
        }


        public virtual string GetCurrentDisplayResolution()
        {
            return String.Empty;
        }

        public virtual string GetFallbackDisplayResolution()
        {
            return String.Empty;
        }

        /// <summary>
        /// Ignored; with no resolution change, there is nothing to confirm.
        /// </summary>
        public virtual void UserAckDisplayResChange( DISPLAY_RESOLUTION_CONFIRMATION confirmType)
        {
        }

        #endregion

    #region Touch Screen services

        public virtual String[] GetTouchScreenProtocols()
        {
            return new string[0];
        }

        public virtual void SetTouchScreenProtocol(string touchScreenProtocol)
        {
        }

        public virtual String GetCurrentTouchScreenProtocol()
        {
            return String.Empty;
        }

        public virtual TOUCH_CALIBRATION_FLAGS GetTouchScreenCalFlags(string touchScreenProtocol)
        {
            // Reports that no calibration is needed for any protocol.
            return TOUCH_CALIBRATION_FLAGS.NONE;
        }

        public virtual bool GetTouchCalStatus()
        {            
            // Reports touch calibration as always done.
            return true;
        }

        #endregion
    }
}
