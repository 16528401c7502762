/*
 * Declares the contracts the file-browsing tree relies on. ILocationInfo is a browsable,
 * folder-like place that lists its subfolders and files. IFileLocationInfo describes one file
 * found there. The file also declares the icon index enum and the dialog mode. The tree view
 * stores these objects in node tags and asks them for children when a node expands.
 */
using System.Collections;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;



namespace Cognex.Telvaren.WaferID.Controls
{
    public interface  IFileLocationInfo
    {
        string DirectoryName
        {
            get;
        }


        string Name
        {
            get;
        }

        string Extension
        {
            get;
        }


        string FullPath
        {
            get;
        }

    }

    public interface  ILocationInfo
    {
        string FullPath
        {
            get;
            set;
        }

        string DisplayName
        {
            get;
            set;
        }
        bool Exists
        {
            get;
        }


        /// <summary>
        /// Items are ILocationInfo objects; TreeViewWnd casts each one when it builds child nodes.
        /// </summary>
        ArrayList SubFolders
        {
            get;
        }


        /// <summary>
        /// Items are IFileLocationInfo objects; TreeViewWnd casts each one when it builds file
        /// nodes.
        /// </summary>
        ArrayList GetFiles();
        ArrayList GetFiles(string extension);
    }

    /// <summary>
    /// Values are used as ImageList indexes. The first sixteen members follow the order in which
    /// TreeViewWnd.InitializeComponent adds images, so the two lists must change together.
    /// </summary>
    public enum imageIndexEnum { Folder, 
                                 OpenFolder,
                                 USB, 
                                 Wafer,
                                 NetworkShare, 
                                 Desktop,
                                 MyDocuments, 
                                 NewNetwork,
                                 JobFile,
                                 BMPfile,
                                 JPGfile,
                                 PNGfile,
                                 UnknownFile,
                                 Blank,
                                 MyComputer,
                                 InSightNetwork,
                                 WaferConnected,
                                 HierarchyDisconnected, HierarchyLogin, HierarchyConnected // value not in the sources: the next free ones
                               };

    public enum InsightFileDialogType { Open, Save };
}
