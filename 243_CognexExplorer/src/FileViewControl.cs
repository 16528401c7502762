/*
 * A user control that puts a FileListView under a breadcrumb bar and passes most of its
 * properties, events and edit commands straight through to that list. Whenever the list's current
 * node changes, the breadcrumb bar is rebuilt from that node up to the root, and then NodeChanged
 * is raised. The list's report, backup and restore menu clicks act on the current device node and
 * use the explorer and options given to Init. Init therefore has to run before those menu items
 * are used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.FileBrowsing;
using Cognex.InSight.Controls.Internal;

namespace Cognex.Explorer
{
    public sealed partial class FileViewControl : UserControl
    {
        public FileViewControl()
        {
            InitializeComponent();
            // NodeChanged is handled here rather than forwarded, so the breadcrumbs are rebuilt
            // before outside subscribers are notified.
            lstFiles.NodeChanged += LstFiles_NodeChanged;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LargeIcons
        {
            get { return lstFiles.LargeIcons; }
            set { lstFiles.LargeIcons = value; }
        }        

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISolmetorDeviceEnumerator DeviceEnumerator
        {
            get { return lstFiles.DeviceEnumerator; }
            set { lstFiles.DeviceEnumerator = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFileNode CurrentNode
        {
            get { return lstFiles.CurrentNode; }
            set { lstFiles.CurrentNode = value; }
        }

        /// <summary>
        /// Exposes the FileList's ViewOption property on our file view.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FileViewOption FileView
        {
            get { return lstFiles.ViewOption; }
            set { lstFiles.ViewOption = value; }
        }

        /// <summary>
        /// Focus is reported from the inner list, since the list rather than this container
        /// receives keyboard input.
        /// </summary>
        public override bool Focused
        {
            get { return lstFiles.Focused; }
        }

        public bool CutEnabled
        {
            get { return lstFiles.CutEnabled; }
        }

        public bool CopyEnabled
        {
            get { return lstFiles.CopyEnabled; }
        }

        public bool PasteEnabled
        {
            get { return lstFiles.PasteEnabled; }
        }

        public bool DeleteEnabled
        {
            get { return lstFiles.DeleteEnabled; }
        }

        public bool IsEditing
        {
            get { return lstFiles.IsEditing; }
        }

        /// <summary>
        /// Raised by LstFiles_NodeChanged with the list as sender, after the breadcrumb bar has
        /// been rebuilt.
        /// </summary>
        public event EventHandler NodeChanged;

        public event EventHandler MenusChanged
        {
            add { lstFiles.MenusChanged += value; }
            remove { lstFiles.MenusChanged -= value; }
        }

        public event EventHandler FocusChanged
        {
            add { lstFiles.FocusChanged += value; }
            remove { lstFiles.FocusChanged -= value; }
        }

        public event EventHandler ViewChanged
        {
            add { lstFiles.ViewChanged += value; }
            remove { lstFiles.ViewChanged -= value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISolmetorExplorerFirmware ExplorerFirmware
        {
            get { return lstFiles.ExplorerFirmware; }
            set { lstFiles.ExplorerFirmware = value; }
        }

        public void Init(ISolmetorExplorer explorer, ExplorerOptions options)
        {
            mExplorer = explorer;
            mOptions = options;

            // The job compare menu item is registered before InitializeView, with the explorer
            // just stored.
            lstFiles.RegisterAdditionalMenuItem(new JobCompare.JobCompareFileViewMenuItem(mExplorer));
            // File names are shown with at most 19 characters, in the file view mode (not the browser).
            lstFiles.InitializeView(new FileListViewInitializeParams() { MaxFileNameLength = 19, Mode = FileListViewMode.FileView });
        }

        public void RefreshFileList()
        {
            lstFiles.RefreshFileList(false);
        }

        public void OnClipboardChanged()
        {
            lstFiles.OnClipboardChanged();
        }

        public void Cut()
        {
            lstFiles.Cut();
        }

        public void Copy()
        {
            lstFiles.Copy();
        }

        public void Paste()
        {
            lstFiles.Paste();
        }

        public void Delete()
        {
            lstFiles.Delete();
        }

        /// <summary>
        /// The stack holds child names to open below the node; its handling is left to the list.
        /// </summary>
        internal void MoveToNode(IFileNode node, System.Collections.Generic.Stack<string> relativeChildPath)
        {
            lstFiles.MoveToNode(node, relativeChildPath);
        }

        /// <summary>
        /// Layout is suspended on both panels during the rebuild, so the controls are added without
        /// a relayout after each one.
        /// </summary>
        private void BuildBreadCrumbMenu()
        {
            tableLayoutPanel1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            ClearBreadCrumb();

            // Nodes are gathered from the current node up through FileParent until a node has no
            // parent, so the list ends with the root.
            List<IFileNode> nodes = new List<IFileNode>();
            IFileNode node = lstFiles.CurrentNode;
            while (node != null)
            {
                nodes.Add(node);
                node = node.FileParent;
            }

            // Iterating backwards adds the root first. Example: for root > device > folder the
            // list is [folder, device, root]; i goes 2, 1, 0, and only folder, at i = 0, is marked
            // last.
            for (int i = nodes.Count - 1; i > -1; --i)
            {
                FileNodeBreadCrumbButton crumb = new FileNodeBreadCrumbButton(this, nodes[i], i == 0);
                crumb.Margin = new Padding(0);
                // Every crumb except the last is paired with an arrow in a one-row, two-column
                // auto-sized table, so the crumb and its arrow stay together when the flow panel
                // wraps.
                if (!crumb.IsLast)
                {
                    FileNodeBreadCrumbArrow arrow = new FileNodeBreadCrumbArrow();
                    arrow.Anchor = AnchorStyles.None;
                    arrow.Margin = new Padding(3, 0, 3, 0);

                    TableLayoutPanel panel = new TableLayoutPanel();
                    panel.ColumnCount = 2;
                    panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                    panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                    panel.RowCount = 1;
                    panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    panel.AutoSize = true;
                    panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    panel.Padding = new Padding(0);
                    panel.Margin = new Padding(0);
                    panel.Controls.Add(crumb);
                    panel.Controls.Add(arrow);

                    flowLayoutPanel1.Controls.Add(panel);
                }
                else
                {
                    flowLayoutPanel1.Controls.Add(crumb);
                }
            }

            // With no current node the bar has no controls, and its border and margin are removed
            // so it takes no visible space.
            if (flowLayoutPanel1.Controls.Count > 0)
            {
                flowLayoutPanel1.Margin = new Padding(3);
                flowLayoutPanel1.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                flowLayoutPanel1.Margin = new Padding(0);
                flowLayoutPanel1.BorderStyle = BorderStyle.None;
            }

            // Resuming with a layout pass applies the new sizes to both panels at once.
            flowLayoutPanel1.ResumeLayout(true);
            tableLayoutPanel1.ResumeLayout(true);
        }
        
        private void ClearBreadCrumb()
        {
            // A snapshot is taken first because Clear empties the collection without disposing the
            // removed controls, which are then disposed one by one.
            Control[] old = flowLayoutPanel1.Controls.Cast<Control>().ToArray();
            flowLayoutPanel1.Controls.Clear();
            foreach (Control c in old)
            {
                c.Dispose();
            }
        }

        /// <summary>
        /// The list is refreshed every time a window handle is created, including after
        /// RecreateHandle.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RefreshFileList();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            if (this.Parent != null)
            {
                this.CreateParams.Parent = this.Parent.Handle;
                // Recreating the handle whenever the control gets a parent also runs
                // OnHandleCreated, which refreshes the file list again.
                this.RecreateHandle();
            }

            base.OnParentChanged(e);
        }


        private void LstFiles_NodeChanged(object sender, EventArgs e)
        {
            BuildBreadCrumbMenu();
            NodeChanged?.Invoke(sender, e);
        }

        private void mnuCreateReport_Activate(object sender, EventArgs e)
        {
            // Reports are offered only for a device node that has a sensor; other nodes do
            // nothing.
            DeviceNode node = lstFiles.CurrentNode as DeviceNode;
            if (node != null && node.Sensor != null)
            {
                ISolmetorDevice sensor = node.Sensor;
                using (Cognex.InSight.Controls.FileDialog dialog = new Cognex.InSight.Controls.FileDialog((ISolmetorDeviceEnumerator)null, (object)null, 256))
                {
                    // Colons in the sensor name are replaced with '+' to form the default file
                    // name.
                    dialog.SetFileName(sensor.Name.Replace(':', '+'));
                    dialog.Filter = Resources.Explorer.ExplorerForm_CreateReport_FileFilter;
                    dialog.SaveFile("");

                    // A null FileName means no file was chosen, so no report is started.
                    if (dialog.FileName != null)
                    {
                        CreateReportThread.CreateReport(this, mExplorer, dialog.FileName, new ISolmetorDevice[] { sensor });
                    }
                }
            }
        }

        private void mnuBackup_Activate(object sender, EventArgs e)
        {
            // Backup and restore act only on a device node with a sensor, and use mOptions, so
            // Init must have supplied options first.
            DeviceNode deviceNode = lstFiles.CurrentNode as DeviceNode;
            if (deviceNode != null)
            {
                ISolmetorDevice sensor = deviceNode.Sensor;
                if (sensor != null)
                {
                    // The current sensor is passed as the only item, with the backup directory
                    // from the options.
                    BackupThread.BackupSensors(this, mExplorer, mOptions.BackupDirectory, BackupRestoreItem.From(sensor).ToArray());
                }
            }
        }

        private void mnuRestore_Activate(object sender, EventArgs e)
        {
            DeviceNode deviceNode = lstFiles.CurrentNode as DeviceNode;

            if (deviceNode != null)
            {
                ISolmetorDevice sensor = deviceNode.Sensor;
                if (sensor != null)
                {
                    RestoreThread.RestoreSensors(this, mExplorer, mOptions.BackupDirectory, BackupRestoreItem.From(sensor).ToArray());
                }
            }
        }

        /// <summary>
        /// The F1 help request is answered with the help topic for this file view.
        /// </summary>
        private void FileViewControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, Resources.Explorer.FileViewControlHelpTopic);
        }
    }
}
