/*
 * Represents a Windows shell namespace item by its PIDL and exposes it through IFileNode as a
 * browsable node that refuses every edit operation. A node is either absolute, with its PIDL
 * resolving from the Desktop folder, or relative, with its PIDL resolving through its parent's
 * IShellFolder. ParentShellFolder picks between the two, so Text, Path, IsDirectory and GetIcon
 * all depend on that flag. Folders, names, paths and types are fetched on first use and cached.
 * GetFileNodes lists children: file-system items become ActualFileNode, other file-system
 * ancestors become VirtualFileNode, and the shared Desktop, MyComputer and MyNetwork nodes are
 * reused where they match.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using Cognex.Explorer.Win32;

namespace Cognex.Explorer
{
    public class VirtualFileNode : IFileNode
    {
        private static readonly bool IsVistaOrGreater = false;

        static VirtualFileNode()
        {
            var os = Environment.OSVersion;
            
            // True for NT-platform systems with major version 6 or higher. GetFileNodes uses it to
            // also end enumeration when Next fetches nothing.
            IsVistaOrGreater = ((os.Platform == PlatformID.Win32NT) && (os.Version.Major >= 6));
        }

        // Event handling
        public event EventHandler FileListChanged;

        private VirtualFileNode m_Parent;
        private string m_Text;
        private string m_Path;
        private string m_Type;
        /// <summary>
        /// Created on first use by ShellFolder, except for the Desktop node, which gets it in its
        /// constructor. It is released in the finalizer.
        /// </summary>
        private IShellFolder m_IShellFolder;
        /// <summary>
        /// Owned by this node and freed in the finalizer. It is relative to the parent's folder
        /// unless m_Absolute is set.
        /// </summary>
        private IntPtr m_PIDL;
        /// <summary>
        /// Set only in constructors: true for the CSIDL_DESKTOP case and for the absolute-PIDL
        /// constructor.
        /// </summary>
        private readonly bool m_Absolute;
        /// <summary>
        /// Passed by ref to BindToObject in ShellFolder as the interface identifier to request.
        /// </summary>
        private static Guid s_IShellFolderGUID = new Guid("000214E6-0000-0000-C000-000000000046");

        private void FireFileListChanged() 
        {
            if (FileListChanged != null) 
            {
                FileListChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Parses the path through the Desktop folder, so the PIDL it gets is taken as absolute and
        /// the new node has no parent yet (FileParent works one out later). Any exception, or a
        /// zero PIDL, yields null.
        /// </summary>
        public static VirtualFileNode CreateNode(string path)
        {
            VirtualFileNode node = null;
            uint eaten;
            uint attrs = 0;

            try
            {
                IntPtr pidlStart;

                // try to get the relative PIDL for the file/folder given
                // only works for files within Desktop\MyComputer\(%SystemDrive%|ControlPanel|...)
                Desktop.ShellFolder.ParseDisplayName(IntPtr.Zero, 0, path, out eaten, out pidlStart, ref attrs);

                // if we got a pidl, create a node from it
                if (pidlStart != IntPtr.Zero)
                {
                    node = new VirtualFileNode(pidlStart);
                }
            }
            catch (Exception)
            {
            }

            return node;
        }
        #region Special Constructors

        /// <summary>
        /// Every CSIDL gets its PIDL from SHGetSpecialFolderLocation. Only CSIDL_DESKTOP also marks
        /// the node absolute and gets its IShellFolder up front. The other CSIDLs produce
        /// non-absolute nodes, whose PIDL is resolved through the given parent's folder.
        /// </summary>
        internal VirtualFileNode(VirtualFileNode parent, CSIDL csidl)
        {
            m_Parent = parent;

            uint hresult;

            // We special case this GetDesktopFolder() API for better performance.
            if (csidl == CSIDL.CSIDL_DESKTOP)
            {
                m_Absolute = true;
                hresult = SafeNativeMethods.SHGetDesktopFolder(out m_IShellFolder);
            }
            IntPtr nullPtr = System.IntPtr.Zero;
            hresult = SafeNativeMethods.SHGetSpecialFolderLocation( nullPtr, csidl, out m_PIDL);
        }

        /// <summary>
        /// Takes ownership of relativePIDL, which the finalizer frees. GetFileNodes uses this for
        /// children enumerated from this node's folder.
        /// </summary>
        internal VirtualFileNode(VirtualFileNode parent, IntPtr relativePIDL)
        {
            m_Parent = parent;
            m_PIDL = relativePIDL;
        }

        /// <summary>
        /// Takes ownership of the PIDL. The parent is left null and is derived by FileParent when
        /// needed.
        /// </summary>
        internal VirtualFileNode(IntPtr absolutePIDL)
        {
            m_Absolute = true;
            m_PIDL = absolutePIDL;
        }

        #endregion Special Constructors

        /// <summary>
        /// Runs on the finalizer thread. The shared static nodes stay alive for as long as their
        /// static fields reference them.
        /// </summary>
        ~VirtualFileNode()
        {
            if (m_IShellFolder != null)
            {
                Marshal.ReleaseComObject(m_IShellFolder);
            }

            PIDL.Free(m_PIDL);
        }

        public bool ThreadSafe
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Absolute nodes get the display name from SHGetFileInfo with SHGFI_PIDL. Relative nodes
        /// ask the parent folder's GetDisplayNameOf and convert the STRRET into a 260-capacity
        /// buffer. The name is cached on first read and never refreshed.
        /// </summary>
        public string Text
        {
            get
            {
                if (m_Text == null)
                {
                    if (m_Absolute)
                    {
                        SHFILEINFO fileInfo = new SHFILEINFO();

                        SafeNativeMethods.SHGetFileInfo(
                            m_PIDL,
                            0,
                            ref fileInfo,
                            (uint)Marshal.SizeOf(fileInfo),
                            SHGFI.SHGFI_DISPLAYNAME | SHGFI.SHGFI_PIDL
                            );

                        m_Text = fileInfo.szDisplayName;
                    }
                    else
                    {
                        STRRET strret;

                        uint hresult = ParentShellFolder.GetDisplayNameOf(
                            m_PIDL,
                            SHGNO.SHGDN_NORMAL,
                            out strret
                            );

                        StringBuilder sb = new StringBuilder(260);
                        hresult = SafeNativeMethods.StrRetToBuf(ref strret, m_PIDL, sb, sb.Capacity);
                        m_Text = sb.ToString();
                    }
                }

                return m_Text;
            }
        }

        public IFileNode FileParent
        {
            get
            {
                // Desktop and nodes built with a parent skip this block. Otherwise the parent PIDL
                // is derived from this node's PIDL and its display name is compared with
                // MyComputer and MyNetwork. A match reuses that shared node and frees the derived
                // PIDL; anything else hands the PIDL to a new absolute node. The result is cached
                // in m_Parent.
                if (m_Parent == null && this != Desktop)
                {
                    IntPtr ptr = PIDL.GetParent(m_PIDL);

                    SHFILEINFO info = new SHFILEINFO();

                    int res = SafeNativeMethods.SHGetFileInfo(
                        ptr,
                        0,
                        ref info,
                        (uint)Marshal.SizeOf(info),
                        SHGFI.SHGFI_DISPLAYNAME | SHGFI.SHGFI_TYPENAME | SHGFI.SHGFI_ATTRIBUTES | SHGFI.SHGFI_PIDL);

                    var text = info.szDisplayName;
                    if (MyComputer.Text.Equals(text))
                    {
                        m_Parent = MyComputer;
                        PIDL.Free(ptr);
                    }
                    else if (MyNetwork.Text.Equals(text))
                    {
                        m_Parent = MyNetwork;
                        PIDL.Free(ptr);
                    }
                    else
                    {
  
                        m_Parent = new VirtualFileNode(ptr);
                    }
                }
                return m_Parent;
            }
        }

        public string Path
        {
            get
            {
                if (m_Path == null)
                {
                    // The parsing name (SHGDN_FORPARSING) from the parent folder, cached on first
                    // read. GetFileNodes compares these values to recognise the shared nodes.
                    m_Path = GetPath(ParentShellFolder, m_PIDL);
                }

                return m_Path;
            }
        }

        public string TargetPath
        {
            get
            {
                return Path;
            }
        }

        public string TargetPathForDisplay
        {
            get
            {
                return Path;
            }
        }

        public string GetClipboardPath()
        {
            return null;
        }

        /// <summary>
        /// Absolute nodes use the PIDL-only overload, and relative nodes go through the parent
        /// folder. If either throws, the icon is looked up from Path instead, and null is returned
        /// if that fails too.
        /// </summary>
        public object GetIcon( bool large )
        {
            object icon = null;

            try
            {
                if (m_Absolute)
                {
                    icon = SafeNativeMethods.GetIcon(m_PIDL, large);
                }
                else
                {
                    icon = SafeNativeMethods.GetIcon(ParentShellFolder, m_PIDL, large);
                }
            }
            catch
            {
                System.Drawing.Icon ico;

                if (SafeNativeMethods.TryGetIcon(Path, large, out ico))
                {
                    icon = ico;
                }
            }

            return icon;
        }

        public System.Drawing.Image GetThumbnail()
        {
            return null;
        }

        /// <summary>
        /// Returns null, not an empty array, when no enumerator is obtained or nothing is
        /// collected. Folders, non-folders and hidden items are all requested.
        /// </summary>
        public IFileNode[] GetFileNodes(string filter)
        {
            IFileNode[] fileNodes = null;

            IEnumIDList enumIDList;
            IntPtr null_ = new System.IntPtr();
            uint hresult = this.ShellFolder.EnumObjects(null_, SHCONTF.SHCONTF_FOLDERS | SHCONTF.SHCONTF_NONFOLDERS | SHCONTF.SHCONTF_INCLUDEHIDDEN, out enumIDList);
            if (enumIDList == null)
            {
                return fileNodes;
            }

            IntPtr pidl;
            uint fetched = 0;
            ArrayList items = new ArrayList();
            bool done = false;
            do
            {
                hresult = enumIDList.Next(1, out pidl, ref fetched);
                // A zero PIDL always ends the loop. On version 6 or higher, fetching nothing ends
                // it as well. The same test is checked again after the item is processed to decide
                // whether to continue.
                done = (((pidl.ToInt64() == (long)0) || (IsVistaOrGreater && (fetched == 0))));

                if (!done)
                {
                    // Records whether the PIDL was handed to a new VirtualFileNode. If it was not,
                    // the PIDL is freed at the end of this pass.
                    bool owned = false;
                    SFGAO attrs = SFGAO.SFGAO_FILESYSTEM | SFGAO.SFGAO_FILESYSANCESTOR;
                    // Both attribute flags are sent in, and the folder clears the ones that do not
                    // apply to this item.
                    hresult = this.ShellFolder.GetAttributesOf(1, ref pidl, ref attrs);
                    if ((attrs & SFGAO.SFGAO_FILESYSTEM) != 0)
                    {
                        try
                        {
                            STRRET strret;
                            hresult = this.ShellFolder.GetDisplayNameOf(pidl, SHGNO.SHGDN_FORPARSING, out strret);

                            StringBuilder sb = new StringBuilder(260);
                            hresult = SafeNativeMethods.StrRetToBuf(ref strret, pidl, sb, sb.Capacity);

                            string path = sb.ToString();

                            // When listing Desktop, an item whose parsing path equals
                            // ActualFileNode.Personal's path is placed at index 0 using that
                            // existing node, even if it was enumerated last.
                            if ((this == Desktop) && 
                                (ActualFileNode.Personal != null) && 
                                (ActualFileNode.Personal.Path.Equals(GetPath(Desktop.ShellFolder, pidl))))
                            {
                                items.Insert(0, ActualFileNode.Personal);
                            }
                            else if (!path.StartsWith("::{"))
                            {
                                items.Add(new ActualFileNode(this, path));
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if ((attrs & SFGAO.SFGAO_FILESYSANCESTOR) != 0)
                    {
                        // Ensure standard folders are returned as expected
                        bool ignore = false;

                        // Matching by parsing path makes Desktop's listing reuse the shared
                        // MyComputer and MyNetwork nodes instead of creating duplicates. In that
                        // case the PIDL is still freed.
                        if (this == Desktop)
                        {
                            var path = GetPath(Desktop.ShellFolder, pidl);
                            if ((MyComputer != null) && MyComputer.Path.Equals(path))
                            {
                                items.Add(MyComputer);
                                ignore = true;
                            }
                            else if ((MyNetwork != null) && MyNetwork.Path.Equals(path))
                            {
                                items.Add(MyNetwork);
                                ignore = true;
                            }
                        }

                        if (!ignore)
                        {
                            items.Add( new VirtualFileNode( this, pidl ) );
                            owned = true;
                        }
                    }

                    if (!owned)
                    {
                        PIDL.Free(pidl);
                    }
                }

                done = (((pidl.ToInt64() == (long)0) || (IsVistaOrGreater && (fetched == 0))));
            } while (!done);

            // GetIUnknownForObject adds a reference, which Marshal.Release removes again.
            // ReleaseComObject then drops the runtime wrapper's reference to the enumerator.
            IntPtr pUnk = Marshal.GetIUnknownForObject(enumIDList);
            Marshal.Release(pUnk);
            Marshal.ReleaseComObject(enumIDList);

            if (items.Count > 0)
            {
                fileNodes = (IFileNode[])items.ToArray(typeof(IFileNode));
            }

            return fileNodes;
        }

        public bool IsFile
        {
            get
            {
                return false;
            }
        }

        public bool IsDirectory
        {
            get
            {
                bool isDir;

                // Desktop always counts as a directory. Any other node asks its parent folder for
                // SFGAO_HASSUBFOLDER, so a folder that holds only files reports false.
                if (this == Desktop)
                {
                    isDir = true;
                }
                else
                {
                    SFGAO attrs = SFGAO.SFGAO_HASSUBFOLDER;
                    uint hresult = ParentShellFolder.GetAttributesOf(1, ref m_PIDL, ref attrs);
                    isDir = ((attrs & SFGAO.SFGAO_HASSUBFOLDER) != 0);
                }

                return isDir;
            }
        }

        public bool IsShortcut
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The edit capabilities from here through CanPasteFile are fixed at false, whatever the
        /// item is.
        /// </summary>
        public bool CanCreateFolder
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

        public bool CanPaste(System.Windows.Forms.IDataObject data)
        {
            return false;
        }

        public bool CanPasteFile(string fileName)
        {
            return false;
        }

        public bool CanWrite
        {
            get
            {
                // All Virtual folders except for Desktop are read only
                if (this == Desktop)
                {
                    return true;
                }

                return false;
            }
        }

        public bool CanDelete
        {
            get
            {
                return false;
            }
        }

        public bool CanRename
        {
            get
            {
                // Mirrors CanDelete, so it is always false.
                return CanDelete;
            }
        }

        /// <summary>
        /// The Paste, Delete and Rename operations do nothing: Paste returns null and Rename
        /// returns false.
        /// </summary>
        public IFileNode Paste(string path)
        {
            return null;
        }

        public IFileNode Paste(string simpleName, Stream stream)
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

        /// <summary>
        /// Size and DateModified are always empty strings for these nodes.
        /// </summary>
        public string Size
        {
            get
            {
                return "";
            }
        }

        public string Type
        {
            get
            {
                // The type name comes from SHGetFileInfo with SHGFI_PIDL and is cached on first
                // read.
                if (m_Type == null)
                {
                    SHFILEINFO fileInfo = new SHFILEINFO();

                    SafeNativeMethods.SHGetFileInfo(
                        m_PIDL,
                        0,
                        ref fileInfo,
                        (uint)Marshal.SizeOf(fileInfo),
                        SHGFI.SHGFI_TYPENAME | SHGFI.SHGFI_PIDL
                        );

                    m_Type = fileInfo.szTypeName;
                }

                return m_Type;
            }
        }

        public string DateModified
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the parsing name of a PIDL relative to the given folder. Nothing is cached here;
        /// Path caches its own result.
        /// </summary>
        private static string GetPath(IShellFolder ishellFolder, IntPtr relativePIDL)
        {
            StringBuilder sb = new StringBuilder(260);
            STRRET strret;
            uint hresult = ishellFolder.GetDisplayNameOf(relativePIDL, SHGNO.SHGDN_FORPARSING, out strret);
            hresult = SafeNativeMethods.StrRetToBuf(ref strret, relativePIDL, sb, sb.Capacity);
            return sb.ToString();
        }

        #region Internals

        internal IShellFolder ShellFolder
        {
            get
            {
                // Binds to this node's PIDL through the parent folder on first use. Desktop never
                // gets here, because its constructor already stored its folder.
                if (m_IShellFolder == null)
                {
                    ParentShellFolder.BindToObject(m_PIDL, 0, ref s_IShellFolderGUID, ref m_IShellFolder);
                }

                return m_IShellFolder;
            }
        }

        private IShellFolder ParentShellFolder
        {
            get
            {
                IShellFolder ishellFolder = null;

                // Absolute nodes resolve against Desktop's folder. Relative nodes use their
                // parent's folder, which is null if the parent is not a VirtualFileNode.
                if (m_Absolute)
                {
                    ishellFolder = VirtualFileNode.Desktop.ShellFolder;
                }
                else
                {
                    VirtualFileNode vnode = this.FileParent as VirtualFileNode;
                    if (vnode != null)
                    {
                        ishellFolder = vnode.ShellFolder;
                    }
                }

                return ishellFolder;
            }
        }

        #endregion Internals

        #region Public Statics

        private static VirtualFileNode s_Desktop = null;
        /// <summary>
        /// Created on first read. The setter lets callers replace the shared instance, and
        /// FileParent and GetFileNodes compare nodes against whatever instance is current.
        /// </summary>
        public static VirtualFileNode Desktop
        {
            get
            {
                if (s_Desktop == null)
                {
                    s_Desktop = new VirtualFileNode(null, CSIDL.CSIDL_DESKTOP);
                }

                return s_Desktop;
            }
            set
            {
                s_Desktop = value;
            }
        }

        private static VirtualFileNode s_MyComputer = null;
        /// <summary>
        /// Reading MyComputer or MyNetwork creates Desktop first if needed, since each is built
        /// with Desktop as its parent.
        /// </summary>
        public static VirtualFileNode MyComputer
        {
            get
            {
                if (s_MyComputer == null)
                {
                    s_MyComputer = new VirtualFileNode(Desktop, CSIDL.CSIDL_DRIVES);
                }

                return s_MyComputer;
            }
            set
            {
                s_MyComputer = value;
            }
        }

        private static VirtualFileNode s_MyNetwork = null;
        public static VirtualFileNode MyNetwork
        {
            get
            {
                if (s_MyNetwork == null)
                {
                    s_MyNetwork = new VirtualFileNode(Desktop, CSIDL.CSIDL_NETWORK);
                }

                return s_MyNetwork;
            }
            set
            {
                s_MyNetwork = value;
            }
        }

        private static VirtualFileNode s_Recent = null;
        /// <summary>
        /// Has no setter and is created once on first read, from the CSIDL_RECENT location.
        /// </summary>
        internal static VirtualFileNode Recent
        {
            get
            {
                if (s_Recent == null)
                {
                    // Its PIDL is absolute, so the node is made absolute and resolves against
                    // the Desktop.
                    IntPtr pidl;
                    SafeNativeMethods.SHGetSpecialFolderLocation(IntPtr.Zero, CSIDL.CSIDL_RECENT, out pidl);
                    s_Recent = new VirtualFileNode(pidl);
                }

                return s_Recent;
            }
        }
        #endregion Public Statics
    }
}
