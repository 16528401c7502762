/*
 * Path helpers for the explorer plus extension methods that walk an IFileNode tree through
 * FileParent. FileNode resolves a shell shortcut's target, joins a directory and a name, and
 * extracts the last path segment. The extensions find the root, the depth, the chain from root
 * down to a node, and the nearest enclosing DeviceNode with its device.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using Cognex.Explorer.Framework;
using System.Collections.Generic;

namespace Cognex.Explorer
{
	/// <summary>
	/// Summary description for FileNode.
	/// </summary>
	public class FileNode
	{
		internal FileNode()
		{
		}

		private const int MAX_PATH = 260;
		
		/// <summary>
		/// Loads the shortcut through the COM ShellLink object and reads its target as a short path
		/// into a 260-character buffer. Any failure is swallowed and yields "".
		/// </summary>
		public static string GetTargetPath(string fileName)
		{
			string sPath = "";
			try
			{
                Win32.IShellLinkW link = (Win32.IShellLinkW) new Win32.ShellLink();
                Win32.IPersistFile file = (Win32.IPersistFile)link;
				file.Load(fileName, 0);

				StringBuilder sb = new StringBuilder(MAX_PATH);
				Win32.WIN32_FIND_DATAW findData = new Win32.WIN32_FIND_DATAW ();
                link.GetPath(sb, sb.Capacity, out findData, Win32.SLGP_FLAGS.SLGP_SHORTPATH);
				sPath = sb.ToString();
			}
			catch
			{
			}
			return sPath;
		}

		public static string GetAbsoluteFileName(String dirPath, String fileName)
		{
			String absPath;
			if (dirPath.StartsWith("ftp://"))
			{
				absPath = dirPath + "/" + fileName;
			}
			else
			{
				absPath = Path.Combine(dirPath, fileName);
			}
			return absPath;
		}

        public static string GetSimpleName(string path)
        {
            char[] separator = new char[] { '\\', '/' };
            // "a/b\c.txt" gives "c.txt", a name with no separator comes back unchanged, and a
            // trailing separator gives "".
            int pos = path.LastIndexOfAny(separator);
            if (pos == -1)
            {
                return path;
            }
            return path.Substring(pos + 1);
        }

	}

    public static class FileNodeExtensions
    {
        public static bool IsRootDirectory(this IFileNode node)
        {
            // Only a directory whose text is exactly "/" counts as a root directory.
            return node.IsDirectory && node.Text == "/";
        }
        public static IFileNode GetRootNode(this IFileNode node)
        {
            if (node != null)
            {
                while (node.FileParent != null)
                {
                    node = node.FileParent;
                }
            }
            return node;
        }

        public static int GetLevel(this IFileNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }
            // Counts parent links: a DeviceEnumeratorFileNode is level 0, its DeviceNode children
            // are level 1, and so on.
            int result = 0;
            while(node.FileParent != null)
            {
                result++;
                node = node.FileParent;
            }
            return result;
        }

        public static IFileNode[] GetHeirarchy(this IFileNode node)
        {
            if (node == null)
            {
                return new IFileNode[0];
            }
            
            // Pushes from the node up to the root; Stack.ToArray returns them in pop order, so
            // index 0 is the root and the last element is the node.
            Stack<IFileNode> nodes = new Stack<IFileNode>();
            do
            {
                nodes.Push(node);
                node = node.FileParent;
            }
            while (node != null);

            return nodes.ToArray();
        }

        public static DeviceNode GetDeviceNode(this IFileNode node)
        {
            DeviceNode deviceNode;
            // The search begins with the node itself and climbs until a DeviceNode is found or the
            // parents run out, returning null in that case. A null node throws when FileParent is
            // read.
            do
            {
                deviceNode = node as DeviceNode;
                node = node.FileParent;
            }
            while (deviceNode == null && node != null);
            return deviceNode;
        }
        public static ISolmetorDevice GetDevice(this IFileNode node)
        {
            DeviceNode deviceNode = node.GetDeviceNode();
            // Null when no DeviceNode encloses the node.
            return deviceNode != null ? deviceNode.Sensor : null;
        }
    }
}
