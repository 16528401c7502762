/*
 * Lists the vision tool links that are set to the real-time destination queue but are not
 * referenced by any discrete or TCP/IP IO element of their job, and lets the user add and remove
 * such links. UpdateView rebuilds the list by walking every job and every link. The New button or
 * a double-click opens a modal tool browser, and its add event flags or creates a link and appends
 * a row. Delete removes the selected rows and their links. Each row's text is the job name and its
 * Tag holds the full link path, which Delete uses to find the job and the link again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    using Resources = Cognex.VisionPro.QuickBuild.Controls.Resources;

    public class CogIOShowUnusedRealTimeQueue : CogIOBaseControl
    {
        // Index of the Delete button on the tool bar
        private const Int32 DeleteButtonID = 1;
        /// <summary>
        /// Localized caption used for every message box this control shows.
        /// </summary>
        private readonly String _titleString;

        private CogIOListView cogListView1;
        /// <summary>
        /// Non-null only while the browser dialog is open, which is how ShowPropertyBrowser blocks
        /// a second dialog.
        /// </summary>
        private CogIOToolBrowser mBrowser;
        private System.ComponentModel.IContainer components;
        private ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton New;
        private System.Windows.Forms.ToolBarButton Delete;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolTip toolTip1;

        public CogIOShowUnusedRealTimeQueue(CogJobManager manager)
            : base()
        {
            // Must run first so the list view and toolbar exist before the lines below touch them.
            InitializeComponent();

            _titleString = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "Rk_titleString");

            // The image list is assigned before the columns are added because AddColumnHeaders
            // draws sort icons from BaseImageList.
            cogListView1.SmallImageList = BaseImageList;
            AddColumnHeaders();

            this.JobManager = manager;
            // Overrides the designer's MultiSelect = false, so Delete can remove several rows at
            // once.
            this.cogListView1.MultiSelect = true;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }


        #region Implementation of the abstract members
        /// <summary>
        /// Clears the list before the subject changes.
        /// </summary>
        protected override void SubjectChanging()
        {
            // Drops rows that belong to the old subject, so none of them outlive the change.
            cogListView1.Items.Clear();
        }

        /// <summary>
        /// Not used at the moment.
        /// </summary>
        protected override void SubjectChanged()
        {
        }

        /// <summary>
        /// Rebuilds the list from scratch. A row is added for each link whose destination has the
        /// real-time flag and whose source path no IO element uses. With no job manager, the
        /// current rows are left as they are.
        /// </summary>
        protected override void UpdateView()
        {
            if (JobManager == null)
                return;
            // Any exception from walking the jobs is shown as a message box instead of propagating
            // out of the control.
            try
            {
                this.cogListView1.Items.Clear();

                for (int jobIndex = 0; jobIndex < JobManager.JobCount; jobIndex++)
                {
                    CogJob job = JobManager.Job(jobIndex);
                    for (int linkIndex = 0; linkIndex < job.VisionToolLinkCount; linkIndex++)
                    {
                        Implementation.CogVTLink link = job.VisionToolLink(linkIndex);
                        // The IO check runs first and scans every IO element, while the queue
                        // check is a single bit test.
                        if (!IsLinkUsedForIO(link, job) && IsRealTimeQueueitem(link.DestinationQueue))
                        {
                            this.AddRow(job.Name, link.LinkName);
                        }
                    }
                }

                // enable the remove button only when there is something to remove.
                this.toolBar1.Buttons[DeleteButtonID].Enabled = (this.cogListView1.Items.Count > 0);
                // Selecting the first row gives Delete a target right after a refresh.
                if (this.toolBar1.Buttons[DeleteButtonID].Enabled)
                {
                    this.cogListView1.Items[0].Selected = true;
                }

            }
            catch (Exception ex)
            {
                CogQBMessages.CogShowOKMessage(ex.Message, _titleString);
            }
        }

        /// <summary>
        /// Do my own cleanup
        /// </summary>
        public override void LostControlFocus()
        {
            // Removes the list's embedded control when this control loses focus.
            this.cogListView1.RemoveEmbeddedControl();
        }

        /// <summary>
        /// Nothing to do before the job manager changes.
        /// </summary>
        public override void JobManagerChanging()
        {
        }

        /// <summary>
        /// Refresh the list for the new job manager.
        /// </summary>
        public override void JobManagerChanged()
        {
            // A new job manager means a different set of jobs, so the list is rebuilt.
            UpdateView();
        }


        #endregion


        #region private methods
        /// <summary>
        /// Sets up the columns headers to use when constructing the list view.
        /// </summary>
        private void AddColumnHeaders()
        {
            // Two columns, owner (width 100) and field (width 300). The column count of 2 passed
            // to ClearSortIcons below depends on these two.
            this.cogListView1.Columns.Add(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkAddColumnHeadersOwner), 100, HorizontalAlignment.Center);
            this.cogListView1.Columns.Add(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkAddColumnHeadersField), 300, HorizontalAlignment.Center);

            // Sorting starts on column 0, and the sort icon shown there reflects the sorter's
            // current order.
            ColumnSorter.CompareWholeFirstColumnString = true;
            this.cogListView1.ClearSortIcons(2 /* column count */, BaseImageList.Handle);
            this.cogListView1.ShowSortIcon(0 /* column index */, ColumnSorter.Order == SortOrder.Ascending ? 0 /* ascending icon */ : 1 /* descending icon */, true /* align right*/, BaseImageList.Handle);
            this.cogListView1.ListViewItemSorter = ColumnSorter;
        }

        /// <summary>
        /// A link counts as used for IO when its SourcePath equals the Property of any element in
        /// the job's discrete or TCP/IP lists, and the scan returns at the first match. A job with
        /// empty lists yields false, so its real-time links all show as unused.
        /// </summary>
        private bool IsLinkUsedForIO(CogVTLink link, CogJob job)
        {
            for (Int32 di = 0; di < job.IOInfoList.DiscreteInfoList.Count; di++)
            {
                for (Int32 dei = 0; dei < job.IOInfoList.DiscreteInfoList[di].DiscreteElementList.Count; dei++)
                {
                    if (job.IOInfoList.DiscreteInfoList[di].DiscreteElementList[dei].Property == link.SourcePath)
                        return true;
                }
            }

            for (Int32 ti = 0; ti < job.IOInfoList.TCPIPInfoList.Count; ti++)
            {
                for (Int32 tei = 0; tei < job.IOInfoList.TCPIPInfoList[ti].ElementList.Count; tei++)
                {
                    if (job.IOInfoList.TCPIPInfoList[ti].ElementList[tei].Property == link.SourcePath)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches on the exact job name and returns the first job with that name. It returns null
        /// when there is no manager, no jobs or no match.
        /// </summary>
        private CogJob FindJob(string jobName)
        {
            if ((JobManager == null) || (JobManager.JobCount == 0))
                return null;

            for (Int32 jobIndex = 0; jobIndex < JobManager.JobCount; jobIndex++)
            {
                if (JobManager.Job(jobIndex).Name == jobName)
                    return JobManager.Job(jobIndex);
            }
            return null;
        }

        /// <summary>
        /// The owner text becomes the row text, which Delete later passes to FindJob. The raw path
        /// goes into Tag, and the second column shows the path after FilterToolPropertyPath.
        /// </summary>
        private void AddRow(string owner, string path)
        {
            CogIOListViewItem item = new CogIOListViewItem(owner, null /* embedded control */);
            item.Tag = path;
            item.SubItems.Add(new CogIOListViewSubItem(item, CogIOHelper.FilterToolPropertyPath(path), null /* embedded control */));
            cogListView1.Items.Add(item);

            // Always true right after an add, so every add enables the Delete button.
            if (cogListView1.Items.Count > 0)
                this.toolBar1.Buttons[DeleteButtonID].Enabled = true;
        }


        #endregion
        #region Event Handlers
        /// <summary>
        /// Event handler for when a mouse click occurs on ListView.
        /// </summary>
        private void cogListView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a double-click (Clicks of 2 or more) opens the browser. A single press does
            // nothing here.
            if (e.Clicks > 1)
            {
                ShowPropertyBrowser();
            }
        }
        /// <summary>
        /// The order flips on every click, even when a different column is clicked. For example,
        /// ascending on column 0 becomes descending on column 1 after a click on column 1.
        /// </summary>
        private void cogListView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            this.cogListView1.ClearSortIcons(2 /* column count */, BaseImageList.Handle);
            ColumnSorter.Order = ColumnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            this.cogListView1.ShowSortIcon(e.Column, ColumnSorter.Order == SortOrder.Ascending ? 0 /* ascending icon */ : 1 /* descending icon */, true /* align right*/, BaseImageList.Handle);
            ColumnSorter.SortColumn = e.Column;
            this.cogListView1.Sort();
        }

        /// <summary>
        /// This is a bit test, so it stays true whatever other destination flags are also set.
        /// </summary>
        private bool IsRealTimeQueueitem(CogDestinationQueueConstants DestinationQueue)
        {
            return ((DestinationQueue & CogDestinationQueueConstants.RealTime) == CogDestinationQueueConstants.RealTime);
        }

        #endregion

        #region toolbar code
        /// <summary>
        /// ShowDialog blocks until the browser closes, so the add handler is attached only for that
        /// session. It is removed before the dialog is disposed and the field is cleared.
        /// </summary>
        private void ShowPropertyBrowser()
        {
            if (mBrowser != null)
                return;
            mBrowser = new CogIOToolBrowser(this.JobManager);
            mBrowser.AddRealTimeQueueEvent += new CogIOToolBrowser.CogAddToQueueEventHandler(mBrowser_AddRealTimeQueueEvent);
            mBrowser.ShowDialog();
            mBrowser.AddRealTimeQueueEvent -= new CogIOToolBrowser.CogAddToQueueEventHandler(mBrowser_AddRealTimeQueueEvent);
            mBrowser.Dispose();
            mBrowser = null;
        }

        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            try
            {
                // Dispatch uses the Tag strings that InitializeComponent sets on the two buttons.
                string tag = e.Button.Tag.ToString();
                switch (tag)
                {
                    case "New":
                        {
                            ShowPropertyBrowser();
                            break;
                        }
                    case "Delete":
                        {
                            // There is nothing to remove in the listview yet.
                            if (cogListView1.SelectedItems.Count == 0)
                                return;
                            // When the user answers No, nothing is removed.
                            if (CogQBMessages.CogShowYesNoMessage(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkCogIOValidateDeleteConfirmation), _titleString) == DialogResult.No)
                                return;
                            // Remembers where the selection started so that a neighbouring row can
                            // be selected after the deletion.
                            int selectedIndex = cogListView1.SelectedItems[0].Index;
                            // Clearing Selected removes an item from SelectedItems, so walking the
                            // collection from its end keeps the lower indices valid while it
                            // shrinks.
                            for (int itemIndex = cogListView1.SelectedItems.Count - 1; itemIndex > -1; itemIndex--)
                            {
                                CogIOListViewItem cogIOItem = cogListView1.SelectedItems[itemIndex] as CogIOListViewItem;
                                cogIOItem.Selected = false;
                                this.cogListView1.Items.Remove(cogIOItem);
                                // remove the real-time queue link named in the tag
                                CogIOHelper.RemoveRealTimeQueueLink(FindJob(cogIOItem.Text), (string)cogIOItem.Tag, _titleString);
                            }

                            // With rows left, the row above the first deleted one is selected. For
                            // example, a selectedIndex of 3 selects row 2, and a selectedIndex of
                            // 0 stays at row 0.
                            if (cogListView1.Items.Count == 0) 
                                this.toolBar1.Buttons[DeleteButtonID].Enabled = false;
                            else
                                this.cogListView1.Items[((selectedIndex == 0) ? 0 : selectedIndex - 1)].Selected = true;
                            break;
                        }

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                CogQBMessages.CogShowOKMessage(ex.Message, _titleString);
            }
        }

        #endregion

        /// <summary>
        /// Handles an add request from the browser. A link of that name that already has the
        /// real-time flag only produces a message, and no row is added. An existing link without
        /// the flag gets the flag, and a row is added only if no IO element uses it. A lookup that
        /// throws is treated as no link, so a new link is created with only the real-time
        /// destination.
        /// </summary>
        private void mBrowser_AddRealTimeQueueEvent(object sender, CogIOToolBrowser.IOQueueEventArg e)
        {
            try
            {
                string path = e.ToolPath;
                // JobIndex is the browser's combo index, which equals the job's position in the
                // manager.
                CogJob job = this.JobManager.Job(e.JobIndex);
                CogVTLink link = null;
                
                try
                {
                    // does the link already exist because the VTJOB had already been run.
                    link = job.VisionToolLink(path);
                    // Both checks must pass for the link to be treated as the one requested.
                    // Otherwise nothing is changed and control falls through to AddRow.
                    if ((link != null) && (link.LinkName == path))
                    {
                        // may already have been added as  
                        // queue, already added as div parameter,
                        // queue, not used
                        // parameter, not used
                        if (IsRealTimeQueueitem(link.DestinationQueue))
                        {
                            // The message shows the filtered form of the path, the same form as
                            // the list's second column.
                            string str2 = CogIOHelper.FilterToolPropertyPath(path);
                            // Picks between two localized messages depending on whether an IO
                            // element already uses the flagged link.
                            if (IsLinkUsedForIO(link, job))
                            {
                                CogQBMessages.CogShowOKMessage(string.Format(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkMBrowser_AddRealTimeQueueEvent4CogJobQueues), str2), _titleString);
                            }
                            else
                            {
                                CogQBMessages.CogShowOKMessage(string.Format(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkMBrowser_AddRealTimeQueueEvent1CogJobQueues), str2), _titleString);
                            }
                            return;
                        }
                        else
                        {
                            // Adds the real-time flag to whatever destinations the link already
                            // had.
                            link.DestinationQueue |= CogDestinationQueueConstants.RealTime;
                            // A link that IO uses is not unused, so it gets no row.
                            if (IsLinkUsedForIO(link, job))
                                return;
                        }
                    }
                }
                catch
                {
                    // create the link
                    job.VisionToolLinkAdd(new CogVTLinkResult(
                        path,
                        job.VisionTool,
                        path,
                        CogDestinationQueueConstants.RealTime));
                }

                // Reached after a new link or a flag added to a link that no IO uses, and also
                // when the lookup returns a link under a different name.
                AddRow(job.Name, path);
            }
            catch (Cognex.VisionPro.Exceptions.CogNotStoppedException)
            {
                // The job manager refused the change because the jobs are not stopped. The same
                // catch also covers a failing VisionToolLinkAdd, since that call sits in the inner
                // catch.
                CogQBMessages.CogShowOKMessage(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkMBrowser_AddRealTimeQueueEvent2CogJobQueues), _titleString);
            }
            catch (Exception ex)
            {
                CogQBMessages.CogShowOKMessage(string.Format(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkMBrowser_AddRealTimeQueueEvent3CogJobQueues), ex.Message), _titleString);
            }
        }

        #region ComponentDesigner generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIOShowUnusedRealTimeQueue));
            this.cogListView1 = new CogIOListView();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.New = new System.Windows.Forms.ToolBarButton();
            this.Delete = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // cogListView1
            // 
            this.cogListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cogListView1.FullRowSelect = true;
            this.cogListView1.GridLines = true;
            this.cogListView1.HideSelection = false;
            this.cogListView1.Location = new System.Drawing.Point(0, 28);
            this.cogListView1.MultiSelect = false;
            this.cogListView1.Name = "cogListView1";
            this.cogListView1.Size = new System.Drawing.Size(150, 122);
            this.cogListView1.TabIndex = 15;
            this.cogListView1.UseCompatibleStateImageBehavior = false;
            this.cogListView1.View = System.Windows.Forms.View.Details;
            this.cogListView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.cogListView1_ColumnClick);
            this.cogListView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cogListView1_MouseDown);
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.New,
            this.Delete});
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(150, 28);
            this.toolBar1.TabIndex = 19;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // New
            // 
            this.New.ImageIndex = 0;
            this.New.Name = "New";
            this.New.Tag = "New";
            // 
            // Delete
            // 
            this.Delete.ImageIndex = 1;
            this.Delete.Name = "Delete";
            this.Delete.Tag = "Delete";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "New");
            this.imageList1.Images.SetKeyName(1, "Delete");
            // 
            // CogIOShowUnusedRealTimeQueue
            // 
            this.Controls.Add(this.cogListView1);
            this.Controls.Add(this.toolBar1);
            this.Name = "CogIOShowUnusedRealTimeQueue";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
