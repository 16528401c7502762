/*
 * Resolves the PC paths the platform uses: the executable and its folder, a Features folder beside
 * it, and VisionView, Platform and License folders under the common application data folder. The
 * constructor computes every path once and tries to create the four folders, so later getters just
 * return the stored strings.
 */
namespace Cognex.VisionView.Platform.PC.Internal
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using Cognex.Telvaren.Platform;
	using Cognex.Telvaren.Diagnostics;

	internal class EnvironmentServicePC : IEnvironmentService
	{
		private readonly string _binPath;
		private readonly string _featuresFolder;
		private readonly string _executingAssembly;
		private readonly string _platformSettingsPath;
		private readonly string _applicationSettingsPath;
		private readonly string _licenseStoragePath;

		internal EnvironmentServicePC()
		{
			_executingAssembly = Process.GetCurrentProcess().MainModule.FileName;
			// Trimming then appending the separator leaves exactly one at the end: a folder of
			// C:\App becomes C:\App\, and a root such as C:\ stays C:\.
			_binPath = Path.GetDirectoryName(_executingAssembly).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

			var path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

			_applicationSettingsPath = Path.Combine(path, @"Cognex\VisionView");
			_platformSettingsPath = Path.Combine(path, @"Cognex\Platform");
			_featuresFolder = Path.Combine(_binPath, @"Features");
			_licenseStoragePath = Path.Combine(path, @"Cognex\License");

			// A folder that cannot be created is only logged, so construction still succeeds and
			// the path may not exist later.
			CreateApplicationDirectory(_applicationSettingsPath);
			CreateApplicationDirectory(_platformSettingsPath);
			CreateApplicationDirectory(_featuresFolder);
			CreateApplicationDirectory(_licenseStoragePath);
		}

		public string GetCommandLine()
		{
			return Environment.CommandLine;
		}

		public string GetApplicationFileName()
		{
			return _executingAssembly;
		}
		public string GetApplicationPath()
		{
			return _binPath;
		}

		public string GetApplicationSettingsPath()
		{
			return _applicationSettingsPath;
		}

		public void SetApplicationSettingsPath(string path)
		{
			// The settings path is fixed at construction, so this always throws.
			throw new NotSupportedException();
		}

		public string GetSystemSettingsPath()
		{
			return _platformSettingsPath;
		}

		// For Desktop the setting can not be overridden externally
		public bool SetSystemSettings(string path)
		{
			return true;
		}

		public string GetUSBRootPath()
		{
			var drives = DriveInfo.GetDrives();
			foreach (var drive in drives)
			{
				// Returns the root of the first removable drive that is ready, in the order
				// DriveInfo.GetDrives lists them, or null when none is.
				if (drive.DriveType == DriveType.Removable && drive.IsReady)
				{
					return drive.RootDirectory.ToString();
				}
			}
			return null;
		}

		public string GetInternalRootPath()
		{
			// Same folder as GetApplicationSettingsPath.
			return _applicationSettingsPath;
		}

		public string GetLicenseStoragePath()
		{
			return _licenseStoragePath;
		}

		public string GetInstallAddOnRootPath()
		{
			return _featuresFolder;
		}

		private static void CreateApplicationDirectory(string path)
		{
			try
			{
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
			}
			catch (Exception e)
			{
				TelvarenTrace.LogCriticalException("Failed to create " + path, e);
			}
		}
	}
}
