/*
 * Declares the contract a platform implementation provides to the rest of the program: background
 * appearance, application and system settings paths, device identity and credentials, power and
 * idle control, network configuration and discovery, logging, backlight levels, backup and
 * restore, and display resolution and touch screen protocol selection. The flags enum is the
 * result type of the touch calibration query for a given protocol.
 */
using System;
using Cognex.Telvaren;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Platform;

namespace Cognex.Telvaren.Platform
{
	public interface ITelvarenPlatformService
	{
		int GetBackColor();
		string GetBackImageFileName();

		string GetApplicationFileName();
		string GetApplicationSettingsPath();
		void SetApplicationSettingsPath(string path);
		string GetSystemSettingsPath();
		bool SetSystemSettings(string path);

		Net.TelvarenCogNamerDeviceInfo GetDeviceInfo();

		void RestartPlatform();
		void ResetToFactoryDefaults();	// BIG RED OL' BUTTON.  BEWARE!!  
		void FlashDevice(int cycles, int cycleTime);
		void SetIdleTimeout(int seconds);
		int GetIdleTimeout();
		void ResetPowerState();

		// NOTE:  These should not be change unless necessary.
		string GetUSBRootPath();
		string GetInternalRootPath();

		string GetGroupName();
		void SetGroupName(string name);

		string GetComment();
		void SetComment(string comment);

		string GetUser();
		void SetUser(string name);

		bool VerifyPassword(string password);
		void SetPassword(string password);

		void SetHostName(string hostname);
		string GetHostName();

		TelvarenNetworkInterface CreatePrimaryNetworkInterface();
		TelvarenNetworkInterface[] CreateAllNetworkInterfaces();
		void SetPrimaryNetworkInterface(TelvarenNetworkInterface net);
		void SetNetworkInterface(TelvarenNetworkInterface net);
		string GetCurrentIP();

		int GetDHCPTimeout();
		void SetDHCPTimeout(int timeout);

		// Returns a list of the discovered devices.  Due to network issues, it may be
		// neccesary to call this twice to find all the devices.
		string[] GetLocalDevices();
		
		void ResetNetworkDriver();
		bool WaitForValidIPAddress(int timeout);

		/// <summary>
		/// Each logging method takes the caller's source file name and line number as separate
		/// arguments ahead of the message or error code, so callers pass their own location
		/// explicitly.
		/// </summary>
		void LogError(string FILE, int LINE, string msg);
		void LogSystemError(string FILE, int LINE, long systemErr);
		void LogHRESULTError(string FILE, int LINE, long COMResult);
		void LogWarning(string FILE, int LINE, string msg);
		void LogMessage(string FILE, int LINE, string msg);

		void BacklightSetActiveIntensity(int percentage);
		int BacklightGetActiveIntensity();
		void BacklightSetIdleIntensity(int percentage);
		int BacklightGetIdleIntensity();

		void BackupTo(string folder);
		void RestoreFrom(string folder, bool networkRestore);

// Display Resolution
		string[] GetDisplayResolutions();
		void SetDisplayResolution(string displayResolution, int timeout);
		string GetCurrentDisplayResolution();
		string GetFallbackDisplayResolution();
		void UserAckDisplayResChange(DISPLAY_RESOLUTION_CONFIRMATION confirmType);
		string[] GetTouchScreenProtocols();
		void SetTouchScreenProtocol(string touchScreenProtocol);
		string GetCurrentTouchScreenProtocol();
		/// <summary>
		/// The protocol is passed in, so the flags can be queried for a protocol other than the
		/// current one.
		/// </summary>
		TOUCH_CALIBRATION_FLAGS GetTouchScreenCalFlags(string touchScreenProtocol);
		bool GetTouchCalStatus();
	}

	/// <summary>
	/// Each member is a distinct bit so values combine; for example 0x3 means calibration is
	/// supported and a resolution change also requires recalibration, while NONE (0) means neither.
	/// </summary>
	[Flags]
	public enum TOUCH_CALIBRATION_FLAGS {
		NONE = 0x0,
		CALIBRATION_SUPPORTED = 0x1,
		RESOLUTION_CHANGE_REQUIRES_RECALIBRATION = 0x2
	}
}
