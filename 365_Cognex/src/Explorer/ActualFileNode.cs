/*
 * Represents a real file-system item in the explorer tree, backed by a path, a shell item ID list
 * (PIDL), or both, and derives whichever one is missing on first use. GetFileInfo reads the
 * display name, type name and shortcut flag in a single SHGetFileInfo call and caches them behind
 * m_Initialized. Path comes from the PIDL through SHGetPathFromIDList, and the PIDL comes from the
 * path through the desktop folder's ParseDisplayName. FileParent builds the parent on demand and
 * reuses the shared Personal, My Computer or My Network node when one matches. Icons are cached by
 * extension in static tables shared by every instance, and child listing, paste, delete and rename
 * go through System.IO on the target path.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Cognex.Explorer.Framework;
using Cognex.Explorer.Win32;

namespace Cognex.Explorer
{
	public class ActualFileNode : IFileNode
	{
        /// <summary>
        /// Icon caches keyed by the lowercased extension, such as ".txt"; one table holds small
        /// icons and the other large ones, and writes lock the table they change.
        /// </summary>
        private static readonly Hashtable sSmallIconTable = new Hashtable();
        private static readonly Hashtable sLargeIconTable = new Hashtable();

		// Special folders

		private static ActualFileNode s_Personal;

		// Fields

		private IFileNode m_Parent;
		/// <summary>
		/// Display name and shell type name, both filled by GetFileInfo; Rename clears them so they
		/// are read again for the new path.
		/// </summary>
		private string m_Text;
		private string m_Path;
		/// <summary>
		/// Resolved once by TargetPath: the shortcut target for shortcuts, otherwise the same as
		/// Path.
		/// </summary>
		private string m_TargetPath;
		private string m_Type;
		private bool m_Shortcut;
		/// <summary>
		/// Only a successful write test sets the determined flag, so a failed test runs again on
		/// the next CanWrite call.
		/// </summary>
		private bool mCanWriteDetermined = false;
		private bool mCanWrite = false;
		/// <summary>
		/// Absolute PIDL owned by this node; it is either parsed lazily from Path or passed in, and
		/// it is freed in the finalizer.
		/// </summary>
		private IntPtr m_AbsolutePIDL;
		/// <summary>
		/// Child PIDL relative to the parent shell folder; GetIcon uses it with a virtual parent's
		/// IShellFolder, and the finalizer frees it.
		/// </summary>
		private readonly IntPtr m_RelativePIDL;
		/// <summary>
		/// Set at the start of GetFileInfo so the shell lookup runs at most once, until Rename
		/// clears it.
		/// </summary>
		private bool m_Initialized;
		public event EventHandler FileListChanged;

		private void FireFileListChanged()
		{
			if (FileListChanged != null)
				FileListChanged(this, EventArgs.Empty);
		}

		// Construction

		public static ActualFileNode CreateNode(string path)
		{
			ActualFileNode node = null;

			try
			{
				uint chEaten;
				uint dwAttributes = 0;
				IntPtr aPidl;
				// Parses the path against the desktop shell folder to get an absolute PIDL; a
				// parse that throws or yields no PIDL makes CreateNode return null, and the new
				// node later derives its path and parent from that PIDL.
				VirtualFileNode.Desktop.ShellFolder.ParseDisplayName(System.IntPtr.Zero, 0, path, out chEaten, out aPidl, ref dwAttributes);

				if (aPidl != System.IntPtr.Zero)
					node = new ActualFileNode(aPidl);
			}
			catch (Exception)
			{}

			return node;
		}

		/// <summary>
		/// Used when the caller already holds a PIDL relative to the parent folder; this node then
		/// frees that PIDL in its finalizer.
		/// </summary>
		public ActualFileNode(IFileNode parent, string path, IntPtr relativePIDL)
		{
			this.m_Parent = parent;
			this.m_Path = path;
			this.m_RelativePIDL = relativePIDL;
		}

		public ActualFileNode(IFileNode parent, string path)
		{
			m_Parent = parent;
			// A bare drive spec such as "C:" becomes "C:\", the drive root; on Windows "C:" alone
			// means the current directory of that drive.
			if ((path.Length == 2) && char.IsLetter(path[0]))
			{
				if( path[1].Equals(':') )
				{
					path = path + "\\";
				}
			}
			m_Path = path;
			// PIDL will be created when the AbsolutePIDL property is accessed.
		}

		/// <summary>
		/// Node known only by its absolute PIDL; Path and FileParent are worked out from it when
		/// first needed.
		/// </summary>
		public ActualFileNode(IntPtr pidl)
		{
			m_AbsolutePIDL = pidl;
		}

		// Utility

		private void GetFileInfo()
		{
			if (!m_Initialized)
			{
				// The flag is set before the shell call, so the lookup is not repeated even if it
				// returns empty info; reading AbsolutePIDL here parses Path if no PIDL exists yet.
				m_Initialized = true;

				SHFILEINFO fileInfo = new SHFILEINFO();
				int retVal = SafeNativeMethods.SHGetFileInfo(this.AbsolutePIDL, FILE_ATTR.None, ref fileInfo, (uint)Marshal.SizeOf(fileInfo), SHGFI.SHGFI_DISPLAYNAME | SHGFI.SHGFI_TYPENAME | SHGFI.SHGFI_ATTRIBUTES | SHGFI.SHGFI_PIDL);

				m_Text = fileInfo.szDisplayName;
				m_Type = fileInfo.szTypeName;

				// SFGAO_LINK marks a shortcut, but the flag is cleared when the path itself is a
				// directory; if reading the attributes throws, the item stays marked as a
				// shortcut.
				if ((fileInfo.dwAttributes & (uint)SFGAO.SFGAO_LINK) == (uint)SFGAO.SFGAO_LINK)
				{
					// Shortcut, determine if it is a folder
					m_Shortcut = true;

					try
					{
						string aPath = this.Path;
						FileAttributes pathAttributes = System.IO.File.GetAttributes(aPath);
						if ((((int)pathAttributes)&((int)FileAttributes.Directory)) == (int)FileAttributes.Directory)
						{
							// This seems to be a folder, shortcut bit was probably erroneous, so ignore it
							m_Shortcut = false;
						}
					}
					catch (Exception)
					{}
				}
			}
		}

		~ActualFileNode()
		{
			if (m_AbsolutePIDL != IntPtr.Zero)
				Marshal.FreeCoTaskMem(m_AbsolutePIDL);
			if (m_RelativePIDL != IntPtr.Zero)
				Marshal.FreeCoTaskMem(m_RelativePIDL);
		}

		private unsafe IntPtr AbsolutePIDL
		{
			get
			{
				// Parsed from Path on first use; if parsing throws, the field stays zero and the
				// next access tries again, and HasAttribute rejects a zero PIDL with
				// ArgumentNullException.
				if (m_AbsolutePIDL == IntPtr.Zero)
				{
					IntPtr pidl = new IntPtr(null);
					uint chEaten;
					uint dwAttributes = 0;
					try
					{
						VirtualFileNode.Desktop.ShellFolder.ParseDisplayName(pidl, 0, this.Path, out chEaten, out m_AbsolutePIDL, ref dwAttributes);
					}
					catch (Exception)
					{}
				}
				return m_AbsolutePIDL;
			}
		}

		// IFileNode

		public bool ThreadSafe
		{
			get {return true;}
		}

		public string Text
		{
			get
			{
				if (!m_Initialized)
					this.GetFileInfo();
				return m_Text;
			}
		}

		public IFileNode FileParent
		{
			get
			{
				// Built only when no parent was given: the parent PIDL is looked up with
				// SHGetFileInfo, and the result is cached in m_Parent.
				if (m_Parent == null)
				{
					IntPtr parentPIDL = PIDL.GetParent(this.AbsolutePIDL);
					SHFILEINFO fileInfo = new SHFILEINFO();
					int retVal = SafeNativeMethods.SHGetFileInfo(parentPIDL, FILE_ATTR.None, ref fileInfo, (uint)Marshal.SizeOf(fileInfo), SHGFI.SHGFI_DISPLAYNAME | SHGFI.SHGFI_TYPENAME | SHGFI.SHGFI_ATTRIBUTES | SHGFI.SHGFI_PIDL);

					bool isFolder = ((fileInfo.dwAttributes & (uint)SFGAO.SFGAO_FOLDER) == (uint)SFGAO.SFGAO_FOLDER);
					string parentName = fileInfo.szDisplayName;

					// A folder parent becomes a new node that owns the parent PIDL, unless its
					// path matches Personal; in that case the shared node is used and the new
					// node's finalizer frees the PIDL.
					if (isFolder)
					{
						ActualFileNode parent = new ActualFileNode(parentPIDL);
						// Substituting the shared Personal instance lets CanBeDeleted and
						// CanBeRenamed recognise it, because those checks compare by reference.
						if (ActualFileNode.Personal != null && ActualFileNode.Personal.Path.Equals(parent.Path))
							m_Parent = ActualFileNode.Personal;
						else
							m_Parent = parent;
					}
					else if (VirtualFileNode.MyComputer.Text.Equals(parentName))
					{
						// The shared virtual node is reused, so the parent PIDL has no owner and
						// is freed here; any other non-folder parent becomes a VirtualFileNode
						// that keeps the PIDL.
						m_Parent = VirtualFileNode.MyComputer;
						Marshal.FreeCoTaskMem(parentPIDL);
					}
					else if (VirtualFileNode.MyNetwork.Text.Equals(parentName))
					{
						m_Parent = VirtualFileNode.MyNetwork;
						Marshal.FreeCoTaskMem(parentPIDL);
					}
					else
						m_Parent = new VirtualFileNode(parentPIDL);
				}
				return m_Parent;
			}
		}

		public string Path
		{
			get
			{
				// Derived from the absolute PIDL on first use and cached; Rename replaces it
				// directly.
				if (m_Path == null)
				{
					StringBuilder builder = new StringBuilder(260);
					SafeNativeMethods.SHGetPathFromIDList(this.AbsolutePIDL, builder);
					m_Path = builder.ToString();
				}
				return m_Path;
			}
		}

		public string TargetPath
		{
			get
			{
				if (!m_Initialized)
					this.GetFileInfo();

				// GetFileInfo must run first so that m_Shortcut is known; only shortcuts are
				// resolved through FileNode.GetTargetPath.
				if (m_TargetPath == null)
				{
					if (m_Shortcut)
						m_TargetPath = FileNode.GetTargetPath(this.Path);
                    else
                        m_TargetPath = this.Path;
                }
                return m_TargetPath;
			}
		}

        public string TargetPathForDisplay
        {
            get
            {
                return TargetPath;
            }
        }

        public string GetClipboardPath()
        {
            return this.Path;
        }

		/// <summary>
		/// Tries the extension cache first, then the built-in icons for .job, hosts.net and
		/// proc.set files, then the shell. The shell lookup goes through the parent's folder with
		/// the relative PIDL when the parent is virtual, and through the absolute PIDL otherwise.
		/// </summary>
		public object GetIcon(bool large)
		{
			object icon = null;
			string ext = null;
			bool isFile = this.IsFile;
			string path = this.Path.ToLower(); // because this.Path is case sensitive for FENVAVEL files, and extension comparisons are not.

			if (isFile)
			{
				// The extension starts at the last dot, e.g. "b.tar.gz" gives ".gz". Files with no
				// dot bypass the cache, as do hosts.net and proc.set files.
				int extStart = path.LastIndexOf('.');
				if (extStart != -1 && !path.EndsWith("\\hosts.net") && !path.EndsWith("\\proc.set"))
				{
					ext = path.Substring(extStart);
					if (large)
						icon = sLargeIconTable[ext];
					else
						icon = sSmallIconTable[ext];
				}
			}

            if (icon == null)
            {
                if (isFile && path.EndsWith(".job"))
                {
                    icon = ExplorerImageList.GetIcon(ExplorerIcons.JobFile, large, true);
                }
                else if (isFile && path.EndsWith("\\hosts.net"))
                {
                    icon = ExplorerImageList.GetIcon(ExplorerIcons.HostsNetFile, large, true);
                }
                else if (isFile && path.EndsWith("\\proc.set"))
                {
                    icon = ExplorerImageList.GetIcon(ExplorerIcons.ProcSetFile, large, true);
                }
                else if (m_RelativePIDL != IntPtr.Zero && this.FileParent is VirtualFileNode)
                {
                    Icon icn;
                    // When this branch is taken and the lookup fails, the icon stays null; the
                    // absolute-PIDL lookup below is not tried.
                    if (SafeNativeMethods.TryGetIcon(((VirtualFileNode)this.FileParent).ShellFolder, m_RelativePIDL, large, out icn))
                    {
                        icon = icn;
                    }
                }
                else
                {
                    Icon icn;
                    if (SafeNativeMethods.TryGetIcon(this.AbsolutePIDL, large, out icn))
                    {
                        icon = icn;
                    }
                }

                // Only files whose name has a dot are cached, so folders, hosts.net and proc.set
                // are looked up every time; for example, the first "a.job" stores the job icon
                // under ".job".
                if (ext != null && icon != null)
                {
                    if (large)
                        lock (sLargeIconTable) sLargeIconTable[ext] = icon;
                    else
                        lock (sSmallIconTable) sSmallIconTable[ext] = icon;
                }
            }

			return icon;
		}

        /// <summary>
        /// Only .bmp and .jpg files, judged by display name, get a thumbnail, which is the full
        /// image loaded from disk; a load error gives null. An image from Image.FromFile keeps its
        /// file locked until it is disposed.
        /// </summary>
        public Image GetThumbnail()
        {
            Image thumbnail = null;

            // Thumbnail
            if (this.IsFile)
            {
                string name = this.Text.ToLower();
                if( name.EndsWith(".bmp") || name.EndsWith(".jpg") )
                {
                    try
                    {
                        Image img = Image.FromFile(this.Path);
                        thumbnail = img;
                    }
                    catch (Exception)
                    {}
                }
            }
            return thumbnail;
        }

		/// <summary>
		/// Returns null rather than an empty array when the target path is not an existing
		/// directory. Children are read from TargetPath, so a folder shortcut lists the contents of
		/// its target, and each child gets this node as its parent.
		/// </summary>
		public IFileNode[] GetFileNodes(string filter)
		{
			IFileNode[] fileNodes = null;

			if (Directory.Exists(this.TargetPath))
			{
				DirectoryInfo directory = new DirectoryInfo(this.TargetPath);
				FileSystemInfo[] infos = directory.GetFileSystemInfos();
				List<IFileNode> nodeList = new List<IFileNode>(infos.Length + 1);
				for (int i = 0; i < infos.Length; ++i)
				{
					FileSystemInfo fileSystemInfo = infos[i];
					if (fileSystemInfo is DirectoryInfo)
					{
						// Don't display any folders marked as hidden system folders.
						// There doesn't seem to be a better way to detect this

						bool hidden = (fileSystemInfo.Attributes & FileAttributes.System) == FileAttributes.System &&
							(fileSystemInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden;
						// Directories are skipped only when both System and Hidden are set; files
						// with those attributes are still listed.
						if (hidden)
							continue;
					}
					
					nodeList.Add(new ActualFileNode(this, fileSystemInfo.FullName));
				}
				fileNodes = nodeList.ToArray();
			}

			return fileNodes;
		}


		public bool IsFile
		{
			get	{ return !this.IsDirectory; }
		}

		/// <summary>
		/// A shortcut counts as a directory if the shell flags it as a folder or its target is an
		/// existing directory. Any other item counts as one if it sits directly under My Computer
		/// or its target is an existing directory, and everything else, including missing paths, is
		/// a file.
		/// </summary>
		public bool IsDirectory
		{
			get
			{
				if (this.IsShortcut)
					return this.HasAttribute(SFGAO.SFGAO_FOLDER) || Directory.Exists(this.TargetPath);
				else
					return this.FileParent == VirtualFileNode.MyComputer || Directory.Exists(this.TargetPath);
			}
		}

		public bool IsShortcut
		{
			get
			{
				if (!m_Initialized)
					this.GetFileInfo();
				return m_Shortcut;
			}
		}

		public bool CanCreateFolder
		{
			// Don't check this.IsDirectory here since that would decend into doing a full target path resolution, which is
			// pointless if we are just building our file creation menu
			get { return this.CanDelete; }
		}

		public bool CanBeCut
		{
			get { return false; }
		}

		public bool CanBeCopied
		{
			// Items directly under My Computer cannot be copied; evaluating this resolves
			// FileParent.
			get { return (this.FileParent != VirtualFileNode.MyComputer); }
		}

		public bool CanBeDeleted
		{
			// Reference comparison with the shared Personal node, which FileParent hands out for
			// the Personal folder.
			get { return (this != ActualFileNode.Personal); }
		}

		public bool CanBeRenamed
		{
			get { return (this != ActualFileNode.Personal); }
		}

		public bool CanPaste(IDataObject data)
		{
			return this.IsDirectory && data.HasFiles();
		}

        public bool CanPasteFile(string fileName)
        {
            return true;
        }

		/// <summary>
		/// Tests write access by demanding a FileIOPermission and then creating and deleting a
		/// temporary file in Path. Any exception returns false without caching, so the test runs
		/// again on the next call. For a file node, Path is not a directory, so the create fails
		/// and the result is false.
		/// </summary>
		public bool CanWrite
		{
			get
			{
				bool canWrite = false;

				// if we've already determined if we can write, then use existing value
				if( mCanWriteDetermined )
				{
					canWrite = mCanWrite;
				}
				else
				{
					FileIOPermission writePermission = new FileIOPermission(FileIOPermissionAccess.Write, Path);

					try
					{
						writePermission.Demand();

						Random random = new Random(DateTime.Now.Millisecond);
						// NextDouble lies in [0,1), so the number ranges from 0 to 9998; for
						// example, 0.5 gives 4999 and the name ~isetmp4999.tmp.
						int randomNumber = (int)((random.NextDouble() * 9999));
						string targetFileName = "~isetmp" + randomNumber + ".tmp";
						// create and delete a file in the directory
						string fulltargetFileName = System.IO.Path.Combine(Path, targetFileName);
						FileStream testFile = File.Create(fulltargetFileName);
						testFile.Close();
						File.Delete(fulltargetFileName);

						mCanWrite = true;

						canWrite = true;

						mCanWriteDetermined = true;
					}
					catch (SecurityException)
					{
					}
					catch
					{
					}
				}

				return canWrite;
			}
		}

        public bool CanDelete
        {
            get
            {
                // Delete, rename and, through CanDelete, folder creation are all allowed exactly
                // when the write test on Path succeeds.
                return CanWrite;
            }
        }

        public bool CanRename
        {
            get
            {
                return CanWrite;
            }
        }

		private bool HasAttribute(SFGAO attribute)
		{
			return HasAttribute(this.AbsolutePIDL, attribute);
		}

		/// <summary>
		/// Binds to the parent shell folder of the absolute PIDL, which also yields the last item
		/// ID relative to that folder, and asks GetAttributesOf about it; the result is true only
		/// if every requested bit comes back set.
		/// </summary>
		internal static bool HasAttribute(IntPtr aPidl, SFGAO attribute)
		{
			if (aPidl == IntPtr.Zero)
				throw new ArgumentNullException("aPidl");

			IShellFolder parentFolder = null;
			// GetAttributesOf uses flags both as the attributes requested and as the place it
			// writes those that apply.
			SFGAO flags = attribute;
			try
			{
				IntPtr cachedIDL = IntPtr.Zero;
				int hr = SafeNativeMethods.SHBindToParent(aPidl, SafeNativeMethods.IID_IShellFolder, out parentFolder, ref cachedIDL);
				parentFolder.GetAttributesOf(1, ref cachedIDL, ref flags);
				return (flags & attribute) == attribute;
			}
			finally
			{
				// The parent folder COM object is released even when GetAttributesOf throws.
				if (parentFolder != null)
					Marshal.ReleaseComObject(parentFolder);
			}
		}


		// File operations

        public IFileNode Paste(string path)
        {
            IFileNode node = null;

            string fileName = FileNode.GetSimpleName(path);
            // GetSimpleName drops the directory part; if path is already a bare name, nothing is
            // copied and null is returned. Otherwise the file is copied into the target directory
            // and replaces any file of the same name.
            if (path != fileName)
            {
                string dest = FileNode.GetAbsoluteFileName(this.TargetPath, fileName);

                File.Copy(path, dest, true);
                node = new ActualFileNode(this, dest);
            }

            return node;
        }

        /// <summary>
        /// Writes the stream into the target directory under the simple name from path, creating or
        /// truncating that file, 16 KB at a time until Read returns 0; the input stream is left
        /// open.
        /// </summary>
        public IFileNode Paste(string path, System.IO.Stream stream)
        {
            IFileNode node = null;

            string fileName = FileNode.GetSimpleName(path);
            string dest = FileNode.GetAbsoluteFileName(this.TargetPath, fileName);

            using (FileStream outStream = new FileStream(dest, FileMode.Create))
            {
                byte[] buffer = new byte[16 * 1024];
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    outStream.Write(buffer, 0, count);
                }
                node = new ActualFileNode(this, dest);
            }

            return node;
        }

		/// <summary>
		/// Acts on the path passed in, not on this node; a path that exists neither as a file nor
		/// as a directory is ignored.
		/// </summary>
		public void Delete(string path)
		{
			if (System.IO.File.Exists(path))
			{

				// The read-only attribute is cleared first because File.Delete throws on a
				// read-only file.
				System.IO.File.SetAttributes(path, System.IO.File.GetAttributes(path) & ~System.IO.FileAttributes.ReadOnly);
				System.IO.File.Delete(path);
			}
			else if (System.IO.Directory.Exists(path))
			{
				// Recursive, so the directory is removed with everything inside it.
				System.IO.Directory.Delete(path, true);
			}
		}

		public bool Rename(string newName)
		{
			bool success = false;

			// The new name is placed in the parent's directory, which may resolve FileParent; on
			// any exception the method returns false and the cached data is left as it was.
			String newPath = FileNode.GetAbsoluteFileName(this.FileParent.Path, newName);

			if(this.IsDirectory)
			{
				try
				{
					Directory.Move(this.Path, newPath);

					// Flush cached data that might be changed by the rename operation
					m_Path = newPath;
					// After a successful move, the old PIDL and shell info are dropped so that
					// AbsolutePIDL, Text, Type and TargetPath are worked out again from the new
					// path.
					Marshal.FreeCoTaskMem(m_AbsolutePIDL);
					m_AbsolutePIDL = IntPtr.Zero;
					m_Text = null;
					m_Type = null;
					m_TargetPath = null;
					m_Initialized = false;

					success = true;
				}
				catch(Exception)
				{}
			}
			else if(this.IsFile)
			{
				try
				{
					File.Move(this.Path, newPath);

					// Flush cached data that might be changed by the rename operation
					m_Path = newPath;
					Marshal.FreeCoTaskMem(m_AbsolutePIDL);
					m_AbsolutePIDL = IntPtr.Zero;
					m_Text = null;
					m_Type = null;
					m_TargetPath = null;
					m_Initialized = false;

					success = true;
				}
				catch(Exception)
				{}
			}

			return success;
		}

		// File information

		public string Size
		{
			get
			{
                // Directories report an empty string; files report their length in bytes as plain
                // digits, for example "1024".
                if (this.IsDirectory)
					return "";

				FileInfo info = new FileInfo(this.Path);
				return info.Length.ToString();
			}
		}

		public string Type
		{
			get
			{
				if (!m_Initialized)
					this.GetFileInfo();

				// A .job path overrides the shell type name with "Job File", and the override is
				// stored in m_Type.
				if (Path.ToLower().EndsWith(".job"))
					m_Type = "Job File";

				return m_Type;
			}
		}

		public string DateModified
		{
			get
			{
				string dateModified = "";

                // Directories with the shell's removable attribute, and paths that no longer
                // exist, give an empty string; otherwise the last write time is formatted with the
                // current culture's default format.
                if (this.IsFile && System.IO.File.Exists(Path))
                {
                    System.IO.FileInfo info = new FileInfo(Path);
                    dateModified = info.LastWriteTime.ToString();
                }
				else if (this.IsDirectory && !this.HasAttribute(SFGAO.SFGAO_REMOVABLE) && System.IO.Directory.Exists(Path))
                {
                    System.IO.DirectoryInfo info = new DirectoryInfo(Path);
                    dateModified = info.LastWriteTime.ToString();
                }

				return dateModified;
			}
		}

		public static ActualFileNode Personal
		{
			get
			{
				try
				{
					// Built once from the CSIDL_PERSONAL special folder; if anything throws, the
					// field is reset to null, so the next access tries again.
					if (ActualFileNode.s_Personal == null)
					{
						IntPtr pidl;
						uint retVal = SafeNativeMethods.SHGetSpecialFolderLocation(System.IntPtr.Zero, CSIDL.CSIDL_PERSONAL, out pidl);

						STRRET pStrRet;
						retVal = VirtualFileNode.Desktop.ShellFolder.GetDisplayNameOf(pidl, SHGNO.SHGDN_FORPARSING, out pStrRet);
						StringBuilder stringBuf = new StringBuilder(260);
						retVal = SafeNativeMethods.StrRetToBuf(ref pStrRet, pidl, stringBuf, stringBuf.Capacity);

						// The special-folder PIDL is relative to the desktop, so it serves as this
						// node's relative PIDL with Desktop as the parent; the parsing name
						// becomes Path.
						ActualFileNode.s_Personal = new ActualFileNode(VirtualFileNode.Desktop, stringBuf.ToString(), pidl);
						ActualFileNode.s_Personal.GetFileInfo();

						retVal = VirtualFileNode.Desktop.ShellFolder.GetDisplayNameOf(pidl, SHGNO.SHGDN_FORADDRESSBAR, out pStrRet);
						StringBuilder stringBufText = new StringBuilder(260);
						retVal = SafeNativeMethods.StrRetToBuf(ref pStrRet, pidl, stringBufText, stringBufText.Capacity);
						// Replaces the name GetFileInfo set, so Text shows the address-bar form of
						// the folder name.
						ActualFileNode.s_Personal.m_Text = stringBufText.ToString();
					}
				}
				catch
				{
					ActualFileNode.s_Personal = null;
				}

				return ActualFileNode.s_Personal;
			}
			set
			{
				ActualFileNode.s_Personal = value;
			}
		}

	}


}
