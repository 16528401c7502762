/*
 * Serves firmware from a local emulator folder, the Emulator\firmware subfolder of
 * Options.ISEWriteDirectory. Construction runs the base start-up, so it can throw if the firmware
 * server cannot be reached. ContainsFirmwareFile checks for a named file there.
 * ReadFirmwareVersion reads the version from a .upd file through GetFirmwareFileVersion and turns
 * I/O and Solmetor errors into SolmetorSensorUpdateException.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using Cognex.InSight;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.Explorer.InSight
{
	internal class LocalFirmwareServer : EmulatorFirmwareServer
	{
		public LocalFirmwareServer(ISolmetorExplorer explorer) : base(explorer)
		{
		}

		/// <summary>
		/// Returns false rather than throwing when the folder is missing.
		/// </summary>
		public override bool ContainsFirmwareFile(string filename)
		{
			string dir = this.FirmwareFolder;

			if (!Directory.Exists(dir))
			{
				return false;
			}

			string path = Path.Combine(dir, filename);

			return File.Exists(path);
		}

		protected override string ReadFirmwareVersion()
		{
			string dir = this.FirmwareFolder;

			try
			{
				if (!Directory.Exists(dir))
				{
					GlobalResources.GetString("err.7009");
					throw new DirectoryNotFoundException(dir);
				}

				string[] allFiles = Directory.GetFiles(dir);

				string[] firmwareFiles =
					(from file in allFiles
					 where IsUpdateFile(file)
					 select file).ToArray();

				// Both a missing folder and an empty folder end as SolmetorSensorUpdateException
				// through the IOException handler.
				if (firmwareFiles.Length == 0)
				{
					string err = GlobalResources.GetString("err.7009");
					throw new FileNotFoundException(err);
				}

				SolmetorHostVersion version = null;

				// The break ends the loop after the first .upd file, so only that file's version
				// is read, in the order Directory.GetFiles returns.
				foreach (string firmwareFile in firmwareFiles)
				{
					byte[] bytes = File.ReadAllBytes(firmwareFile);

					using (MemoryStream fileStream = new MemoryStream(bytes))
					{
						SolmetorHostVersion temp = GetFirmwareFileVersion(fileStream);

						if (version == null)
						{
							version = temp;
						}
						break;
					}
				}

				// A file whose version cannot be read gives an empty string, not an error.
				string retval = version != null ? version.ToString() : string.Empty;

				return retval;
			}
			catch (SolmetorException ex)
			{
				throw new SolmetorSensorUpdateException(ex.Message, ex);
			}
			catch (IOException ex)
			{
				throw new SolmetorSensorUpdateException(ex.Message, ex);
			}
		}

		private static bool IsUpdateFile(string filename)
		{
			var extension = Path.GetExtension(filename);
			string updateFileExtension = Strings.NL(".upd");
			// The extension match ignores case, so ".UPD" also counts.
			return 0 == String.Compare(
				extension, 
				updateFileExtension,
				StringComparison.InvariantCultureIgnoreCase);
		}

		private string FirmwareFolder
		{
			get
			{
				string dir = string.Empty;
				dir = 
					Path.Combine(Options.ISEWriteDirectory, Strings.NL("Emulator"));
				dir = 
					Path.Combine(dir, Strings.NL("firmware"));
				return dir;
			}
		}
	}
}
