/*
 * A tree view that browses ILocationInfo objects lazily. Each folder node holds its location in
 * Tag and a "PH" placeholder child. Expanding the node clears its children and rebuilds them from
 * the location's subfolders and from the files matching the saved extension filter. Settings live
 * in a FileDialogSettings object that is loaded from and saved to file: recent network locations,
 * the last real location and the filter. LoadNewTree shows either one root for the last location,
 * or the saved network shortcuts followed by a special node that asks for a new network path when
 * expanded.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace Cognex.Telvaren.WaferID.Controls
{
    internal class TreeViewWnd : TreeView
    {
        /// <summary>
        /// Shared store for the extension filter, recent network locations and last location; the
        /// methods below reload it from file, or save it after changing it.
        /// </summary>
        FileDialogSettings SavedSettings = new FileDialogSettings();
 	 
        public TreeViewWnd()
        {
            InitializeComponent();
        }
 
        private string _addNetworkLocationString;          

        public string AddNetworkLocationString
        {
            get
            {
                if (_addNetworkLocationString == null)
                    return "add network location";
                else
                    return _addNetworkLocationString;
                
            }

            // Renames existing top-level special nodes first, matching them by the old string, and
            // only then stores the new value. In the reverse order the old nodes would no longer
            // match and would keep the old text.
            set
            {
                foreach(System.Windows.Forms.TreeNode T in Nodes)
                {
                    if(T.Tag == null && T.Text == AddNetworkLocationString)
                        T.Text = value;

                }
                _addNetworkLocationString = value;
            }
        }



        public string Extension
        {
            get
            {
                return SavedSettings.Extension;
            }
            set
            {
                SavedSettings.Extension = value;
            }
        }
 
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {

            ILocationInfo location = null;


            // The special node is recognised by a null Tag together with its text, so a folder
            // node, which always has a Tag, never matches it.
            if (e.Node.Tag == null && e.Node.Text == AddNetworkLocationString)
            {
                NetworkLocationDialog d = new NetworkLocationDialog();

                d.ShowDialog();
                // A fresh special node is appended whether or not the user confirmed, because the
                // expanded one is either turned into the new location or removed.
                TreeCreateAddNetworkLocation();


                if (d.OKWasClicked)
                {


                    try
                    {
                        // GetFullPath can itself throw for a malformed path. That case and a path
                        // that does not exist both land in the catch, which removes the node and
                        // reports the path.
                        e.Node.Text = Path.GetFullPath(d.UserText);
                        location = new RealLocationInfo(d.UserText, d.UserText);
                        if (!location.Exists)
                            throw new ArgumentException("Location " + d.UserText + " does Not Exist");


                        e.Node.Tag = location;
                        e.Node.ImageIndex = e.Node.SelectedImageIndex = (int)imageIndexEnum.NetworkShare;

                        // Stored as the normalised text shown on the node, so it reappears when
                        // ShowNetworkLocations reloads the settings.
                        SavedSettings.RecentNetworkLocations.Add(e.Node.Text);
                        SavedSettings.SaveAppSettingstoFile();

                    }
                    catch
                    {
                        e.Node.Remove();
                        MessageBox.Show("The path:" + d.UserText + "\nIs not valid!");
                        return;
                    }



                }
                else
                {

                    e.Node.Remove();
                    return;
                }
            }

            // Removes the "PH" placeholder or the previous children, so each expansion reads the
            // location afresh.
            e.Node.Nodes.Clear();
            if (location == null)
                location =(ILocationInfo)e.Node.Tag;


            CreateSubNodes(location, e.Node);

            base.OnBeforeExpand(e);
        }
 
        public void CreateSubNodes(ILocationInfo location, System.Windows.Forms.TreeNode node)
        {
            if ((location == null) || !location.Exists)
                return;

            ArrayList subfolders = location.SubFolders;

            foreach (ILocationInfo loc in subfolders)
            {



                System.Windows.Forms.TreeNode item = new System.Windows.Forms.TreeNode();
                item.Text = loc.DisplayName;
                item.ImageIndex = (int)imageIndexEnum.Folder;
                item.SelectedImageIndex = (int)imageIndexEnum.OpenFolder;
                item.Tag = loc;

                // A dummy child so the node shows an expand button; OnBeforeExpand replaces it
                // with the real contents when the node is opened.
                item.Nodes.Add("PH");

                node.Nodes.Add(item);
            }


            CreateFileSubNodes(location, node);

        }


        public void CreateFileSubNodes(ILocationInfo location, System.Windows.Forms.TreeNode node)
        {
            if (location == null)
                return;

            
            int icon = (int)imageIndexEnum.UnknownFile;
            
            // The stored filter is passed as is, e.g. "*.job;*.bmp"; a null filter or one with
            // "*.*" lists every file.
            ArrayList files = location.GetFiles(SavedSettings.Extension);
            foreach (IFileLocationInfo file in files)
            {
                System.Windows.Forms.TreeNode item = new System.Windows.Forms.TreeNode();
                item.Text = file.Name;
                // Example: "a.JPEG" and "b.jpg" both get the JPG icon, "c.gif" shares the PNG
                // icon, and any other extension gets UnknownFile.
                switch (file.Extension.ToUpper())
                {
                    case ".JOB":
                        icon = (int)imageIndexEnum.JobFile;
                        break;
                    case ".BMP":
                        icon = (int)imageIndexEnum.BMPfile;
                        break;
                    case ".JPEG":
                    case ".JPG":
                        icon = (int)imageIndexEnum.JPGfile;
                        break;
                    case ".PNG":
                    case ".GIF":
                        icon = (int)imageIndexEnum.PNGfile;
                        break;
                        
                    default:
                        icon = (int)imageIndexEnum.UnknownFile;
                        break;
                }
                item.ImageIndex = icon;
                item.SelectedImageIndex = icon;
                item.Tag = file;
                node.Nodes.Add(item);

            }
        }

        /// <summary>
        /// Display the saved network locations
        /// as "shortcuts" on the tree.
        /// </summary>
        public void ShowNetworkLocations()
        {

            SavedSettings.LoadAppSettingsFromFile();

            Nodes.Clear();

            // Saved shortcuts come first and the special node is added last.
            TreeAddSavedNetworkLocations();
            TreeCreateAddNetworkLocation();

        }

        private void TreeAddSavedNetworkLocations()
        {

            foreach (string location in SavedSettings.RecentNetworkLocations)
            {



                System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode();

                // A failure for one entry is caught so the rest still load. The node is added only
                // as the last step, so a failed entry never appears.
                try
                {

                    node.Text = location;
                    node.SelectedImageIndex = node.ImageIndex = (int)imageIndexEnum.NetworkShare;
                    node.Tag = new RealLocationInfo(location, location);
                    node.Nodes.Add("PH");
                    Nodes.Add(node);

                }
                catch (Exception x)
                {
                    x.Message.ToString();
                }
            }
        }

        private void TreeCreateAddNetworkLocation()
        {
            // Now add the "Add Network Locations"
            System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode();

            try
            {
                node.Text = AddNetworkLocationString;
                node.SelectedImageIndex = node.ImageIndex = (int)imageIndexEnum.NewNetwork;
                node.Nodes.Add("PH");
                Nodes.Add(node);

            }
            catch (Exception x)
            {
                x.Message.ToString();
            }


        }

        /// <summary>
        /// Builds a new ImageList on each call; the order of the images fixes what each
        /// imageIndexEnum value shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.ImageList = new ImageList();
            // The following are imageIndexEnum members.
            this.ImageList.Images.Add(WaferImages.FolderClosed16);
            this.ImageList.Images.Add(WaferImages.FolderOpen16);
            this.ImageList.Images.Add(WaferImages.USB16);
            this.ImageList.Images.Add(WaferImages.Wafer16);
            this.ImageList.Images.Add(WaferImages.NetworkFolder16);
            this.ImageList.Images.Add(WaferImages.Desktop16);
            this.ImageList.Images.Add(WaferImages.MyDocuments16);
            this.ImageList.Images.Add(WaferImages.NewNetworkFolder16);
            this.ImageList.Images.Add(WaferImages.JobFile16);
            this.ImageList.Images.Add(WaferImages.BMP16);
            this.ImageList.Images.Add(WaferImages.JPG16);
            this.ImageList.Images.Add(WaferImages.PNG16);
            this.ImageList.Images.Add(WaferImages.Unknown16);
            this.ImageList.Images.Add(WaferImages.Blank16);
            this.ImageList.Images.Add(WaferImages.MyComputer16);
            this.ImageList.Images.Add(WaferImages.In_SightNetwork16);
            this.SuspendLayout();
            // 
            // TreeViewWnd
            // 

            this.ResumeLayout(false);


        }
 
        public void LoadNewTree()
        {

            
            SavedSettings.LoadAppSettingsFromFile();
            Nodes.Clear();


            // "\\\\" in C# is two backslashes. A UNC path such as \\server\share, or a missing
            // last location, leads to the network-shortcut view instead of a local root.
            if ((SavedSettings.LastRealLocation == null) || (SavedSettings.LastRealLocation == "") || (SavedSettings.LastRealLocation.StartsWith("\\\\")))
            {   
                ShowNetworkLocations();
                
            }
            else
            {

                RealLocationInfo l = new RealLocationInfo(SavedSettings.LastRealLocation);


                TreeCreateLocation(l, true);


            }
        }




        /// <summary>
        /// Replaces the ImageList with a new default one by running InitializeComponent again.
        /// </summary>
        public void SetDefaultImages()
        {
            InitializeComponent();
        }

        private int LocationImageIndex(ILocationInfo location)
        {

            // Checked in this order: "\Hard Disk", then UNC "\\", then the "telvaren" prefix;
            // anything else is a plain folder.
            if (location.FullPath.StartsWith(@"\Hard Disk"))
                return (int)imageIndexEnum.USB;
            else if (location.FullPath.StartsWith(@"\\"))
                return (int)imageIndexEnum.NetworkShare;

            if (location.FullPath.StartsWith("telvaren"))
              return (int)imageIndexEnum.Wafer;
            else
                return (int)imageIndexEnum.Folder;
        }



        public void RememberLocation(string location)
        {
            // Writes the settings file only when the value is non-empty and differs from the
            // stored one.
            if ((location != null) && (location != "") && (location != SavedSettings.LastRealLocation))
            {
                SavedSettings.LastRealLocation = location;
                SavedSettings.SaveAppSettingstoFile();
            }
        }



        /// <summary>
        /// Unlike lazily loaded nodes, the root's children are built at once, so it can be shown
        /// expanded immediately; a later expand rebuilds them through OnBeforeExpand. The node is
        /// added last, so if any step throws, the message is shown and no node appears.
        /// </summary>
        public void TreeCreateLocation(ILocationInfo root, bool expand)
        {



            if ((root == null) || !root.Exists)
                return;

            System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode();

            try
            {

                node.Text = root.DisplayName;
                node.SelectedImageIndex = node.ImageIndex = LocationImageIndex(root);
                if(node.ImageIndex == (int)imageIndexEnum.Folder)
                    node.SelectedImageIndex =(int)imageIndexEnum.OpenFolder;
                node.Tag = root;

                CreateSubNodes(root, node);

                if (expand)
                    node.Expand();


                Nodes.Add(node);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }


    }
}
