/*
 * Lists the I/O errors held by a CogJobManager's IOErrorLog in three columns: owner, description
 * and time. The user can save them to a text file, copy them to the clipboard or delete selected
 * ones. The constructor copies the log into the list once, in log order, so row i stands for error
 * i of the log, and deletion removes the same index from both to keep that pairing.
 * CopyErrorMessages builds the comma-separated text that both save and copy use. The toolbar
 * buttons are enabled only while the log holds at least one error.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    internal class CogViewIORuntimeError : Form
    {
        /// <summary>
        /// Kept so that deletions are applied to the manager's error log as well as to the list.
        /// </summary>
        private CogJobManager _manager;
        private ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton toolBarButtonSave;
        private System.Windows.Forms.ToolBarButton toolBarButtonDelete;
        private System.Windows.Forms.ImageList imageList1;
        private CogIOListView cogListView1;
        private System.Windows.Forms.ToolBarButton toolBarButtonCopyAll;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.ComponentModel.IContainer components;

        public CogViewIORuntimeError(CogJobManager manager)
        {
            _manager = manager;
            InitializeComponent();
            AddColumnHeaders();
            Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorViewer");
            // Reads errors by position from 0 to ErrorCount - 1. An empty log adds no rows.
            for (int i = 0; i < manager.IOErrorLog.ErrorCount; i++)
            {
                CogIOErrorFormat obj = manager.IOErrorLog.GetError(i);
                AddRow(obj.Owner, obj.Description, obj.TimeStamp);
            }
            // Disables save, copy and delete when the log is empty.
            SetButtonsState(manager.IOErrorLog.ErrorCount > 0);

            // Overrides the MultiSelect = false set in InitializeComponent, so Delete can remove
            // several rows at once.
            cogListView1.MultiSelect = true; //at least for now enable multiselect

            StartPosition = FormStartPosition.CenterParent;

            toolBarButtonSave.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorViewerSaveTipText");
            toolBarButtonCopyAll.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorViewerCopyToClipboardTipText");
            toolBarButtonDelete.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorViewerDeleteTipText");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CogViewIORuntimeError));
            toolBar1 = new ToolBar();
            toolBarButtonSave = new System.Windows.Forms.ToolBarButton();
            toolBarButtonCopyAll = new System.Windows.Forms.ToolBarButton();
            toolBarButtonDelete = new System.Windows.Forms.ToolBarButton();
            imageList1 = new System.Windows.Forms.ImageList(components);
            cogListView1 = new CogIOListView();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            SuspendLayout();
            //
            // toolBar1
            //
            toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            toolBarButtonSave,
            toolBarButtonCopyAll,
            toolBarButtonDelete});
            toolBar1.DropDownArrows = true;
            toolBar1.ImageList = imageList1;
            toolBar1.Location = new System.Drawing.Point(0, 0);
            toolBar1.Name = "toolBar1";
            toolBar1.ShowToolTips = true;
            toolBar1.Size = new System.Drawing.Size(456, 28);
            toolBar1.TabIndex = 0;
            toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(toolBar1_ButtonClick);
            //
            // toolBarButtonSave
            //
            toolBarButtonSave.ImageIndex = 0;
            toolBarButtonSave.Tag = "SaveAs";
            //
            // toolBarButtonCopyAll
            //
            toolBarButtonCopyAll.ImageIndex = 3;
            toolBarButtonCopyAll.Tag = "CopyToClipboard";
            //
            // toolBarButtonDelete
            //
            toolBarButtonDelete.ImageIndex = 2;
            toolBarButtonDelete.Tag = "Delete";
            //
            // imageList1
            //
            imageList1.ImageSize = new System.Drawing.Size(16, 16);
            imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            //
            // cogListView1
            //
            cogListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            cogListView1.FullRowSelect = true;
            cogListView1.GridLines = true;
            cogListView1.Location = new System.Drawing.Point(0, 28);
            cogListView1.MultiSelect = false;
            cogListView1.Name = "cogListView1";
            cogListView1.Size = new System.Drawing.Size(456, 298);
            cogListView1.TabIndex = 16;
            cogListView1.View = System.Windows.Forms.View.Details;
            //
            // CogViewIORuntimeError
            //
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(456, 326);
            Controls.Add(cogListView1);
            Controls.Add(toolBar1);
            Name = "CogViewIORuntimeError";
            Text = "CogViewIORuntimeError";
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Builds one row whose main text and two sub-items line up with the owner, description and
        /// time columns added by AddColumnHeaders.
        /// </summary>
        ListViewItem AddRow(string ownerName, string description, string time)
        {
            ListViewItem item = new ListViewItem(ownerName);
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, description));
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, time));

            cogListView1.Items.Add(item);

            return item;
        }

        void AddColumnHeaders()
        {
            cogListView1.Columns.Add(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkAddColumnHeadersOwner"), 100, HorizontalAlignment.Center);
            cogListView1.Columns.Add(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkAddColumnHeadersDescription"), 100, HorizontalAlignment.Center);
            cogListView1.Columns.Add(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorViewerTime"), 100, HorizontalAlignment.Center);
        }

        void SetButtonsState(bool enabled)
        {
            toolBarButtonSave.Enabled = enabled;
            toolBarButtonCopyAll.Enabled = enabled;
            toolBarButtonDelete.Enabled = enabled;
        }

        /// <summary>
        /// Produces a header line from the localized column titles, followed by one line per row
        /// with cells joined by commas and no comma after the last. A row with owner A, description
        /// B and time T becomes A,B,T followed by a newline. An empty list yields only the header
        /// line.
        /// </summary>
        string CopyErrorMessages()
        {
            string errorMessageBuf = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkAddColumnHeadersOwner") + "," + Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkAddColumnHeadersDescription") + "," + Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorViewerTime") + Environment.NewLine;
            for (int i = 0; i < cogListView1.Items.Count; i++)
            {
                ListViewItem item = cogListView1.Items[i];
                for (int j = 0; j < item.SubItems.Count; j++)
                {
                    errorMessageBuf += item.SubItems[j].Text + (j < item.SubItems.Count - 1 ? "," : "");
                }

                errorMessageBuf += Environment.NewLine;
            }

            return errorMessageBuf;
        }

        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // The action is chosen by the Tag strings assigned in InitializeComponent. A button
            // with any other tag does nothing.
            string action = (string)e.Button.Tag;
            switch (action)
            {
                case "SaveAs":
                    saveFileDialog1.Filter = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorViewerFileSave");
                    saveFileDialog1.AddExtension = true;
                    saveFileDialog1.CheckPathExists = true;
                    // Fills the file name box with the txt wildcard pattern at the start.
                    saveFileDialog1.FileName = "*.txt";
                    saveFileDialog1.Title= String.Format(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOErrorViewerSave"),Text);

                    if (DialogResult.OK == saveFileDialog1.ShowDialog())
                    {
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            // Opened with append set to false, so an existing file is overwritten.
                            // WriteLine adds one more newline after the text's own final newline.
                            using (StreamWriter writer = new StreamWriter(saveFileDialog1.FileName, false))
                            {
                            writer.WriteLine(CopyErrorMessages());
                            writer.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure to open or write the file is shown in a message box
                            // titled with the form text instead of propagating.
                            CogQBMessages.CogShowOKMessage(this.Text, ex.Message);
                        }
                        finally
                        {
                            // Restores the cursor whether the write succeeded or failed.
                            Cursor.Current = Cursors.Default;
                        }
                    }
                    break;
                case "CopyToClipboard":
                    // Copies the same text that SaveAs writes.
                    Clipboard.SetDataObject(CopyErrorMessages());
                    break;
                case "Delete":
                    // Walks the selected indices from last to first so that removing a row never
                    // shifts one still to be removed. With rows 1 and 3 selected, 3 goes first,
                    // then 1. Going forward instead, removing 1 would move the former row 3 to
                    // index 2.
                    for (int i = cogListView1.SelectedIndices.Count - 1; i > -1; i--)
                    {
                        int iSelectedIndex = cogListView1.SelectedIndices[i];
                        cogListView1.Items.RemoveAt(iSelectedIndex);
                        // Removing the same index from the log keeps list row i paired with log
                        // error i, which every later deletion depends on.
                        _manager.IOErrorLog.RemoveError(iSelectedIndex);                    
                    }
                    // Disables the buttons once the last error is gone.
                    SetButtonsState(_manager.IOErrorLog.ErrorCount > 0);
                    break;
            }
        }
    }
}
