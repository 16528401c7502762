namespace Cognex.Explorer
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using System.Drawing;

	/// <summary>Represents a Sensor or tool in a tree.</summary>
	public class DeviceNode : IFileNode
	{
		#region Constructors

		public DeviceNode (ISolmetorExplorer explorer, DeviceEnumeratorFileNode parent, ISolmetorDevice sensor)
		{
			mExplorer = explorer;
			mParent = parent;
			mSensor = sensor;

			if (mSensor != null)
			{
				mSensor.FileListChanged += new EventHandler (mSensor_FileListChanged);
			}
		}
		#endregion

		#region Properties

		public ISolmetorDevice Sensor
		{
			get
			{
				return mSensor;
			}
		}

		#endregion

		#region IFileNode Members

		/// <summary>
		/// Synchronized makes the add and remove accessors lock, so handlers may be attached from
		/// other threads.
		/// </summary>
		[method: MethodImpl (MethodImplOptions.Synchronized)]
		public event EventHandler FileListChanged;

		void FireFileListChanged ()
		{
			// Raising reads the field twice without a local copy, so a handler removed between the
			// check and the call can still race.
			if (FileListChanged != null)
			{
				FileListChanged (this, new EventArgs ());
			}
		}

		void mSensor_FileListChanged (object sender, EventArgs e)
		{
			FireFileListChanged ();
		}

		public bool ThreadSafe
		{
			get { return true; }
		}

		public string Text
		{
			get { return mSensor.Name; }
		}

		public IFileNode FileParent
		{
			get { return mParent; }
		}

		public string Path
		{
			get
			{
				Uri uri = mSensor.Path;
				if (uri != null)
				{
					// Yes the path has to be a string or it doesn't work with DataIObject.
					return mSensor.Path.GetLeftPart (UriPartial.Authority);
				}
				return string.Empty;
			}
		}

		public string TargetPath
		{
			get
			{
				return Path;
			}
		}

		public string GetClipboardPath ()
		{
			return null;
		}

		public object GetIcon (bool large)
		{
			return mSensor.GetImage (large, false);
		}

		public Image GetThumbnail ()
		{
			return null;
		}

		public IFileNode[] GetFileNodes (string filter)
		{
			IFileNode[] retVal = null;

			ISolmetorDeviceFileInfo[] fileInfo = mSensor.ListFiles (mExplorer, string.Empty, filter);
			retVal = new IFileNode[fileInfo.Length];
			for (int i = 0; i < fileInfo.Length; i++)
			{
				retVal[i] = new DeviceFileNode (this, mExplorer, mSensor, fileInfo[i]);
			}

			return retVal;
		}

		public bool IsDirectory
		{
			get
			{
				return true;
			}
		}

		public bool IsShortcut
		{
			get
			{
				return false;
			}
		}

		public bool IsFile
		{
			get
			{
				return false;
			}
		}

		public bool CanBeCut
		{
			get
			{
				return false;
			}
		}

		public bool CanBeCopied
		{
			get
			{
				return false;
			}
		}

		public bool CanBeDeleted
		{
			get
			{
				return false;
			}
		}

		public bool CanBeRenamed
		{
			get
			{
				return false;
			}
		}

		public bool CanCreateFolder
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// File drops are accepted unless they carry a source ID equal to this sensor's, which
		/// blocks copying a sensor's files back onto itself.
		/// </summary>
		public bool CanPaste (IDataObject data)
		{
			bool retVal = false;

			if (data != null && mSensor.IsAllowed (SolmetorDeviceExplorerAction.WriteFile))
			{
				// If we have a list of files, we are OK with it.
				if (data.GetDataPresent (DataFormats.FileDrop))
				{
					retVal = true;

					// If we have a format that describes the source sensor,
					// and it refers to our sensor, then we are not allowed to paste.
					if (data.GetDataPresent (SOURCE_DEVICE_ID))
					{
						object sensorIDObj = data.GetData (SOURCE_DEVICE_ID);
						string sensorID = sensorIDObj as string;
						if (sensorID != null)
						{
							// Check if sensor id is ours.
							if (sensorID.Equals (mSensor.SensorID))
							{
								// Can't paste because src and dst sensors are same.
								// File node will take care of destination validation.
								retVal = false;
							}
						}
					}
				}
			}
			return retVal;
		}

		public bool CanPasteFile (string fileName)
		{
			return mSensor.ValidateFilename (fileName);
		}

		public bool CanWrite
		{
			get
			{
				return mSensor.IsAllowed (SolmetorDeviceExplorerAction.WriteFile);
			}
		}

		public bool CanDelete
		{
			get
			{
				return true;
			}
		}

		public bool CanRename
		{
			get
			{
				return mSensor.IsAllowed (SolmetorDeviceExplorerAction.RenameFile);
			}
		}

		/// <summary>
		/// Writes the local file into the sensor's root by bare name, then searches the root
		/// listing for that name; returns null if the sensor stored it under a different name.
		/// </summary>
		public IFileNode Paste (string path)
		{
			IFileNode retVal = null;

			// Get filename from path
			string fileName = FileNode.GetSimpleName (path);

			// Write file
			using (System.IO.FileStream inStream = System.IO.File.OpenRead (path))
			{
				mSensor.WriteFile (mExplorer, fileName, inStream);
			}

			// Find DeviceFileNode corresponding to written file. 
			// Note that file name may have changed in as result of writing.
			ISolmetorDeviceFileInfo[] fileList = mSensor.ListFiles (mExplorer, string.Empty, string.Empty);
			for (int i = 0; i < fileList.Length; i++)
			{
				if (fileList[i].Path.Equals (fileName))
				{
					retVal = new DeviceFileNode (this, mExplorer, mSensor, fileList[i]);
					break;    // Only one match (if any)
				}
			}
			return retVal;
		}

		public void Delete (string path)
		{
			// Hmm, the IFileNode paradigm is a little screwy. In this case, the path argument
			// is actualy just the name. Let's just extract the file name from the path.
			string name = FileNode.GetSimpleName (path);
			if (name != null)
			{
				mSensor.DeleteFile (mExplorer, name);
			}
		}

		public bool Rename (string newName)
		{
			// You can't rename this node.
			return false;
		}

		public string Size
		{
			get
			{
				// Sensors don't have a size. Just return empty string.
				return "";
			}
		}

		public string DateModified
		{
			get
			{
				// Sensors don't have a Date Modified -could be tough to find and not sure what to do with it anyway.
				// Just return empty string.
				return "";
			}
		}

		public string Type
		{
			get
			{
				// Falls back to an empty string when the attribute is missing or is not a string.
				string retVal = mSensor.Attributes["Type"] as string;
				if (retVal != null)
				{
					return retVal;
				}
				else
				{
					return "";
				}
			}
		}
		#endregion

		#region Static Members

		/// <summary>
		/// Clipboard format names shared between copy source and paste target; CanPaste reads
		/// SOURCE_DEVICE_ID.
		/// </summary>
		public static string SOURCE_DEVICE_NAME = "SourceSensorName";
		public static string SOURCE_DEVICE_ID = "SourceSensorID";
		public static string SOURCE_PATHS = "SourcePaths";

		#endregion


		#region Private Members

		ISolmetorDevice mSensor;
		DeviceEnumeratorFileNode mParent;  // FileNode representing TELVAREN explorer
		ISolmetorExplorer mExplorer;

		#endregion

	}

	/// <summary>Represents a file or folder inside of a tool.</summary>
	public class DeviceFileNode : IFileNode
	{
		/// <summary>
		/// Walks up through DeviceFileNode parents joining display names with "/", e.g. folder
		/// "jobs" holding "a.job" gives "jobs/a.job". The DeviceNode at the top is not included.
		/// </summary>
		private string RelativePath
		{
			get
			{
				IFileNode node = this;
				string path = null;
				do
				{
					if (path == null)
					{
						path = node.Text;
					}
					else
					{
						path = node.Text + "/" + path;
					}
					node = node.FileParent;
				} while (node is DeviceFileNode);

				// node is now the parent SensorNode
				return path;
			}
		}

		public DeviceFileNode (IFileNode parent, ISolmetorExplorer explorer, ISolmetorDevice sensor, ISolmetorDeviceFileInfo file)
		{
			mParent = parent;
			mExplorer = explorer;
			mSensor = sensor;
			mFile = file;
			// The display name is cached so Rename can update it without re-listing the sensor.
			mText = file.DisplayName;
		}

		#region IFileNode Members

		[method: MethodImpl (MethodImplOptions.Synchronized)]
		public event EventHandler FileListChanged;

		void FireFileListChanged ()
		{
			if (FileListChanged != null)
			{
				FileListChanged (this, new EventArgs ());
			}
		}

		public bool ThreadSafe
		{
			get { return true; }
		}

		public string Text
		{
			get { return mText; }
		}

		public IFileNode FileParent
		{
			get { return mParent; }
		}

		public string Path
		{
			get
			{
				return mParent.Path + "/" + Text;
			}
		}

		public string TargetPath
		{
			get
			{
				return Path;
			}
		}

		public string GetClipboardPath ()
		{
			// Clipboard copies are placed directly in the TEMP directory
			string tempDir = Environment.ExpandEnvironmentVariables (Environment.GetEnvironmentVariable ("TEMP"));
			string path = FileNode.GetAbsoluteFileName (tempDir, Text);
			// The trailing separator stops a sibling such as "C:\TempX" from passing the prefix
			// test, and comparing full paths rejects names containing ".." that would escape TEMP.
			string fullTempDir = System.IO.Path.GetFullPath (tempDir).TrimEnd (System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
			string fullPath = System.IO.Path.GetFullPath (path);
			if (!fullPath.StartsWith (fullTempDir, StringComparison.OrdinalIgnoreCase))
			{
				throw new System.IO.IOException ("Invalid file name: " + Text);
			}
			path = fullPath;

			using (System.IO.Stream stream = mSensor.ReadFile (mExplorer, RelativePath))
			{
				// Rewound because the stream returned may already be positioned at its end.
				stream.Position = 0;

				// Write stream to clipboard directory
				using (System.IO.FileStream fileStream = System.IO.File.Create (path))
				{
					byte[] buffer = new byte[8192];
					int length = -1;
					while ((length = stream.Read (buffer, 0, buffer.Length)) > 0)
					{
						fileStream.Write (buffer, 0, length);
					}
					fileStream.Close ();
				}
				stream.Close ();
			}
			return path;
		}

		static System.Collections.Hashtable sSmallIconTable = new System.Collections.Hashtable ();
		static System.Collections.Hashtable sLargeIconTable = new System.Collections.Hashtable ();

		public object GetIcon (bool large)
		{
			object retVal = null;
			string fileExtension = null;

			bool isFile = IsFile;
			// Lowercased so cached icons are shared across extension case, e.g. ".JPG" and ".jpg".
			string fileName = Text.ToLower ();
			if (isFile)
			{
				// Only files with an extension use the cache; folders and extensionless files
				// fetch an icon every time.
				int lastIndex = fileName.LastIndexOf ('.');
				if (lastIndex != -1)
				{
					fileExtension = fileName.Substring (lastIndex);
					if (large)
					{
						retVal = sLargeIconTable[fileExtension];
					}
					else
					{
						retVal = sSmallIconTable[fileExtension];
					}
				}
			}

			if (retVal == null)
			{
				// Get icon for file, null means we need to create one
				retVal = mFile.GetIcon (large);
				if (retVal == null)
				{
					retVal = Win32.SafeNativeMethods.GetIcon (Text, large);
				}

				if (fileExtension != null && retVal != null)
				{
					if (large)
					{
						// Writes are locked and use the indexer, so two threads filling the same
						// extension concurrently do not collide.
						lock (sLargeIconTable)
						{
							sLargeIconTable[fileExtension] = retVal;
						}
					}
					else
					{
						lock (sSmallIconTable)
						{
							sSmallIconTable[fileExtension] = retVal;
						}
					}
				}
			}
			return retVal;
		}

		public IFileNode[] GetFileNodes (string filter)
		{
			IFileNode[] retVal = null;

			if (IsDirectory)
			{
				// Set relative directory
				string fullPath = RelativePath;

				ISolmetorDeviceFileInfo[] fileInfo = mSensor.ListFiles (mExplorer, fullPath, filter);
				retVal = new IFileNode[fileInfo.Length];
				for (int i = 0; i < fileInfo.Length; i++)
				{
					retVal[i] = new DeviceFileNode (this, mExplorer, mSensor, fileInfo[i]);
				}
				return retVal;
			}
			else
			{
				return null;
			}
		}

		public System.Drawing.Image GetThumbnail ()
		{
			System.Drawing.Image retVal = null;

			if (IsFile)
			{
				// We faked it here. We want to return something if the file is an image else return null.
				string fileName = Text.ToLower ();
				// Only .bmp and .jpg are read for thumbnails; any read or decode failure yields
				// null.
				if (fileName.EndsWith (".bmp") || fileName.EndsWith (".jpg"))
				{
					try
					{
						using (System.IO.Stream stream = mSensor.ReadFile (mExplorer, RelativePath))
						{
							// Image.FromStream needs its stream open for the image's lifetime, so
							// the image is copied before the stream is closed.
							System.Drawing.Image t = System.Drawing.Image.FromStream (stream);
							retVal = new System.Drawing.Bitmap (t);
							t.Dispose ();
							stream.Close ();
						}
					}
					catch (Exception)
					{
					}
				}
			}
			return retVal;
		}

		public bool IsFile
		{
			get
			{
				return (mFile.Attributes & SolmetorDeviceFileAttributes.Directory) == 0;
			}
		}

		public bool IsDirectory
		{
			get
			{
				return (mFile.Attributes & SolmetorDeviceFileAttributes.Directory) == SolmetorDeviceFileAttributes.Directory;
			}
		}

		public bool IsShortcut
		{
			get
			{
				// Sensor are not shortcuts
				return false;
			}
		}

		public bool CanCreateFolder
		{
			get
			{
				// Not a good idea at this time. Could be fixed with some work.
				// mSensor.WriteFile( path, data ) and it will create the path if
				// it doesn't exist.
				return false;
			}
		}

		public bool CanBeCut
		{
			get
			{
				return false;
			}
		}

		public bool CanBeCopied
		{
			get
			{
				return IsFile;
			}
		}

		public bool CanBeDeleted
		{
			get
			{
				// More information may be available in file attributes
				return (mFile.Attributes & SolmetorDeviceFileAttributes.CanDelete) != 0;
			}
		}

		public bool CanBeRenamed
		{
			get
			{
				return (mFile.Attributes & SolmetorDeviceFileAttributes.CanRename) != 0;
			}
		}

		public bool CanPaste (IDataObject data)
		{
			bool retVal = false;

			if (IsDirectory && data != null && mSensor.IsAllowed (SolmetorDeviceExplorerAction.WriteFile))
			{
				// If we have a list of files, we are OK with it.
				if (data.GetDataPresent (DataFormats.FileDrop))
				{
					retVal = true;
				}
			}
			return retVal;
		}

		public bool CanPasteFile (string fileName)
		{
			// If we are a directory, then see if the device likes this name.
			return (IsDirectory && mSensor.ValidateFilename (fileName));
		}

		public bool CanWrite
		{
			get
			{
				return IsDirectory;
			}
		}

		public bool CanDelete
		{
			get
			{
				return IsDirectory;
			}
		}

		public bool CanRename
		{
			get
			{
				return IsDirectory;
			}
		}

		public IFileNode Paste (string path)
		{
			IFileNode retVal = null;

			if (IsDirectory)
			{
				// Get filename from path
				string fileName = FileNode.GetSimpleName (path);

				// This path is relative to our parent sensor, so we must append our path
				string relPath = RelativePath + "/" + fileName;

				// Write file
				using (System.IO.FileStream inStream = System.IO.File.OpenRead (path))
				{
					mSensor.WriteFile (mExplorer, relPath, inStream);
				}

				// Find DeviceFileNode corresponding to written file. 
				// Note that file name may have changed in as result of writing.
				ISolmetorDeviceFileInfo[] fileList = mSensor.ListFiles (mExplorer, RelativePath, string.Empty);
				for (int i = 0; i < fileList.Length; i++)
				{
					// Listing entries are compared by Path against the bare name; a renamed write
					// gives null.
					if (fileList[i].Path.Equals (fileName))
					{
						retVal = new DeviceFileNode (this, mExplorer, mSensor, fileList[i]);
						break;    // Only one match (if any)
					}
				}
			}
			return retVal;
		}

		public void Delete (string path)
		{
			// path contains our directory path. We need to extract our filename and delete it.
			string fileName = FileNode.GetSimpleName (path);
			if (fileName != null)
			{
				// This path is relative to the folder containing our sensor.
				string relPath = RelativePath + "/" + fileName;

				mSensor.DeleteFile (mExplorer, relPath);	// Delete file (or empty dir)
			}
		}

		public bool Rename (string newName)
		{
			bool retVal = false;
			try
			{
				// New name.
				// If our parent is a DeviceFileNode, we need to get it's path added to the begining
				// because Move lets us specify a file and a new **directory** path.
				string newPath = newName;
				// MoveFile takes a full destination path relative to the sensor, so the parent
				// folder's path is prepended; at the root the bare name is enough.
				if (FileParent is DeviceFileNode)
				{
					DeviceFileNode parent = FileParent as DeviceFileNode;
					newPath = parent.RelativePath + "/" + newName;
				}

				// This path is relative to our parent sensor, so we must append our path
				mSensor.MoveFile (mExplorer, RelativePath, newPath);

				// MoveFile will rename the file. Now rename our local copy.
				mText = newName;
				retVal = true;
			}
			catch
			{
			}
			return retVal;
		}

		public string Size
		{
			get
			{
				int size = mFile.Size;
				// A size of -1 marks an unknown size and is shown as empty.
				if (size == -1)
				{
					return String.Empty;
				}
				else
				{
					return size.ToString ();
				}
			}
		}

		public string Type
		{
			get
			{
				return mFile.TypeString;
			}
		}

		public string DateModified
		{
			get
			{
				return "";
			}
		}
		#endregion

		private IFileNode mParent;
		private ISolmetorDevice mSensor;
		private ISolmetorDeviceFileInfo mFile;
		private ISolmetorExplorer mExplorer;
		string mText;

	}
}
