/*
 * Wraps shell namespace items as IFileNode objects. VirtualFileNode holds a PIDL for a shell
 * folder such as the Desktop, My Computer or a network place. ActualFileNode stands for a file
 * system file or folder by path and parses that path against the Desktop folder when it needs a
 * PIDL. Both get names, types, parents and icons from shell calls and cache text, path and type
 * after the first lookup. Parent lookups trim the PIDL and map matching items back onto the shared
 * Desktop, MyComputer, MyNetwork and Personal singletons, so reference comparisons against those
 * instances hold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;
using System.Text;
using System.Windows.Forms;
using Cognex.Telvaren.Common;
using Win32=Cognex.Explorer.Win32;

namespace Cognex.Explorer
{
	///**
	//* This class implements access to shell namespace folders
	//* using PIDL handles.
	//*
	//*/
	public class VirtualFileNode : IFileNode
	{
		#region Statics
		/// <summary>
		/// Set once by the static constructor. GetFileNodes also uses it to stop enumerating when
		/// Next reports zero items.
		/// </summary>
		private static bool IsVistaOrGreater = false;
		/// <summary>
		/// Passed by reference as the interface id to BindToObject when a node binds its own
		/// folder.
		/// </summary>
		private static Guid s_IShellFolderGUID = new Guid("000214E6-0000-0000-C000-000000000046");
		/// <summary>
		/// Lazily created singletons behind the static properties below. Other code compares nodes
		/// to them by reference, so each must be obtained only through those properties.
		/// </summary>
		private static VirtualFileNode s_Desktop;
		private static VirtualFileNode s_MyComputer;
		private static VirtualFileNode s_MyNetwork;
		private static VirtualFileNode s_Recent;
		static VirtualFileNode()
		{
			// Only the Windows NT platform with major version 6 or above sets the flag. For
			// example, version 6.1 sets it and 5.1 leaves it false.
			OperatingSystem os = Environment.OSVersion;
			IsVistaOrGreater = (os.Platform == PlatformID.Win32NT) &&
				(os.Version.Major >= 6);
		}
		#endregion Statics

		#region Instance variables
		/// <summary>
		/// Null for the Desktop, for Recent and for nodes built from an absolute PIDL, until
		/// FileParent fills it in.
		/// </summary>
		private VirtualFileNode	m_Parent;

		private string m_Text;

		private string m_Path;

		private string m_Type;

		/// <summary>
		/// Backing delegate for FileListChanged. The synchronized accessors lock the instance while
		/// combining or removing handlers.
		/// </summary>
		private EventHandler m_FileListChanged;

		/// <summary>
		/// Set at construction only for the Desktop. Other nodes bind it lazily through
		/// ShellFolder, and the finalizer releases it.
		/// </summary>
		private Cognex.Explorer.Win32.IShellFolder m_IShellFolder;

		/// <summary>
		/// Owned by this node and freed in the finalizer. It is relative to the parent's folder
		/// unless m_Absolute is set, in which case it resolves against the Desktop.
		/// </summary>
		private IntPtr m_PIDL;

		/// <summary>
		/// Chooses the folder ParentShellFolder returns: the Desktop folder when true, the parent
		/// node's folder when false.
		/// </summary>
		private bool m_Absolute;
		#endregion Instance variables

		#region FileNode Event Members
		public event EventHandler FileListChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
				add
			{
				m_FileListChanged = (EventHandler)Delegate.Combine(m_FileListChanged, value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
				remove
			{
				m_FileListChanged = (EventHandler)Delegate.Remove(m_FileListChanged, value);
			}
		}

		/// <summary>
		/// Subclasses call this method to report changes in the list.
		/// </summary>
		private void FireFileListChanged()
		{
			// Handlers run synchronously on the calling thread. With no handler attached, nothing
			// happens.
			if (m_FileListChanged != null)
			{
				m_FileListChanged(this, EventArgs.Empty);
			}
		}
		#endregion FileNode Event Members

		#region Factory Method
		/// <summary>
		/// Parses a path or display name against the Desktop folder. Any exception, or a zero PIDL,
		/// yields null instead of throwing. The new node takes ownership of the absolute PIDL.
		/// </summary>
		public static VirtualFileNode CreateNode(string path)
		{
			VirtualFileNode node = null;
			uint pchEaten;
			uint pdwAttributes = 0;
			try
			{
				IntPtr PIDL = IntPtr.Zero;
				VirtualFileNode.Desktop.ShellFolder.ParseDisplayName(IntPtr.Zero, 0, path, out pchEaten, out PIDL, ref pdwAttributes); 
				if (PIDL != IntPtr.Zero)
				{
					node = new VirtualFileNode(PIDL);
				}
			}
			catch (Exception)
			{
			}
			return node;
		}
		#endregion Factory Method

		#region Constructors
		/// <summary>
		/// Constructor for special folders. Only the Desktop gets its IShellFolder here and is
		/// marked absolute. Other special folders bind later through ShellFolder, relative to their
		/// parent.
		/// </summary>
		internal VirtualFileNode(VirtualFileNode parent, Win32.CSIDL csidl)
		{
			m_Parent = parent;

			if (csidl == Win32.CSIDL.CSIDL_DESKTOP)
			{
				m_Absolute = true;
				Win32.SafeNativeMethods.SHGetDesktopFolder(out m_IShellFolder);
			}

			IntPtr hToken = IntPtr.Zero;
			// A zero token asks for the current user's location. The returned PIDL becomes owned
			// by this node.
			Win32.SafeNativeMethods.SHGetSpecialFolderLocation(hToken, csidl, out m_PIDL);
		}

		/// <summary>
		/// Takes ownership of a child PIDL relative to the parent's folder, as handed out by the
		/// parent's enumeration.
		/// </summary>
		internal VirtualFileNode(VirtualFileNode parent, IntPtr relativePIDL)
		{
			m_Parent = parent;

			m_PIDL = relativePIDL;
		}

		/// <summary>
		/// Takes ownership of a PIDL resolved against the Desktop. FileParent finds the parent
		/// later.
		/// </summary>
		internal VirtualFileNode(IntPtr absolutePIDL)
		{
			m_Absolute = true;

			m_PIDL = absolutePIDL;
		}
		#endregion Constructors
		#region Destructor
		/// <summary>
		/// Runs on the finalizer thread. Because the PIDL handed to a constructor is freed here,
		/// callers must not free it themselves.
		/// </summary>
		~VirtualFileNode()
		{
			if (m_IShellFolder != null)
			{
				Marshal.ReleaseComObject(m_IShellFolder);
			}
			Win32.PIDL.Free(m_PIDL);
		}
		#endregion Destructor

		#region IFileNode Members

		#region Capabilities
		/// <summary>
		/// Reports false because this class's caching fields and lazily bound folders take no
		/// locks.
		/// </summary>
		public bool ThreadSafe
		{
			get { return false; }
		}
		#endregion Capabilities

		#region Basic File Info
		public string Text
		{
			get
			{
				// Computed once and cached, so a later rename in the shell is not reflected.
				if (m_Text == null)
				{
					// SHGetFileInfo with the PIDL flag takes a full PIDL, so it suits absolute
					// nodes. Relative nodes need the parent folder's GetDisplayNameOf.
					if (m_Absolute)
					{
						Win32.SHFILEINFO info = new Win32.SHFILEINFO();
						Win32.SafeNativeMethods.SHGetFileInfoA(
							m_PIDL,
							Win32.FILE_ATTR.None,
							ref info,
							(uint)Marshal.SizeOf(info),
							Win32.SHGFI.SHGFI_PIDL | Win32.SHGFI.SHGFI_DISPLAYNAME);
						m_Text = info.szDisplayName;
					}
					else
					{
						Win32.STRRET ret;
						ParentShellFolder.GetDisplayNameOf(m_PIDL, Win32.SHGNO.SHGDN_NORMAL, out ret);
						StringBuilder build = new StringBuilder(Win32.SafeNativeMethods.MAX_PATH);
						// Converts the STRRET into text of at most MAX_PATH characters, passing
						// the PIDL because the STRRET may refer into it.
						Win32.SafeNativeMethods.StrRetToBuf(ref ret, m_PIDL, build, build.Capacity);
						m_Text = build.ToString();
					}
				}
				return m_Text;
			}
		}
		#endregion Basic File Info

		#region Files and Folders
		public IFileNode FileParent
		{
			get
			{
				// The Desktop is the root and keeps a null parent. Other parentless nodes derive
				// one by trimming the last item from their PIDL.
				if (m_Parent == null &&
					(this != VirtualFileNode.Desktop))
				{
					IntPtr PIDLParent = Win32.PIDL.GetParent(m_PIDL);
					Win32.SHFILEINFO info = new Win32.SHFILEINFO();
					Win32.SafeNativeMethods.SHGetFileInfoA(
						PIDLParent,
						Win32.FILE_ATTR.None,
						ref info,
						(uint)Marshal.SizeOf(info),
						Win32.SHGFI.SHGFI_DISPLAYNAME | Win32.SHGFI.SHGFI_PIDL | Win32.SHGFI.SHGFI_TYPENAME | Win32.SHGFI.SHGFI_ATTRIBUTES);
					string szDisplayName = info.szDisplayName;
					// A parent whose display name matches My Computer or My Network becomes the
					// shared singleton, and the trimmed PIDL is freed because the singleton has
					// its own. Otherwise a new absolute node takes ownership of the trimmed PIDL.
					if (MyComputer.Text.Equals(szDisplayName))
					{
						m_Parent = MyComputer;
						Win32.PIDL.Free(PIDLParent);
					}
					else if (MyNetwork.Text.Equals(szDisplayName))
					{
						m_Parent = MyNetwork;
						Win32.PIDL.Free(PIDLParent);
					}
					else
					{
						m_Parent = new VirtualFileNode(PIDLParent);
					}
				}
				return m_Parent;
			}
		}
		#endregion Files and Folders

		#region Paths
		public string Path
		{
			get
			{
				// The parsing name comes from the parent folder and is cached after the first
				// call.
				if (m_Path == null)
				{
					m_Path = GetPath(ParentShellFolder, m_PIDL);
				}
				return m_Path;
			}
		}

		/// <summary>
		/// Virtual nodes have no shortcut target, so the target is the path itself.
		/// </summary>
		public string TargetPath
		{
			get { return Path; }
		}
		#endregion Paths

		#region Identity
		/// <summary>
		/// Null means virtual nodes offer no clipboard path.
		/// </summary>
		public string GetClipboardPath()
		{
			return null;
		}
		#endregion Identity

		#region Icons
		/// <summary>
		/// Get the shell ICON for this Node
		/// </summary>
		/// <param name="large">Flag to specify return ICONs size</param>
		/// <returns>ICON or null if an ICON is not available</returns>
		public object GetIcon(bool large)
		{
			// Resolved through the parent folder because m_PIDL may be relative to it.
			return Win32.SafeNativeMethods.GetIcon(ParentShellFolder, m_PIDL, large);
		}
		public Image GetThumbnail()
		{
			Image thumbnail = null;
			return thumbnail;
		}
		#endregion Icons
		
		#region Contents
		/// <summary>
		/// Returns all the FileNodes contained in this node.
		/// </summary>
		///
		/// <returns> An array of child FileNodes
		/// </returns>
		public IFileNode[] GetFileNodes(String filter)
		{
			// Returns null rather than an empty array when there is no enumerator or when no child
			// qualifies.
			IFileNode[] nodes = null;
			
			Win32.IEnumIDList pEnum;
			IntPtr szStrChild = (IntPtr) 0;
			// Requests folders, non-folders and hidden items together. A null enumerator ends the
			// call with null.
			ShellFolder.EnumObjects(szStrChild, Win32.SHCONTF.SHCONTF_FOLDERS | Win32.SHCONTF.SHCONTF_NONFOLDERS | Win32.SHCONTF.SHCONTF_INCLUDEHIDDEN, out pEnum);
			if (pEnum == null)
			{
				return nodes;
			}

			IntPtr child;
			uint lpcelt=0;
			ArrayList list = new ArrayList();

			bool normalTermination = false;
			do
			{
				// Fetches one item per call. A zero child marks the end of the list.
				pEnum.Next(1, out child, ref lpcelt);
				// when using Vista asking for all subfolder and file children of Desktop causes Next to return success
				// with 0 children.  So we explicitly test for this case and break out.
				normalTermination = (child == IntPtr.Zero) || (IsVistaOrGreater && (lpcelt == 0));
				if (!normalTermination)
				{
					// determine whether file is or will contain filesystem objects
					Win32.SFGAO attribute = Win32.SFGAO.SFGAO_FILESYSTEM | Win32.SFGAO.SFGAO_FILESYSANCESTOR;
					// Asks for both attribute bits at once, and the folder clears the ones that do
					// not apply.
					ShellFolder.GetAttributesOf(1, ref child, ref attribute);
					// There are three outcomes. File system items become ActualFileNodes, file
					// system ancestors become VirtualFileNodes or shared singletons, and all other
					// items are dropped. The child PIDL is freed in every branch except the one
					// where a new VirtualFileNode keeps it.
					if ((attribute & Win32.SFGAO.SFGAO_FILESYSTEM) != 0)
					{
						// file is filesystem object(Actual)
						Win32.STRRET ret;
						ShellFolder.GetDisplayNameOf(child, Win32.SHGNO.SHGDN_FORPARSING, out ret);
						StringBuilder build = new StringBuilder(Win32.SafeNativeMethods.MAX_PATH);
						Win32.SafeNativeMethods.StrRetToBuf(ref ret, child, build, build.Capacity);
						string strPath = build.ToString();
						// On the Desktop, the item whose parsing path equals Personal's path is
						// replaced by the Personal singleton at index 0. If that folder is
						// enumerated third, it is still listed first.
						if ((this == VirtualFileNode.Desktop) && 
							(ActualFileNode.Personal != null) && 
							ActualFileNode.Personal.Path.Equals(GetPath(VirtualFileNode.Desktop.ShellFolder, child)))
						{
							// Put the users 'personal' folder at the head of the list
							// for shell namespace navigation.
							list.Insert(0, ActualFileNode.Personal);
						}
						else if (!strPath.StartsWith("::{"))
						{
							// strPath of ::{GUID} string will cause CreateFile to fail
							list.Add(new ActualFileNode(this, strPath));
						}
						// ActualFileNode keeps only the path, so the child PIDL is freed in both
						// branches above.
						Marshal.FreeCoTaskMem(child);
					}
					else if ((attribute & Win32.SFGAO.SFGAO_FILESYSANCESTOR) != 0)
					{
						// file is an container of filesystem objects (virtual folder)
						bool addedAsActual = false;
						if (this == VirtualFileNode.Desktop)
						{
							// create actual FileNode instances for MyComputer and MyNetwork filesystem ancestors
							string s = GetPath(VirtualFileNode.Desktop.ShellFolder, child);
							// Matching by parsing path reuses the shared MyComputer and MyNetwork
							// instances, which hold their own PIDLs, so the child PIDL is not
							// needed.
							if ((MyComputer != null) && MyComputer.Path.Equals(s))
							{
								list.Add(MyComputer);
								addedAsActual = true;
							}
							else if ((MyNetwork != null) && MyNetwork.Path.Equals(s))
							{
								list.Add(MyNetwork);
								addedAsActual = true;
							}
						}

						// create VirtualFileNode instance to contain more filesystem objects
						if (!addedAsActual)
						{
							// The new node takes ownership of child, so child is not freed here.
							list.Add(new VirtualFileNode(this, child));
						}
						else
						{
							Marshal.FreeCoTaskMem(child);
						}
					}
					else
					{
						Marshal.FreeCoTaskMem(child);
					}
				}
				// when using Vista asking for all subfolder and file children of Desktop causes Next to return success
				// with 0 children.  So we explicitly test for this case and break out.
				normalTermination = (child == IntPtr.Zero) || (IsVistaOrGreater && (lpcelt == 0));
			} while (!normalTermination);

			// Release the IEnumIDList interface
			IntPtr iUnknown = Marshal.GetIUnknownForObject(pEnum);
			// Releases the extra reference taken by GetIUnknownForObject, then the runtime
			// wrapper's reference.
			Marshal.Release(iUnknown);
			Marshal.ReleaseComObject(pEnum);

			// An empty list leaves nodes null.
			if (list.Count > 0)
			{
				nodes = (IFileNode[]) list.ToArray(typeof(IFileNode));
			}
			return nodes;
		}
		#endregion Contents

		#region Types
		public bool IsFile
		{
			// Virtual nodes always count as containers, never as files.
			get { return false; }
		}

		public bool IsDirectory
		{
			get
			{
				// The Desktop is a directory unconditionally. Other nodes count as directories
				// only when the shell reports subfolders, so a virtual folder holding only files
				// reports false.
				if (this == Desktop)
				{
					return true;
				}
				Win32.SFGAO attribute = Win32.SFGAO.SFGAO_HASSUBFOLDER;
				ParentShellFolder.GetAttributesOf(1, ref m_PIDL, ref attribute);
				bool hasSubFolders = (0 != (attribute & Win32.SFGAO.SFGAO_HASSUBFOLDER));
				return hasSubFolders;
			}
		}

		public bool IsShortcut
		{
			get { return false; }
		}

		#endregion Types

		#region Capabilities - Restructuring

		/// <summary>
		/// Virtual nodes support none of the restructuring operations.
		/// </summary>
		public bool CanCreateFolder
		{
			get { return false; }
		}

		public bool CanBeCut
		{
			get { return false; }
		}

		public bool CanBeCopied
		{
			get { return false; }
		}

		public bool CanBeDeleted
		{
			get { return false; }
		}

		public bool CanBeRenamed
		{
			get { return false; }
		}

		public bool CanPaste(IDataObject data)
		{
			return false;
		}

		public bool CanPasteFile(string fileName)
		{
			return false;
		}
		#endregion VirtualFileNode write/delete Capabilities

		#region Capabilities - FileAttributes

		public bool CanWrite
		{
			get
			{
				// Only the Desktop reports writable. Every other virtual node returns false.
				if (this == Desktop)
				{
					// Allow write when Desktop selected for paste
					return true;
				}
				return false;
			}
		}

		public bool CanDelete
		{
			get { return false; }
		}

		public bool CanRename
		{
			get { return CanDelete; }
		}
		#endregion Capabilities

		#region Operations
		/// <summary>
		/// Paste, Delete and Rename do nothing on virtual nodes and report failure or null where a
		/// value is returned.
		/// </summary>
		public IFileNode Paste(string path)
		{
			return null;
		}

		public void Delete(string path)
		{
		}

		public bool Rename(string newName)
		{
			return false;
		}
		#endregion Operations

		#region Meta Data
		/// <summary>
		/// Size and DateModified are empty strings because virtual nodes carry no file data.
		/// </summary>
		public string Size
		{
			get { return ""; }
		}

		public string Type
		{
			get
			{
				// Read once with SHGetFileInfo and the PIDL flag, then cached.
				if (m_Type == null)
				{
					Win32.SHFILEINFO info = new Win32.SHFILEINFO();
					Win32.SafeNativeMethods.SHGetFileInfoA(m_PIDL, Win32.FILE_ATTR.None, ref info,
						(uint)Marshal.SizeOf(info), Win32.SHGFI.SHGFI_PIDL | Win32.SHGFI.SHGFI_TYPENAME);
					m_Type = info.szTypeName;
				}
				return m_Type;
			}
		}

		public string DateModified
		{
			get { return ""; }
		}
		#endregion Meta Data

		#endregion IFileNode Members

		#region Instance Methods
		/// <summary>
		/// Asks the folder for the SHGDN_FORPARSING name of a PIDL, which must be relative to that
		/// folder. For file system items this name is the full path.
		/// </summary>
		private static string GetPath(Win32.IShellFolder ishellFolder, IntPtr relativePIDL)
		{
			Win32.STRRET ret = new Win32.STRRET();
			ishellFolder.GetDisplayNameOf(relativePIDL, Win32.SHGNO.SHGDN_FORPARSING, out ret);
			StringBuilder build = new StringBuilder(Win32.SafeNativeMethods.MAX_PATH);
			Win32.SafeNativeMethods.StrRetToBuf(ref ret, relativePIDL, build, build.Capacity);
			return build.ToString();
		}
		#endregion Instance Methods

		#region Properties

		internal Win32.IShellFolder ShellFolder
		{
			get
			{
				// Bound on first use through the parent folder and cached. The finalizer releases
				// it.
				if (m_IShellFolder == null)
				{
					ParentShellFolder.BindToObject(m_PIDL, 0, ref s_IShellFolderGUID, ref m_IShellFolder);
				}

				return m_IShellFolder;
			}
		}

		/// <summary>
		/// The folder that m_PIDL is interpreted against. It is null when a non-absolute node's
		/// parent is not a VirtualFileNode.
		/// </summary>
		private Win32.IShellFolder ParentShellFolder
		{
			get
			{
				Win32.IShellFolder iShellFolder=null;

				if (m_Absolute)
				{
					iShellFolder = VirtualFileNode.Desktop.ShellFolder;
				}
				else
				{
					VirtualFileNode parent = this.FileParent as VirtualFileNode;
					if (parent != null)
					{
						iShellFolder = parent.ShellFolder;
					}
				}

				return iShellFolder;				}
		}
		#endregion Properties

		#region Static properties
		/// <summary>
		/// MyComputer and MyNetwork take Desktop as their parent, so using either of them creates
		/// the Desktop first.
		/// </summary>
		public static VirtualFileNode Desktop
		{
			get
			{
				if (s_Desktop == null)
				{
					s_Desktop = new VirtualFileNode(null, Win32.CSIDL.CSIDL_DESKTOP);
				}
				return s_Desktop;
			}
		}

		public static VirtualFileNode MyComputer
		{
			get
			{
				if (s_MyComputer == null)
				{
					// With the Desktop as parent, ParentShellFolder resolves this special folder's
					// PIDL against the Desktop folder, the same folder absolute PIDLs use.
					s_MyComputer = new VirtualFileNode(Desktop, Win32.CSIDL.CSIDL_DRIVES);
				}
				return s_MyComputer;
			}
		}

		public static VirtualFileNode MyNetwork
		{
			get
			{
				if (s_MyNetwork == null)
				{
					s_MyNetwork = new VirtualFileNode(Desktop, Win32.CSIDL.CSIDL_NETWORK);
				}
				return s_MyNetwork;
			}
		}

		internal static VirtualFileNode Recent
		{
			get
			{
				if (s_Recent == null)
				{
					// Recent is created with no parent and its PIDL is absolute, so it is
					// marked absolute and resolved against the Desktop.
					s_Recent = new VirtualFileNode(null, Win32.CSIDL.CSIDL_RECENT);
					s_Recent.m_Absolute = true;
				}
				return s_Recent;
			}
		}
		#endregion Static properties
	}
	///**
	//* This class implements access to file system files and folders.
	//*
	//*/
	public class ActualFileNode : IFileNode
	{
		#region Static constants
		/// <summary>
		/// Icon caches keyed by lowercase extension such as ".txt", one per icon size. All nodes
		/// share them, and writes happen under a lock.
		/// </summary>
		private static Hashtable sSmallIconTable = new Hashtable();
		private static Hashtable sLargeIconTable = new Hashtable();
		/// <summary>
		/// Built lazily by Personal. It is reset to null when building it throws, so the next
		/// access tries again.
		/// </summary>
		private static ActualFileNode s_Personal;
		#endregion Static constants

		#region Instance variables
		/// <summary>
		/// May be a VirtualFileNode or an ActualFileNode. FileParent fills it in when it is null.
		/// </summary>
		private IFileNode	m_Parent;

		private string m_Text;

		private string m_Path;

		/// <summary>
		/// The resolved shortcut target, or the path itself. Rename clears it.
		/// </summary>
		private string m_TargetPath;

		private string m_Type;

		private bool m_Shortcut = false;

		private EventHandler m_FileListChanged;
		
		/// <summary>
		/// Only a successful write probe sets these. A failed probe leaves the answer undetermined,
		/// so CanWrite probes again on the next call.
		/// </summary>
		private bool mCanWriteDetermined = false;
		private bool mCanWrite = false;
		
		/// <summary>
		/// Full PIDL parsed from Path on demand. It is freed in the finalizer or when Rename
		/// replaces it.
		/// </summary>
		private IntPtr m_AbsolutePIDL;

		/// <summary>
		/// Set only by the three-argument constructor and used only for icon lookups through a
		/// VirtualFileNode parent's folder.
		/// </summary>
		private IntPtr m_RelativePIDL;

		/// <summary>
		/// Lets GetFileInfo read text, type and the shortcut flag from the shell only once, until
		/// Rename clears the flag.
		/// </summary>
		private bool m_Initialized;

		#endregion Instance variables
		#region FileNode Event Members
		
		public event EventHandler FileListChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
				add
			{
				m_FileListChanged = (EventHandler)Delegate.Combine(m_FileListChanged, value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
				remove
			{
				m_FileListChanged = (EventHandler)Delegate.Remove(m_FileListChanged, value);
			}
		}

		/// <summary>
		/// Subclasses call this method to report changes in the list.
		/// </summary>
		private void FireFileListChanged()
		{
			if (m_FileListChanged != null)
			{
				m_FileListChanged(this, EventArgs.Empty);
			}
		}
		#endregion FileNode Event Members
		#region Factory Method
		/// <summary>
		/// Parses the same way as VirtualFileNode.CreateNode but builds a file system node. Errors
		/// yield null.
		/// </summary>
		public static ActualFileNode CreateNode(string path)
		{
			ActualFileNode node = null;
			uint pchEaten;
			uint pdwAttributes = 0;
			try
			{
				IntPtr PIDL = IntPtr.Zero;
				VirtualFileNode.Desktop.ShellFolder.ParseDisplayName(IntPtr.Zero, 0, path, out pchEaten, out PIDL, ref pdwAttributes); 
				if (PIDL != IntPtr.Zero)
				{
					node = new ActualFileNode(PIDL);
				}
			}
			catch (Exception)
			{
			}
			return node;
		}
		#endregion Factory Method

		#region Constructors

		public ActualFileNode(IFileNode parent, string path, IntPtr relativePIDL)
		{
			m_Parent = parent;
			m_Path = path;

			m_RelativePIDL = relativePIDL;
		}

		/// <summary>
		/// A bare drive letter gets a trailing backslash, so "C:" becomes "C:\" and later path
		/// calls treat it as the drive root.
		/// </summary>
		public ActualFileNode(IFileNode parent, string path)
		{
			m_Parent = parent;
			if (path.Length == 2)
			{
				if (Char.IsLetter(path[0]))
				{
					if (path[1].Equals(':'))
					{
						path += "\\";
					}
				}
			}
			m_Path = path;
		}

		public ActualFileNode(IntPtr pidl)
		{
			m_AbsolutePIDL = pidl;
		}

		/// <summary>
		/// The flag is set before the shell calls, so a failure partway through is not retried and
		/// leaves the fields unset.
		/// </summary>
		private void GetFileInfo()
		{
			if (!m_Initialized)
			{
				m_Initialized = true;

				Win32.SHFILEINFO info = new Win32.SHFILEINFO();
				Win32.SafeNativeMethods.SHGetFileInfoA(AbsolutePIDL, Win32.FILE_ATTR.None, ref info,
					(uint)Marshal.SizeOf(info), Win32.SHGFI.SHGFI_PIDL | Win32.SHGFI.SHGFI_DISPLAYNAME | Win32.SHGFI.SHGFI_TYPENAME);
				m_Text = info.szDisplayName;
				m_Type = info.szTypeName;
				// The shortcut flag comes from a second shell query through HasAttribute.
				m_Shortcut = HasAttribute(Win32.SFGAO.SFGAO_LINK);
			}
		}
		#endregion Constructors

		#region Destructor
		/// <summary>
		/// Frees only the PIDLs this node still holds. A zero value means none was created or it
		/// was already released.
		/// </summary>
		~ActualFileNode()
		{
			if (m_AbsolutePIDL != IntPtr.Zero)
			{
				Marshal.FreeCoTaskMem(m_AbsolutePIDL);
			}

			if (m_RelativePIDL != IntPtr.Zero)
			{
				Marshal.FreeCoTaskMem(m_RelativePIDL);
			}
		}
		#endregion Destructor

		#region Private Properties
		private IntPtr AbsolutePIDL
		{
			get
			{
				// Parses Path against the Desktop on first use, and this node owns the result. An
				// exception from parsing reaches the caller.
				if (m_AbsolutePIDL == IntPtr.Zero)
				{
					IntPtr bindContext = IntPtr.Zero;
					uint pchEaten;
					uint pdwAttributes = 0;
					VirtualFileNode.Desktop.ShellFolder.ParseDisplayName(bindContext, 0, this.Path, out pchEaten, out m_AbsolutePIDL, ref pdwAttributes);
				}
				return m_AbsolutePIDL;
			}
		}
		#endregion Private Properties

		#region IFileNode Members

		#region Capabilities
		/// <summary>
		/// Reports true. The icon caches are written under locks, but this node's own cached fields
		/// are not locked.
		/// </summary>
		public bool ThreadSafe
		{
			get { return true; }
		}
		#endregion Capabilities

		#region Basic file Info
		public string Text
		{
			get
			{
				if (!m_Initialized)
				{
					GetFileInfo();
				}
				return m_Text;
			}
		}
		#endregion Basic file Info

		#region Files and Folders
		public IFileNode FileParent
		{
			get
			{
				// Trims the absolute PIDL to get the parent. One attribute bit from SHGetFileInfo
				// decides whether the parent becomes an ActualFileNode. Otherwise the display name
				// is matched against the My Computer and My Network singletons, and failing that a
				// VirtualFileNode takes the trimmed PIDL.
				if (m_Parent == null )
				{
					IntPtr PIDLParent = Win32.PIDL.GetParent(AbsolutePIDL);
					Win32.SHFILEINFO info = new Win32.SHFILEINFO();
					Win32.SafeNativeMethods.SHGetFileInfoA(PIDLParent, Win32.FILE_ATTR.None, ref info,
						(uint)Marshal.SizeOf(info), Win32.SHGFI.SHGFI_PIDL | Win32.SHGFI.SHGFI_DISPLAYNAME | Win32.SHGFI.SHGFI_TYPENAME | Win32.SHGFI.SHGFI_ATTRIBUTES);
					bool b = ((info.dwAttributes & 0x40000000) == 0x40000000); 
					string szDisplayName = info.szDisplayName;
					if (b)
					{
						ActualFileNode parent = new ActualFileNode(PIDLParent);
						// A parent whose path matches Personal's is replaced by the singleton, so
						// reference checks such as CanBeDeleted see one instance. The discarded
						// temporary node still owns PIDLParent and frees it when finalized.
						if (Personal != null && Personal.Path.Equals(parent.Path))
						{
							m_Parent = Personal;
						}
						else
						{
							m_Parent = parent;
						}
					}
					else if (VirtualFileNode.MyComputer.Text.Equals(szDisplayName))
					{
						m_Parent = VirtualFileNode.MyComputer;
						Marshal.FreeCoTaskMem(PIDLParent);
					}
					else if (VirtualFileNode.MyNetwork.Text.Equals(szDisplayName))
					{
						m_Parent = VirtualFileNode.MyNetwork;
						Marshal.FreeCoTaskMem(PIDLParent);
					}
					else
					{
						m_Parent = new VirtualFileNode(PIDLParent);
					}
				}
				return m_Parent;
			}
		}
		#endregion Files and Folders

		#region Paths
		public string Path
		{
			get
			{
				// Runs only for nodes built from a PIDL, because the other constructors store a
				// path.
				if (m_Path == null)
				{
					StringBuilder build = new StringBuilder(Win32.SafeNativeMethods.MAX_PATH);
					Win32.SafeNativeMethods.SHGetPathFromIDList(AbsolutePIDL, build);
					m_Path = build.ToString();
				}
				return m_Path;
			}
		}
		public string TargetPath
		{
			get
			{
				if (!m_Initialized)
				{
					GetFileInfo();
				}
				// A shortcut is resolved once through FileNode.GetTargetPath. Any other node uses
				// its own Path.
				if (m_TargetPath == null)
				{
					if (m_Shortcut)
					{
						m_TargetPath = FileNode.GetTargetPath(this.Path);
					}
					else
					{
						m_TargetPath = this.Path;
					}
				}
				return m_TargetPath;
			}
		}
		#endregion Paths

		#region Identity
		public string GetClipboardPath()
		{
			// The clipboard gets the node's own path, not a shortcut's target.
			return Path;
		}
		#endregion Identity

		#region Icons
		public object GetIcon(bool large)
		{
			object icon = null;
			string extension = null;
			bool isFile = IsFile;
			string lowerCaseFileName = Text.ToLower();
			if (isFile)
			{
				// Files with an extension, other than hosts.net and proc.set, look up the per-size
				// cache by extension. For example, "Cell.JOB" uses the key ".job".
				int extensionIndex = lowerCaseFileName.LastIndexOf('.');
				if (extensionIndex != -1 && !lowerCaseFileName.Equals("hosts.net") && !lowerCaseFileName.Equals("proc.set"))
				{
					// Lookup by extension
					extension = lowerCaseFileName.Substring(extensionIndex);
					if (large)
					{
						icon = sLargeIconTable[extension];
					}
					else
					{
						icon = sSmallIconTable[extension];
					}
				}
			}
			// On a cache miss, the lookup tries the fixed icons for .job, hosts.net and proc.set
			// first. Next it asks the parent folder using the relative PIDL when one exists, and
			// finally it asks the shell with the absolute PIDL.
			if (icon == null)
			{
				if (isFile && lowerCaseFileName.EndsWith(".job"))
				{
					icon = ExplorerImageList.GetIcon(ExplorerIcons.JobFile, large);
				}
				else if (isFile && lowerCaseFileName.Equals("hosts.net"))
				{
					icon = ExplorerImageList.GetIcon(ExplorerIcons.HostsNetFile, large);
				}
				else if (isFile && lowerCaseFileName.Equals("proc.set"))
				{
					icon = ExplorerImageList.GetIcon(ExplorerIcons.ProcSetFile, large);
				}
				else if (m_RelativePIDL != IntPtr.Zero && FileParent as VirtualFileNode != null)
				{
					// Use relative PIDL and IShellFolder in the (grand)parent FileParent
					icon = Win32.SafeNativeMethods.GetIcon(((VirtualFileNode)FileParent).ShellFolder, m_RelativePIDL, large);
				}
				else
				{
					// Lookup by absolute PIDL
					icon = Win32.SafeNativeMethods.GetIcon(AbsolutePIDL, large);
				}
				// Writes are locked and use the indexer, so two threads filling the same
				// extension at once do not collide.
				if (extension != null && icon != null)
				{
					// Add to cache for next use
					if (large)
					{
						lock (sLargeIconTable) sLargeIconTable[extension] = icon;
					}
					else
					{
						lock (sSmallIconTable) sSmallIconTable[extension] = icon;
					}
				}
			}
			return icon;
		}

		/// <summary>
		/// Only .bmp and .jpg files get thumbnails, loaded whole with Image.FromFile. The returned
		/// image keeps the file open until it is disposed.
		/// </summary>
		public Image GetThumbnail()
		{
			Image thumbnail = null;
			if (IsFile)
			{
				string fileNameLowerCase = Text.ToLower();
				if (fileNameLowerCase.EndsWith(".bmp") || fileNameLowerCase.EndsWith(".jpg"))
				{
					// Try to create a thumbnail image from the file itself. On an exception
					// the thumbnail will remain null.
					try
					{
						Image tmb = Image.FromFile(Path);
						thumbnail = tmb;
					}
					catch (Exception)
					{
					}
				}
			}
			return thumbnail;
		}
		#endregion Icons

		#region Contents
		public IFileNode[] GetFileNodes(string filter)
		{
			IFileNode[] nodes = null;
			// Lists TargetPath, so a shortcut to a folder lists that folder's contents. A missing
			// directory gives null.
			if (Directory.Exists(TargetPath))
			{
				DirectoryInfo dir = new DirectoryInfo(TargetPath);
				FileSystemInfo[] fileSystemInfos = dir.GetFileSystemInfos();
				List<IFileNode> list = new List<IFileNode>(fileSystemInfos.Length + 1);
				for (int i = 0; i < fileSystemInfos.Length; i++)
				{
					FileSystemInfo fileSystemInfo = fileSystemInfos[i];
					// HasFlag with the combined value needs both System and Hidden set, so a
					// folder with only Hidden set is still listed.
					if (fileSystemInfo is DirectoryInfo)
					{
						// Do not show System Volume Information folders
						bool isSystemVolumeInformation = fileSystemInfo.Attributes.HasFlag(
							FileAttributes.System | FileAttributes.Hidden);
						if (isSystemVolumeInformation)
						{
							continue;
						}
					}
					list.Add(new ActualFileNode(this, fileSystemInfo.FullName));
				}
				nodes = list.ToArray();
			}
			return nodes;
		}
		#endregion Contents

		#region Types

		public bool IsFile
		{
			get
			{
				// Anything that is not a directory counts as a file, including paths that do not
				// exist.
				return !IsDirectory;
			}
		}
		public bool IsDirectory
		{
			get
			{
				// A shortcut is a folder when the shell marks the link as a folder or its target
				// exists as a directory. Any item directly under My Computer is a directory even
				// when Directory.Exists is false.
				if (IsShortcut)
				{
					return HasAttribute(Win32.SFGAO.SFGAO_FOLDER) || Directory.Exists(TargetPath);
				}
				else
				{
					return this.FileParent == VirtualFileNode.MyComputer || Directory.Exists(TargetPath);
				}
			}
		}

		public bool IsShortcut
		{
			get
			{
				if (!m_Initialized)
				{
					GetFileInfo();
				}
				return m_Shortcut;
			}
		}

		#endregion Types

		#region Capabilities - Restructuring

		/// <summary>
		/// Creating a folder needs write access, through CanDelete and then CanWrite.
		/// </summary>
		public bool CanCreateFolder
		{
			get { return CanDelete; }
		}

		public bool CanBeCut
		{
			get { return false; }
		}

		public bool CanBeCopied
		{
			get
			{
				// Items directly under My Computer cannot be copied.
				return FileParent != VirtualFileNode.MyComputer;
			}
		}

		public bool CanBeDeleted
		{
			// The Personal singleton, compared by reference, cannot be deleted or renamed.
			get { return (this != Personal); }
		}

		public bool CanBeRenamed
		{
			get { return (this != Personal); }
		}

		public bool CanPaste(IDataObject data)
		{
			bool result = false;
			// Only directories accept data, and only when it offers the file-drop format.
			if (IsDirectory && data != null &&
				data.GetDataPresent(DataFormats.FileDrop))
			{
				result = true;
			}
			return result;
		}

		public bool CanPasteFile(string fileName)
		{
			return true;
		}
		#endregion Capabilities - Restructuring
		#region Capabilities - File Attributes		

		public bool CanWrite
		{
			get
			{
				bool allowed = false;
				if (mCanWriteDetermined)
				{
					allowed = mCanWrite;
				}
				else
				{
					// The probe demands write permission, then creates and deletes a temporary
					// file inside Path. Any exception along the way makes the result false without
					// caching it, and a node whose Path is a file fails the create step.
					FileIOPermission filePermissions =
						new FileIOPermission(FileIOPermissionAccess.Write,
						Path);
					try
					{
						filePermissions.Demand();
						Random r = new Random(DateTime.Now.Millisecond);
						int randomInt;
                        // NextDouble is below 1, so the value lies in 0 to 9998. For example, 0.5
                        // gives 4999 and the name "~isetmp4999.tmp".
                        randomInt = (int) (r.NextDouble() * 9999);
						string tempName = "~isetmp" + randomInt + ".tmp";
						string kepFilename = System.IO.Path.Combine(Path, tempName);
						FileStream fs = File.Create(kepFilename);
						fs.Close();
						File.Delete(kepFilename);
						mCanWrite = true;
						allowed = true;
						mCanWriteDetermined = true;
					}
					catch
					{
					}
				}
				return allowed;
			}
		}

		public bool CanDelete
		{
			get { return CanWrite; }
		}

		public bool CanRename
		{
			get { return CanWrite; }
		}

		private bool HasAttribute(Win32.SFGAO attribute)
		{
			return HasAttribute(AbsolutePIDL, attribute);
		}

		/// <summary>
		/// Binds to the parent folder of aPidl and asks for the attributes of its last item. It
		/// returns true only when every requested bit is set, and a zero PIDL throws
		/// ArgumentNullException.
		/// </summary>
		static internal bool HasAttribute(IntPtr aPidl, Win32.SFGAO attribute)
		{
			if (aPidl == IntPtr.Zero) throw new ArgumentNullException("aPidl");
			Win32.IShellFolder pShellFolder = null;
			Win32.SFGAO lpAttribute = attribute;
			try
			{
				IntPtr pidlLast=IntPtr.Zero;
				Win32.SafeNativeMethods.SHBindToParent(
					aPidl, 
					Win32.SafeNativeMethods.IID_IShellFolder, 
					out pShellFolder, 
					ref pidlLast);
				pShellFolder.GetAttributesOf(1, ref pidlLast, ref lpAttribute);
				return ((lpAttribute & attribute) == attribute);
			}
			finally
			{
				// Releases the bound parent folder even when the attribute query throws.
				if (pShellFolder != null)
				{
					Marshal.ReleaseComObject(pShellFolder);
				}
			}
		}

		#endregion Capabilities - File Attributes - Not ReadOnly
		#region Operations
		/// <summary>
		/// Copies the file at path into this node's target directory under the same file name,
		/// overwriting any file already there. A path without a separator copies nothing and
		/// returns null, and exceptions from the copy reach the caller.
		/// </summary>
		public IFileNode Paste(string path)
		{
			IFileNode pastedNode = null;
			char[] delimiters = {'\\', '/'};
			int indexFilen = path.LastIndexOfAny(delimiters);
			if (indexFilen != -1)
			{
				string filen = path.Substring(indexFilen+1);
				// Concatenate target, which might be a Shortcut
				string filenameAbsolute = FileNode.GetAbsoluteFileName(TargetPath, filen);
				// copy file overwriting target
				File.Copy(path, filenameAbsolute, true);
				pastedNode = new ActualFileNode(this, filenameAbsolute);
			}
			return pastedNode;
		}

		public void Delete(string path)
		{
			// Deletes the path argument, not this node. The read-only flag is cleared first
			// because File.Delete rejects read-only files. Directories are deleted recursively,
			// and a missing path does nothing.
			if (File.Exists(path))
			{
				File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
				File.Delete(path);
			}
			else if (Directory.Exists(path))
			{
				Directory.Delete(path, true);
			}
		}

		/// <summary>
		/// The new name is placed under the parent's path. Any exception from the move returns
		/// false and leaves the cached fields untouched.
		/// </summary>
		public bool Rename(string newName)
		{
			bool result = false;
			String fileNameAbsolute =
				FileNode.GetAbsoluteFileName(FileParent.Path, newName);
			if (IsDirectory)
			{
				try
				{
					Directory.Move(Path, fileNameAbsolute);
					// After a move, cached shell data is reset so it is rebuilt from the new path.
					// The old absolute PIDL is freed here.
					m_Path = fileNameAbsolute;
					if (m_AbsolutePIDL != IntPtr.Zero)
					{
						Marshal.FreeCoTaskMem(m_AbsolutePIDL);
					}
					m_AbsolutePIDL=IntPtr.Zero;
					m_Text=null;
					m_Type=null;
					m_TargetPath=null;
					m_Initialized=false;
					result = true;
				}
				catch (Exception)
				{
				}
			}
			else if (IsFile)
			{
				// Same reset as the directory branch. After a successful move, the next read
				// rebuilds the PIDL, text, type and target from the new path.
				try
				{
					File.Move(Path, fileNameAbsolute);
					m_Path = fileNameAbsolute;
					if (m_AbsolutePIDL != IntPtr.Zero)
					{
						Marshal.FreeCoTaskMem(m_AbsolutePIDL);
					}
					m_AbsolutePIDL=IntPtr.Zero;
					m_Text=null;
					m_Type=null;
					m_TargetPath=null;
					m_Initialized=false;
					result = true;
				}
				catch (Exception)
				{
				}
			}
			return result;
		}
		#endregion Operations

		#region Meta Data
		/// <summary>
		/// For files, gives the byte count as a decimal string, and FileInfo.Length throws if the
		/// file is gone. Directories give an empty string.
		/// </summary>
		public string Size
		{
			get
			{
				if (IsDirectory)
				{
					return "";
				}
				else
				{
					FileInfo fi = new FileInfo(Path);
					return fi.Length.ToString();
				}
			}
		}

		public string Type
		{
			get
			{
				if (!m_Initialized)
				{
					GetFileInfo();
				}
				// A ".job" name in any letter case replaces the shell's type name with a fixed
				// label.
				if (m_Text.ToLower().EndsWith(".job"))
				{
					m_Type = "Job File";
				}
				return m_Type;
			}
		}

		public string DateModified
		{
			get
			{
				string lastModified = "";
				// Gives an empty string when nothing matches. Directories the shell marks as
				// removable get no date either.
				if (IsFile && File.Exists(Path))
				{
					FileInfo fi = new FileInfo(Path);
					lastModified = fi.LastWriteTime.ToString();
				}
				else if (IsDirectory && !HasAttribute(Win32.SFGAO.SFGAO_REMOVABLE) &&
					Directory.Exists(Path))
				{
					DirectoryInfo fi = new DirectoryInfo(Path);
					lastModified = fi.LastWriteTime.ToString();
				}
				return lastModified;
			}
		}
		#endregion Meta Data
		#endregion IFileNode Members

		#region Static properties
		/// <summary>
		/// Built once from the CSIDL_PERSONAL location. The parsing name becomes Path, and the PIDL
		/// is stored as the relative PIDL, which resolves because the parent is the Desktop. The
		/// display text is then replaced with the address-bar name.
		/// </summary>
		public static ActualFileNode Personal
		{
			get
			{
				try
				{
					if (s_Personal == null)
					{
						IntPtr pidl;
						IntPtr hToken = IntPtr.Zero;
						Win32.SafeNativeMethods.SHGetSpecialFolderLocation(hToken, Win32.CSIDL.CSIDL_PERSONAL, out pidl);

						// first get the path, which is the one we need to pass on
						Win32.STRRET ret;
						VirtualFileNode.Desktop.ShellFolder.GetDisplayNameOf(pidl, Win32.SHGNO.SHGDN_FORPARSING, out ret);
						StringBuilder build = new StringBuilder(Win32.SafeNativeMethods.MAX_PATH);
						Win32.SafeNativeMethods.StrRetToBuf(ref ret, pidl, build, build.Capacity);
						s_Personal = new ActualFileNode(VirtualFileNode.Desktop, build.ToString(), pidl);
						
						// get the associated file information
						s_Personal.GetFileInfo();

						// now get the text we will display in the file list
						Win32.STRRET ret2;
						VirtualFileNode.Desktop.ShellFolder.GetDisplayNameOf(pidl, Win32.SHGNO.SHGDN_FORADDRESSBAR, out ret2);
						StringBuilder build2 = new StringBuilder(Win32.SafeNativeMethods.MAX_PATH);
						Win32.SafeNativeMethods.StrRetToBuf(ref ret2, pidl, build2, build2.Capacity);
						s_Personal.m_Text = build2.ToString();
						
					}
				}
				catch
				{
					s_Personal = null;
				}
				return s_Personal;
			}
		}
		#endregion Static properties
	}
}
