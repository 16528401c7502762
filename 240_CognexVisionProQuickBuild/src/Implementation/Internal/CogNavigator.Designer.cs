using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro.ToolGroup.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.Controls.Resources;
using Cognex.VisionPro.QuickBuild.Properties;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Summary description for CogNavigator.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(true), System.ComponentModel.ToolboxItem(false)]
    public class CogNavigator : System.Windows.Forms.UserControl
    {
        private int _space = 0;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lnkShowSamples;
        private System.Windows.Forms.Label lblQBSamples;
        private System.Windows.Forms.Label lblApplications;
        private System.Windows.Forms.LinkLabel lnkNewQBApplication;
        private Label lblNewAppDivider;
        private Label lblViewTutorial;
        private LinkLabel lnkTourVPro;
        private Label lblTourDivider;
        private Label lblRecentQBApplications;
        private Label lblMRUDivider;
        private ToolStripButton btnClose;
        private ToolStripLabel toolStripLabel1;

        List<LinkLabel> MRUList = new List<LinkLabel>();
        private CogJobManagerEdit _managerEdit;
        private CogSampleCodeCtl cogSampleCodeCtl1;
        private LinkLabel lnkHowTo;
        private ToolTip toolTip1;
        Size _diff;

        public CogNavigator()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            _diff = new Size(Width - this.cogSampleCodeCtl1.Width, Height - this.cogSampleCodeCtl1.Height);

            try
            {
                this.cogSampleCodeCtl1.Initialize(
                    CogLocalizer.GetString(typeof(CogResourceKeys), "RkSampleCodeFormUnknownSample"),
                    CogLocalizer.GetString(typeof(CogResourceKeys), "RkSampleCodeFormDefaultDescription"),
                    CogLocalizer.GetString(typeof(CogResourceKeys), "RkSampleCodeFormCategoryDescription"),
                    CogLocalizer.GetString(typeof(CogResourceKeys), "RkSampleCodeFormBadFile")
                    );
                cogSampleCodeCtl1.OnSampleSelection += new CogSampleCodeCtl.SampleSelectionHandler(cogSampleCodeCtl1_OnSampleSelection);
            }
            catch (CogGenericBrowserException ex)
            {
                MessageBox.Show(ex.Message, CogLocalizer.GetString(typeof(CogResourceKeys), "Rk_applicationString"));
            }

            toolStripLabel1.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkNavigator");
            lblQBSamples.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkQBSampleApplication");
            lnkShowSamples.Text = string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkShowJobs"), CogLocalizer.GetString(typeof(CogResourceKeys), "RkView"));
            lnkShowSamples.Tag = lnkShowSamples.Location;
            lblViewTutorial.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkViewTutorial");
            lnkHowTo.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkViewHowToUseQB");
            lnkTourVPro.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkViewTakeTour");
            lblApplications.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkApplication");
            lnkNewQBApplication.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkNewQBApp");
            lblRecentQBApplications.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkRecentQBApps");

            toolTip1.SetToolTip(lblQBSamples, lblQBSamples.Text);
            toolTip1.SetToolTip(lnkShowSamples, lnkShowSamples.Text);
            toolTip1.SetToolTip(lblViewTutorial, lblViewTutorial.Text);
            toolTip1.SetToolTip(lnkHowTo, lnkHowTo.Text);
            toolTip1.SetToolTip(lnkTourVPro, lnkTourVPro.Text);
            toolTip1.SetToolTip(lblApplications, lblApplications.Text);
            toolTip1.SetToolTip(lnkNewQBApplication, lnkNewQBApplication.Text);
            toolTip1.SetToolTip(lblRecentQBApplications, lblRecentQBApplications.Text);


            btnClose.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkbtnClosePropertyBrowserGUI");
            using (Graphics g = CreateGraphics())
            {
                _space = (int)g.MeasureString(lblApplications.Text, lblApplications.Font).Height + 10;
            }
        }

        internal CogJobManagerEdit ManagerEdit
        {
            get { return _managerEdit; }
            set
            {
                if (_managerEdit != null)
                {
                    _managerEdit.RecentFileNameChangedEvent -= (ManagerEdit_RecentFileNameChangedEvent);
                    _managerEdit.ToolbarEvents -= (ManagerEdit_ToolbarEvents);
                }
                if (_managerEdit != value)
                    _managerEdit = value;
                if (_managerEdit != null)
                {
                    _managerEdit.RecentFileNameChangedEvent += (ManagerEdit_RecentFileNameChangedEvent);
                    _managerEdit.ToolbarEvents += (ManagerEdit_ToolbarEvents);
                    lnkShowSamples.Enabled = _managerEdit.CanLoadSampleCode;
                }
                else { lnkShowSamples.Enabled = false; }
            }
        }

        void ManagerEdit_ToolbarEvents(object sender, CogJobEditToolbarEventArgs args)
        {
            CogJobEditToolbarEventArgs.ToolbarIDs tool = args.buttonID;  // saves casting everywhere
            switch (tool)
            {
                case CogJobEditToolbarEventArgs.ToolbarIDs.SampleCodeButton:
                    AutoScroll = !args.pushed;
                    ShowSamples(args.pushed);
                    break;
            }
        }

        void ManagerEdit_RecentFileNameChangedEvent(object sender, string fileName)
        {
            List<string> str = new List<string>();

            foreach (LinkLabel lbl in MRUList)
            {
                if (lbl.Text.ToLower() != fileName.ToLower())
                {//if current name is not equal to MRu name, do notchanges
                    str.Add(lbl.Text);
                }
            }
            if (str.Count != MRUList.Count)
            {//theres a duplicate
                str.Insert(0, fileName);
                for (int i = 0; i < MRUList.Count; i++)
                {
                    MRUList[i].Text = str[i];
                    toolTip1.SetToolTip(MRUList[i], str[i]);
                }
            }
            else
            {//all new entries
                if (MRUList.Count < CogQBConfig.MaxMRUSize)
                {
                    LinkLabel link = new LinkLabel();
                    MRUList.Insert(0, link);
                    link.ActiveLinkColor = Color.Blue;
                    link.AutoEllipsis = true;
                    link.AutoSize = true;
                    link.ImageAlign = ContentAlignment.MiddleLeft;
                    link.LinkBehavior = LinkBehavior.HoverUnderline;
                    link.Name = "LinkRecent" + MRUList.Count.ToString();
                    link.Padding = new Padding(5, 0, 0, 0);
                    link.Location = new Point(lblMRUDivider.Location.X, lblMRUDivider.Location.Y + _space);
                    link.TextAlign = ContentAlignment.MiddleLeft;
                    link.LinkClicked += new LinkLabelLinkClickedEventHandler(RecentMRU_LinkClicked);
                    link.Text = fileName;
                    link.Visible = true;
                    Controls.Add(link);

                    for (int i = MRUList.Count - 1; i > 0; i--)
                    {
                        Point loc = MRUList[i].Location;
                        loc.Y += _space;
                        MRUList[i].Location = loc;
                    }
                }
                else
                {

                    for (int i = MRUList.Count - 1; i > 0; i--)
                    {
                        MRUList[i].Text = MRUList[i - 1].Text;
                    }
                    MRUList[0].Text = fileName;
                }
            }
            foreach (LinkLabel lbl in MRUList)
            {
                toolTip1.SetToolTip(lbl, lbl.Text);
            }
        }

        void cogSampleCodeCtl1_OnSampleSelection(object o, CogSampleCodeCtlEventArgs e)
        {
            _managerEdit.LoadSampleJob(e.sampleFileName, cogSampleCodeCtl1.MainDirectory);
        }

        public void EnableSample(bool enabled)
        {
            lnkShowSamples.Enabled = enabled;
            cogSampleCodeCtl1.Enabled = enabled;
        }

        public void EnableControls(bool enabled)
        {
            lnkShowSamples.Enabled = enabled;
            cogSampleCodeCtl1.Enabled = enabled;
            lnkNewQBApplication.Enabled = enabled;
            for (int i = 0; i < MRUList.Count; i++)
            {
                MRUList[i].Enabled = enabled;
            }
        }

        private void ShowAllLinks(bool show)
        {
            foreach (Control link in Controls)
            {
                LinkLabel isLink;
                isLink = link as LinkLabel;
                if (isLink != null)
                    if (isLink != lnkShowSamples)
                    {
                        if (isLink.Text != String.Empty)
                        {
                            isLink.Visible = show;
                        }
                    }
            }
            lblNewAppDivider.Visible = show;
            lblTourDivider.Visible = show;
            lblMRUDivider.Visible = show;
        }

        void ShowSamples(bool show)
        {
            if (show == cogSampleCodeCtl1.Visible) { return; }  // don't refresh constantly

            if (lnkShowSamples.Text.Contains(CogLocalizer.GetString(typeof(CogResourceKeys), "RkView")))
            {
                ShowAllLinks(false);
                Point temp = lblQBSamples.Location;
                temp.Y -= 4;
                lnkShowSamples.Location = temp;
                lblQBSamples.Visible = false;
                cogSampleCodeCtl1.Size = Size - _diff;
                cogSampleCodeCtl1.Visible = true;
                lnkShowSamples.Text = string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkShowJobs"), CogLocalizer.GetString(typeof(CogResourceKeys), "RkHide"));
            }
            else
            {
                ShowAllLinks(true);
                lnkShowSamples.Location = (Point)lnkShowSamples.Tag;
                lblQBSamples.Visible = true;
                cogSampleCodeCtl1.Visible = false;
                lnkShowSamples.Text = string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkShowJobs"), CogLocalizer.GetString(typeof(CogResourceKeys), "RkView"));
            }
            toolTip1.SetToolTip(lnkShowSamples, lnkShowSamples.Text);
        }

        private void lnkShowSamples_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ManagerEdit.ShowSample(lnkShowSamples.Text.Contains(CogLocalizer.GetString(typeof(CogResourceKeys), "RkView")));
        }

        private void lnkNewQBApplication_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ManagerEdit.NewQBApplication();
        }

        private void lnkHowTo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowHelp("VisionPro.Documentation.chm", "/html/aa87a13d-16c8-4114-ab52-0c470f732b1e.htm");
        }

        private void lnkTourVPro_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowHelp("VisionPro.Documentation.chm", "/html/a2341096-5fe7-4e6a-95cc-32b6bfbe4ba0.htm");
        }

        private void ShowHelp(string helpFileName, string keyWord)
        {
            CogBrowsigator.ShowHelpHelper(this, helpFileName, keyWord);
        }

        /// <summary>
        /// not used now
        /// </summary>
        private void ShowSampleLabels(bool state)
        {
            lblQBSamples.Visible = state;
            lnkShowSamples.Visible = state;
            cogSampleCodeCtl1.Visible = false;

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            ManagerEdit.ShowNavigator(false);
        }

        private void RecentMRU_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ManagerEdit.SaveAndLoadJobManager(((LinkLabel)sender).Text);
        }


        /// <summary>
        /// string for use across all samples
        /// </summary>
        private string htmlPath
        {
            get
            {
                string path = String.Empty;
                if (Environment.GetEnvironmentVariable("VPRO_ROOT") == null)
                {
                    path = Environment.GetEnvironmentVariable("ROOT_VX");
                }
                else { path = Environment.GetEnvironmentVariable("VPRO_ROOT"); }
                string fullPath = path + @"\Samples\Programming\programming_samples.html";
                return fullPath;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                ManagerEdit = null;
                if (!cogSampleCodeCtl1.IsDisposed)
                    cogSampleCodeCtl1.OnSampleSelection -= new CogSampleCodeCtl.SampleSelectionHandler(cogSampleCodeCtl1_OnSampleSelection);
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogNavigator));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.label1 = new System.Windows.Forms.Label();
            this.lblQBSamples = new System.Windows.Forms.Label();
            this.lblApplications = new System.Windows.Forms.Label();
            this.lblNewAppDivider = new System.Windows.Forms.Label();
            this.lblViewTutorial = new System.Windows.Forms.Label();
            this.lblTourDivider = new System.Windows.Forms.Label();
            this.lblRecentQBApplications = new System.Windows.Forms.Label();
            this.lblMRUDivider = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lnkHowTo = new System.Windows.Forms.LinkLabel();
            this.lnkTourVPro = new System.Windows.Forms.LinkLabel();
            this.lnkNewQBApplication = new System.Windows.Forms.LinkLabel();
            this.lnkShowSamples = new System.Windows.Forms.LinkLabel();
            this.cogSampleCodeCtl1 = new Cognex.VisionPro.ToolGroup.Implementation.Internal.CogSampleCodeCtl();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.toolStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.btnClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(274, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(62, 22);
            this.toolStripLabel1.Text = "Navigator";
            // 
            // btnClose
            // 
            this.btnClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClose.Image = global::Cognex.VisionPro.QuickBuild.Properties.Resources.delete;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(23, 22);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label1.Location = new System.Drawing.Point(2, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1291, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // lblQBSamples
            // 
            this.lblQBSamples.AutoEllipsis = true;
            this.lblQBSamples.AutoSize = true;
            this.lblQBSamples.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQBSamples.ForeColor = System.Drawing.Color.Maroon;
            this.lblQBSamples.Location = new System.Drawing.Point(2, 33);
            this.lblQBSamples.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lblQBSamples.Name = "lblQBSamples";
            this.lblQBSamples.Size = new System.Drawing.Size(183, 13);
            this.lblQBSamples.TabIndex = 8;
            this.lblQBSamples.Text = "QuickBuild sample applications";
            // 
            // lblApplications
            // 
            this.lblApplications.AutoEllipsis = true;
            this.lblApplications.AutoSize = true;
            this.lblApplications.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApplications.ForeColor = System.Drawing.Color.Maroon;
            this.lblApplications.Location = new System.Drawing.Point(3, 193);
            this.lblApplications.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblApplications.Name = "lblApplications";
            this.lblApplications.Size = new System.Drawing.Size(76, 13);
            this.lblApplications.TabIndex = 11;
            this.lblApplications.Text = "Applications";
            // 
            // lblNewAppDivider
            // 
            this.lblNewAppDivider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNewAppDivider.AutoSize = true;
            this.lblNewAppDivider.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNewAppDivider.Location = new System.Drawing.Point(3, 204);
            this.lblNewAppDivider.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblNewAppDivider.Name = "lblNewAppDivider";
            this.lblNewAppDivider.Size = new System.Drawing.Size(1291, 13);
            this.lblNewAppDivider.TabIndex = 9;
            this.lblNewAppDivider.Text = resources.GetString("lblNewAppDivider.Text");
            // 
            // lblViewTutorial
            // 
            this.lblViewTutorial.AutoEllipsis = true;
            this.lblViewTutorial.AutoSize = true;
            this.lblViewTutorial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblViewTutorial.ForeColor = System.Drawing.Color.Maroon;
            this.lblViewTutorial.Location = new System.Drawing.Point(2, 100);
            this.lblViewTutorial.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblViewTutorial.Name = "lblViewTutorial";
            this.lblViewTutorial.Size = new System.Drawing.Size(88, 13);
            this.lblViewTutorial.TabIndex = 14;
            this.lblViewTutorial.Text = "View a tutorial";
            // 
            // lblTourDivider
            // 
            this.lblTourDivider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTourDivider.AutoSize = true;
            this.lblTourDivider.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTourDivider.Location = new System.Drawing.Point(2, 111);
            this.lblTourDivider.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTourDivider.Name = "lblTourDivider";
            this.lblTourDivider.Size = new System.Drawing.Size(1291, 13);
            this.lblTourDivider.TabIndex = 12;
            this.lblTourDivider.Text = resources.GetString("lblTourDivider.Text");
            // 
            // lblRecentQBApplications
            // 
            this.lblRecentQBApplications.AutoEllipsis = true;
            this.lblRecentQBApplications.AutoSize = true;
            this.lblRecentQBApplications.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecentQBApplications.ForeColor = System.Drawing.Color.Maroon;
            this.lblRecentQBApplications.Location = new System.Drawing.Point(2, 261);
            this.lblRecentQBApplications.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblRecentQBApplications.Name = "lblRecentQBApplications";
            this.lblRecentQBApplications.Size = new System.Drawing.Size(225, 13);
            this.lblRecentQBApplications.TabIndex = 17;
            this.lblRecentQBApplications.Text = "Recently used QuickBuild applications";
            // 
            // lblMRUDivider
            // 
            this.lblMRUDivider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMRUDivider.AutoSize = true;
            this.lblMRUDivider.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblMRUDivider.Location = new System.Drawing.Point(2, 271);
            this.lblMRUDivider.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblMRUDivider.Name = "lblMRUDivider";
            this.lblMRUDivider.Size = new System.Drawing.Size(1291, 13);
            this.lblMRUDivider.TabIndex = 15;
            this.lblMRUDivider.Text = resources.GetString("lblMRUDivider.Text");
            // 
            // lnkHowTo
            // 
            this.lnkHowTo.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lnkHowTo.AutoEllipsis = true;
            this.lnkHowTo.AutoSize = true;
            this.lnkHowTo.Image = global::Cognex.VisionPro.QuickBuild.Properties.Resources.Help;
            this.lnkHowTo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkHowTo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkHowTo.Location = new System.Drawing.Point(4, 128);
            this.lnkHowTo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lnkHowTo.Name = "lnkHowTo";
            this.lnkHowTo.Padding = new System.Windows.Forms.Padding(20, 2, 2, 2);
            this.lnkHowTo.Size = new System.Drawing.Size(146, 17);
            this.lnkHowTo.TabIndex = 24;
            this.lnkHowTo.TabStop = true;
            this.lnkHowTo.Text = "How to use QuickBuild...";
            this.lnkHowTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkHowTo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHowTo_LinkClicked);
            // 
            // lnkTourVPro
            // 
            this.lnkTourVPro.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lnkTourVPro.AutoEllipsis = true;
            this.lnkTourVPro.AutoSize = true;
            this.lnkTourVPro.Image = global::Cognex.VisionPro.QuickBuild.Properties.Resources.Help;
            this.lnkTourVPro.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkTourVPro.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkTourVPro.Location = new System.Drawing.Point(4, 150);
            this.lnkTourVPro.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lnkTourVPro.Name = "lnkTourVPro";
            this.lnkTourVPro.Padding = new System.Windows.Forms.Padding(20, 2, 2, 2);
            this.lnkTourVPro.Size = new System.Drawing.Size(155, 17);
            this.lnkTourVPro.TabIndex = 13;
            this.lnkTourVPro.TabStop = true;
            this.lnkTourVPro.Text = " Take a tour of VisionPro...";
            this.lnkTourVPro.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkTourVPro.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTourVPro_LinkClicked);
            // 
            // lnkNewQBApplication
            // 
            this.lnkNewQBApplication.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lnkNewQBApplication.AutoEllipsis = true;
            this.lnkNewQBApplication.AutoSize = true;
            this.lnkNewQBApplication.Image = global::Cognex.VisionPro.QuickBuild.Properties.Resources.FileNew;
            this.lnkNewQBApplication.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkNewQBApplication.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkNewQBApplication.Location = new System.Drawing.Point(5, 221);
            this.lnkNewQBApplication.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lnkNewQBApplication.Name = "lnkNewQBApplication";
            this.lnkNewQBApplication.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lnkNewQBApplication.Size = new System.Drawing.Size(157, 13);
            this.lnkNewQBApplication.TabIndex = 10;
            this.lnkNewQBApplication.TabStop = true;
            this.lnkNewQBApplication.Text = "New QuickBuild application";
            this.lnkNewQBApplication.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkNewQBApplication.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNewQBApplication_LinkClicked);
            // 
            // lnkShowSamples
            // 
            this.lnkShowSamples.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lnkShowSamples.AutoEllipsis = true;
            this.lnkShowSamples.AutoSize = true;
            this.lnkShowSamples.Image = global::Cognex.VisionPro.QuickBuild.Properties.Resources.SampleCode;
            this.lnkShowSamples.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkShowSamples.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkShowSamples.Location = new System.Drawing.Point(4, 62);
            this.lnkShowSamples.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lnkShowSamples.Name = "lnkShowSamples";
            this.lnkShowSamples.Padding = new System.Windows.Forms.Padding(20, 2, 2, 2);
            this.lnkShowSamples.Size = new System.Drawing.Size(189, 17);
            this.lnkShowSamples.TabIndex = 4;
            this.lnkShowSamples.TabStop = true;
            this.lnkShowSamples.Text = "Show existing sample applications";
            this.lnkShowSamples.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkShowSamples.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowSamples_LinkClicked);
            // 
            // cogSampleCodeCtl1
            // 
            this.cogSampleCodeCtl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cogSampleCodeCtl1.BadFile = null;
            this.cogSampleCodeCtl1.BrowserCaption = "";
            this.cogSampleCodeCtl1.CategoryDescription = null;
            this.cogSampleCodeCtl1.DefaultDescription = null;
            this.cogSampleCodeCtl1.Location = new System.Drawing.Point(3, 59);
            this.cogSampleCodeCtl1.MainDirectory = "";
            this.cogSampleCodeCtl1.Name = "cogSampleCodeCtl1";
            this.cogSampleCodeCtl1.Size = new System.Drawing.Size(268, 476);
            this.cogSampleCodeCtl1.TabIndex = 23;
            this.cogSampleCodeCtl1.UnknownTopic = null;
            this.cogSampleCodeCtl1.Visible = false;
            this.cogSampleCodeCtl1.XMLFile = "";
            // 
            // CogNavigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.cogSampleCodeCtl1);
            this.Controls.Add(this.lnkHowTo);
            this.Controls.Add(this.lblRecentQBApplications);
            this.Controls.Add(this.lblMRUDivider);
            this.Controls.Add(this.lblViewTutorial);
            this.Controls.Add(this.lnkTourVPro);
            this.Controls.Add(this.lblTourDivider);
            this.Controls.Add(this.lblApplications);
            this.Controls.Add(this.lnkNewQBApplication);
            this.Controls.Add(this.lblNewAppDivider);
            this.Controls.Add(this.lblQBSamples);
            this.Controls.Add(this.lnkShowSamples);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.MaximumSize = new System.Drawing.Size(800, 1200);
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "CogNavigator";
            this.Size = new System.Drawing.Size(274, 538);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
