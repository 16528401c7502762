using System;
using System.IO;
using System.Windows.Forms;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using NLog;

namespace Cognex.Designer.Windows
{
	/// <summary>
	/// <para>This class implements functions that work with the file system.</para>
	/// </summary>
	internal sealed class FileSystemFunctions
	{
		/// <summary>
		/// <para>The logger for the FileSystemFunctions class.</para>
		/// </summary>
		private static readonly Logger Logger = SystemLog.GetLogger("Cognex.Designer.Windows.FileSystemFunctions");

		/// <summary>
		/// <para>Displays a dialog box from which the user can select a file for opening.</para>
		/// </summary>
		/// <param name="title">The dialog box title.</param>
		/// <param name="initialDirectory">The initial directory to display in the dialog box.</param>
		/// <param name="filter">The file type filters to display in the dialog box.</param>
		/// <returns>Returns the full path of the selected file if successful or an empty string on failure.</returns>
		/// <since>8.0.0</since>
		[PublishedAttribute]
		[CategoryAttribute("FileSystem")]
		public static string ShowOpenFileDialog(string title, string initialDirectory, string filter)
		{
			Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();

			openFileDialog.Title = title;
			openFileDialog.InitialDirectory = HostEnvironment.ConvertToAbsoluteFilePath(initialDirectory);
			openFileDialog.Filter = filter;
			openFileDialog.CheckFileExists = true;
			openFileDialog.Multiselect = false;
			openFileDialog.RestoreDirectory = true;

			// ShowDialog returns a nullable bool. Only an explicit true counts as a selection;
			// false and null both yield an empty string.
			bool? showDialog = openFileDialog.ShowDialog();
			if (showDialog == true)
			{
				return openFileDialog.FileName;
			}

			return string.Empty;
		}

		/// <summary>
		/// <para>Displays a dialog box from which the user can save a file.</para>
		/// </summary>
		/// <param name="title">The dialog box title.</param>
		/// <param name="initialDirectory">The initial directory to display in the dialog box.</param>
		/// <param name="initialFilename">The initial filename to display in the dialog box.</param>
		/// <param name="filter">The file type filters to display in the dialog box.</param>
		/// <returns>Returns the full path of the selected file if successful or an empty string on failure.</returns>
		/// <since>8.0.0</since>
		[PublishedAttribute]
		[CategoryAttribute("FileSystem")]
		public static string ShowSaveFileDialog(string title, string initialDirectory, string initialFilename, string filter)
		{
			Microsoft.Win32.SaveFileDialog openFileDialog = new Microsoft.Win32.SaveFileDialog();

			openFileDialog.Title = title;
			openFileDialog.InitialDirectory = HostEnvironment.ConvertToAbsoluteFilePath(initialDirectory);
			openFileDialog.FileName = initialFilename;
			openFileDialog.Filter = filter;
			openFileDialog.RestoreDirectory = true;

			bool? showDialog = openFileDialog.ShowDialog();
			if (showDialog == true)
			{
				return openFileDialog.FileName;
			}

			return string.Empty;
		}

		/// <summary>
		/// <para>Displays a dialog box with a message a folder selection tree, enabling the user to select a folder.</para>
		/// </summary>
		/// <param name="description">A string describing the purpose of the folder selection.</param>
		/// <param name="initialDirectory">The initial directory, which is the directory to be selected when the dialog is first opened.</param>
		/// <returns>Returns the full path of the selected folder if successful or an empty string on failure.</returns>
		/// <since>8.0.0</since>
		[PublishedAttribute]
		[CategoryAttribute("FileSystem")]
		public static string ShowFolderDialog(string description, string initialDirectory)
		{
			using (var dialog = new FolderBrowserDialog())
			{
				dialog.Description = description;
				dialog.SelectedPath = HostEnvironment.ConvertToAbsoluteFilePath(initialDirectory);
				dialog.ShowNewFolderButton = true;

				// Any result other than OK, such as Cancel, returns an empty string rather than the
				// preset path.
				if(dialog.ShowDialog() == DialogResult.OK)
				{
					return dialog.SelectedPath;
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// <para>This function deletes all files in a folder which are older than the provided time.</para>
		/// </summary>
		/// <param name="folder">The folder.</param>
		/// <param name="time">The time.</param>
		/// <param name="checkRootOnly">If true only the files in the provided folder will be checked, the subfolders will be ignored.</param>
		/// <since>8.0.0</since>
		[PublishedAttribute]
		[CategoryAttribute("FileSystem")]
		public static void DeleteFilesOlderThan(string folder, DateTime time, bool checkRootOnly = false)
		{
			if (checkRootOnly)
			{
				CleanUpFolders2(folder, time);
			}
			else
			{
				CleanUpFolders(folder, time);
			}
		}

		/// <summary>
		/// Handles the root-only case. Files and subfolders directly in the base folder are
		/// compared by creation time. An old subfolder is deleted together with everything in it,
		/// whatever the age of its contents. A missing folder is a no-op.
		/// </summary>
		private static void CleanUpFolders2(string baseFolder, DateTime time)
		{
			if (Directory.Exists(baseFolder))
			{
				DirectoryInfo info = new DirectoryInfo(baseFolder);
				foreach (FileInfo info2 in info.GetFiles())
				{
					try
					{
						// Uses creation time, not last write time. A file copied into the folder
						// after the cutoff gets a new creation time and is kept.
						if (info2.CreationTime < time)
						{
							info2.Delete();
						}
					}
					catch (Exception exception)
					{
						// A failure on one file is logged and skipped, so the remaining files are
						// still processed.
						Logger.WarnException("Current file '" + info2.FullName + "' is silenced.", exception);
					}
				}

				// The directories are listed after the file pass. Deleting files first does not
				// change which subfolders are found.
				DirectoryInfo[] infoArray = info.GetDirectories();
				foreach (var directoryInfo in infoArray)
				{
					try
					{
						if (directoryInfo.CreationTime < time)
						{
							// A recursive delete removes the whole subtree. Contents newer than
							// the cutoff are lost if the folder itself is older.
							directoryInfo.Delete(true);
						}
					}
					catch (Exception exception)
					{
						Logger.WarnException("Current directory '" + directoryInfo.FullName + "' is silenced.", exception);
					}
				}
			}
		}

		/// <summary>
		/// Handles the recursive case. Subfolders are cleaned depth-first, and each subfolder left
		/// with no files and no directories is removed. The base folder itself is never deleted. A
		/// missing folder is a no-op.
		/// </summary>
		private static void CleanUpFolders(string baseFolder, DateTime time)
		{
			if (Directory.Exists(baseFolder))
			{
				string[] directories = Directory.GetDirectories(baseFolder);
				foreach (string str in directories)
				{
					// Recursion must run before the emptiness check. Otherwise a folder whose only
					// content was an old nested folder would not be counted as empty in the same
					// pass.
					CleanUpFolders(str, time);
					int fileCount = Directory.GetFiles(str).Length;
					int directoryCount = Directory.GetDirectories(str).Length;
					// An empty subfolder is removed regardless of its own age, including one that
					// was already empty before the call.
					if ((fileCount == 0) && (directoryCount == 0))
					{
						try
						{
							// The non-recursive delete throws IOException if something appeared in
							// the folder since the count. That case is ignored and the folder is
							// kept.
							Directory.Delete(str);
						}
						catch (IOException)
						{
						}
					}
				}
				string[] files = Directory.GetFiles(baseFolder);
				for (int num2 = 0; num2 < files.Length; num2++)
				{
					string path = files[num2];
					DateTime creationTime = File.GetCreationTime(path);
					if (creationTime < time)
					{
						try
						{
							File.Delete(path);
						}
						catch (IOException)
						{
						}
					}
				}
			}
		}
	}
}
