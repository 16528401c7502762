/*
 * An editor control for a user tool that shows the tool's child-tool collection in a tree on a
 * settings tab, with two extra toolbar buttons: a toggle for a floating toolbox window and a
 * scripting button. When the edited subject changes, the tree receives the subject's Tools
 * collection and its disabled sub-tool list, and an open toolbox window is pointed at the new
 * subject or closed. Toolbar clicks arriving on a thread other than the sync object's own thread
 * run only if a non-blocking lock succeeds. The toolbox window is created on demand; its Closed
 * handler disposes it and releases the toggle, so the next press builds a new window. A static
 * helper fills a tool's default input and output terminals from attributes on its type.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.ToolGroup;
    using Cognex.VisionPro.Core;
    using Cognex.VisionPro.Implementation.Internal;

    [Obsolete("This class is obsolete.  Please use " + nameof(CogUserToolEditV2) + " instead.")]
    public class CogUserToolEdit : CogToolEditControlBase
    {
        #region Constructors
        public CogUserToolEdit()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Both buttons are inserted at the same index, so the second insert pushes the first
            // one right: the final order is floating results, Script, Toolbox.
            toolBar1.Buttons.Insert(toolBar1.Buttons.IndexOf(tbbFloatingResults) + 1, tbbToolbox);
            toolBar1.Buttons.Insert(toolBar1.Buttons.IndexOf(tbbFloatingResults) + 1, tbbScript);

            Controls.SetChildIndex(splitter, Controls.IndexOf(cogToolDisplay1) + 1); // Splitter must be immediately right of the Tool display - otherwise painting is messed up.
            // The settings tab holds this label and the tree, both docked to fill the tab; hiding
            // the label leaves the tree visible.
            securityViolationMessage.Visible = false;

            // Get localized text for this form's controls.
            tabPageSettings.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RktabPageSettingsGUI");
            securityViolationMessage.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RksecurityViolationMessage");
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Reading this gives the toggle's pushed state. Setting it also opens or closes the window
        /// through OnToolboxClick; in design mode it only pushes the button.
        /// </summary>
        [DefaultValue(false)]
        public bool ToolboxVisible
        {
            get
            {
                return tbbToolbox.Pushed;
            }
            set
            {
                tbbToolbox.Pushed = value;
                OnToolboxClick(value);
            }
        }

        /// <summary>
        /// Each set is forwarded to the tree right away, so the tree and this property always hold
        /// the same customizer.
        /// </summary>
        public ICogContextMenuCustomizer ContextMenuCustomizer
        {
            get
            {
                return mCustomizer;
            }
            set
            {
                mCustomizer = value;
                Tree.Customizer = mCustomizer;
            }
        }

        /// <summary>
        /// This is a typed view of the base subject; the cast throws if the base holds a subject
        /// that is not a CogUserTool.
        /// </summary>
        [DefaultValue(null)]
        protected CogUserTool Subject
        {
            get { return (CogUserTool)base.GetSubject(); }
            set { base.SetSubject(value); }
        }
        #endregion

        #region Public Methods
        #region SelectItems
        public void SelectItems(ICollection items, bool deselectOthers)
        {
            Tree.SelectItems(items, deselectOthers);
        }
        #endregion
        #endregion

        #region Protected Methods
        #region Dispose
        /// <summary>
        /// Closing the toolbox raises its Closed event, whose handler disposes it and clears the
        /// field. Clearing Subject then detaches the tree from the tool before the base class
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (floatingToolbox_ != null)
                    floatingToolbox_.Close();
                floatingToolbox_ = null;

                Subject = null;

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region OnToolboxClick
        /// <summary>
        /// Pressed at run time: reuses or creates the window, points it at the subject, and places
        /// it just left of the parent form with both coordinates clamped at 0. For example, a
        /// parent with Left 100 and a toolbox 250 wide gives x = -150, so Left becomes 0; a parent
        /// with Left 600 gives Left 350.
        /// </summary>
        protected virtual void OnToolboxClick(bool pressed)
        {
            if (pressed)
            {
                if (!DesignMode)
                {
                    if (floatingToolbox_ == null)
                    {
                        floatingToolbox_ = new CogFloatingToolbox();
                        floatingToolbox_.Closed += new System.EventHandler(floatingToolbox__Closed);
                    }
                    // The toolbox's subject is null when the tool does not implement
                    // ICogQueryContainerSupport.
                    floatingToolbox_.Subject = Subject as ICogQueryContainerSupport;

                    // ParentForm is null while the control is not yet on a form, so OnLoad calls
                    // this method again once it is.
                    if (ParentForm != null)
                    {
                        floatingToolbox_.Owner = ParentForm;
                        floatingToolbox_.StartPosition = FormStartPosition.Manual;
                        int x = (ParentForm.Left - floatingToolbox_.Width);
                        floatingToolbox_.Left = x > 0 ? x : 0;
                        floatingToolbox_.Top = ParentForm.Top > 0 ? ParentForm.Top : 0;
                    }
                    else
                        floatingToolbox_.StartPosition = FormStartPosition.WindowsDefaultLocation;

                    floatingToolbox_.Show();
                }
            }
            else
            {
                // Not pressed: closing the window triggers floatingToolbox__Closed, which disposes
                // it.
                if (floatingToolbox_ != null)
                    floatingToolbox_.Close();
            }
        }
        #endregion

        #region OnButtonClick
        protected override void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // If SyncObject is null, or we are on its own thread, no lock is taken. On another
            // thread a failed TryLock drops the click silently. The finally block unlocks only a
            // lock this call took.
            bool myLockWasTaken = false;
            // If we are accessing this control from a separate thread, lock the sync object.
            // If another thread can't get the lock, just return.
            if (SyncObject != null && SyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                myLockWasTaken = SyncObject.TryLock();

                if (!myLockWasTaken)
                    return;
            }
            try
            {
                // The tags come from InitializeComponent: "Toolbox" for the toggle and "Scripting"
                // for the script button.
                switch ((string)e.Button.Tag)
                {
                    case "Toolbox":
                        OnToolboxClick(e.Button.Pushed);
                        break;
                    case "Scripting":
                        // Subject is not null here, because the script button is enabled only at
                        // design time or when a subject exists.
                        if (Subject.Script == null)
                        {
                            MenuItem miCSharp = new MenuItem("C# Script");
                            MenuItem miVB = new MenuItem("VB Script");
                            MenuItem[] allMI = { miCSharp, miVB };
                            ContextMenu cMenu = new ContextMenu(allMI);

                            miCSharp.Click += new EventHandler(miCSharp_Click);
                            miVB.Click += new EventHandler(miVB_Click);

                            // Anchoring the menu at the button's left and bottom edges makes it
                            // drop down below the button.
                            cMenu.Show(e.Button.Parent, new Point(e.Button.Rectangle.Left, e.Button.Rectangle.Bottom));
                        }
                        else
                            Subject.EditExistingScript();

                        break;
                    default:
                        base.toolBar1_ButtonClick(sender, e);
                        break;
                }
            }
            finally
            {
                if (myLockWasTaken)
                    SyncObject.Unlock();
            }
        }
        #endregion

        #region OnSubjectChanged
        protected override void OnSubjectChanged(EventArgs e)
        {
            // The license message is hidden on every subject change, whether or not a subject is
            // present.
            securityViolationMessage.Visible = false;
            if (Subject == null)
            {
                if (floatingToolbox_ != null)
                    floatingToolbox_.Close();

                Tree.Subject = null;
                Tree.DisabledTools = null;
            }
            else
            {
                // Tools is read through reflection, so a non-public property is found as well. The
                // call throws if the property is missing or is not a CogToolCollection.
                Tree.Subject = (CogToolCollection)Subject.GetType().InvokeMember("Tools", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, Subject, null);
                Tree.DisabledTools = CogUserTool.GetDisabledSubTools(Subject);
                if (floatingToolbox_ != null)
                    floatingToolbox_.Subject = Subject as ICogQueryContainerSupport;
            }

            // In the designer the buttons stay enabled even without a subject.
            tbbToolbox.Enabled = DesignMode || Subject != null;
            tbbScript.Enabled = DesignMode || Subject != null;
            base.OnSubjectChanged(e);
        }
        #endregion

        #region OnLoad
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnToolboxClick(tbbToolbox.Pushed); // We need to do this here, because Controls constructed dynamically do not have an OwnerForm in their constructor.
        }
        #endregion

        #region OnLocalDisplayVisibleChanging
        /// <summary>
        /// When the local display is visible, the splitter is hidden and the tab panel fills the
        /// control; otherwise the panel docks left and the splitter shows.
        /// </summary>
        protected override void OnLocalDisplayVisibleChanging()
        {
            splitter.Visible = !LocalDisplayVisible;
            panelForTabControl.Dock = LocalDisplayVisible ? DockStyle.Fill : DockStyle.Left;
            base.OnLocalDisplayVisibleChanging();
        }
        #endregion

        /// <summary>
        /// Keeps the tree's ToolSyncObject equal to this control's SyncObject, so the tree can pass
        /// it on to each tool node.
        /// </summary>
        protected override void OnSyncObjectChanged()
        {
            Tree.ToolSyncObject = SyncObject;
            base.OnSyncObjectChanged();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Designer layout. The display sits right of the tab panel, and both new buttons start
        /// disabled until a subject arrives.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CogUserToolEdit));
            this.Tree = new Cognex.VisionPro.Implementation.Internal.CogUserToolTreeView();
            this.splitter = new System.Windows.Forms.Splitter();
            this.tbbToolbox = new System.Windows.Forms.ToolBarButton();
            this.tbbScript = new System.Windows.Forms.ToolBarButton();
            this.securityViolationMessage = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).BeginInit();
            this.tabPageSettings.SuspendLayout();
            this.panelForTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).BeginInit();
            this.SuspendLayout();
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(3, 393);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(805, 17);
            // 
            // toolBar1
            // 
            this.toolBar1.Location = new System.Drawing.Point(3, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.Size = new System.Drawing.Size(805, 29);
            // 
            // cogToolDisplay1
            // 
            this.cogToolDisplay1.Location = new System.Drawing.Point(395, 29);
            this.cogToolDisplay1.Name = "cogToolDisplay1";
            this.cogToolDisplay1.Size = new System.Drawing.Size(413, 364);
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(392, 364);
            // 
            // imlButtons
            // 
            this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
            // 
            // tbbSave
            // 
            this.tbbSave.Enabled = true;
            // 
            // tbbSaveAs
            // 
            this.tbbSaveAs.Enabled = true;
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.securityViolationMessage);
            this.tabPageSettings.Controls.Add(this.Tree);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Size = new System.Drawing.Size(384, 338);
            this.tabPageSettings.Text = "Tools";
            // 
            // panelForTabControl
            // 
            this.panelForTabControl.Location = new System.Drawing.Point(3, 29);
            this.panelForTabControl.Name = "panelForTabControl";
            this.panelForTabControl.Size = new System.Drawing.Size(392, 364);
            // 
            // sbPanelProcessingTime
            // 
            this.sbPanelProcessingTime.Text = "";
            // 
            // sbPanelTotalTime
            // 
            this.sbPanelTotalTime.Text = "";
            // 
            // Tree
            // 
            this.Tree.AllowDrop = true;
            this.Tree.DisabledTools = null;
            this.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tree.Location = new System.Drawing.Point(0, 0);
            this.Tree.Name = "Tree";
            this.Tree.Size = new System.Drawing.Size(384, 338);
            this.Tree.TabIndex = 0;
            this.Tree.ToolSyncObject = null;
            // 
            // splitter
            // 
            this.splitter.Location = new System.Drawing.Point(0, 0);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(3, 410);
            this.splitter.TabIndex = 5;
            this.splitter.TabStop = false;
            // 
            // tbbToolbox
            // 
            this.tbbToolbox.Enabled = false;
            this.tbbToolbox.ImageIndex = 11;
            this.tbbToolbox.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbToolbox.Tag = "Toolbox";
            // 
            // tbbScript
            // 
            this.tbbScript.Enabled = false;
            this.tbbScript.ImageIndex = 17;
            this.tbbScript.Tag = "Scripting";
            // 
            // securityViolationMessage
            // 
            this.securityViolationMessage.BackColor = System.Drawing.SystemColors.Window;
            this.securityViolationMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.securityViolationMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.securityViolationMessage.Location = new System.Drawing.Point(0, 0);
            this.securityViolationMessage.Name = "securityViolationMessage";
            this.securityViolationMessage.Size = new System.Drawing.Size(384, 338);
            this.securityViolationMessage.TabIndex = 1;
            this.securityViolationMessage.Text = "The license bit for this control is not enabled.  Please contact Cognex for assis" +
    "tance.";
            // 
            // CogUserToolEdit
            // 
            this.AllowDrop = true;
            this.Controls.Add(this.splitter);
            this.Name = "CogUserToolEdit";
            this.Size = new System.Drawing.Size(808, 410);
            this.Controls.SetChildIndex(this.splitter, 0);
            this.Controls.SetChildIndex(this.statusBar1, 0);
            this.Controls.SetChildIndex(this.toolBar1, 0);
            this.Controls.SetChildIndex(this.panelForTabControl, 0);
            this.Controls.SetChildIndex(this.cogToolDisplay1, 0);
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).EndInit();
            this.tabPageSettings.ResumeLayout(false);
            this.panelForTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The attribute lookup passes inherit false, so only attributes declared on the tool's own
        /// type count. Each index must lie in 0 to count-1 and appear once, so every slot ends up
        /// filled. For example, three attributes with indices 0, 2, 1 give a three-name array; an
        /// index of 3 or a second index 1 throws.
        /// </summary>
        internal static void InitializeDefaultToolTerminals(ICogTool tool)
        {
            if (tool == null)
                throw new ArgumentNullException("tool");

            // Input terminals
            object[] ftAttributes = tool.GetType().GetCustomAttributes(typeof(CogDefaultToolInputTerminalAttribute), false);
            string[] allTerminalNames = new string[ftAttributes.Length];
            for (int j = 0; j < allTerminalNames.Length; j++)
                allTerminalNames[j] = null;
            foreach (CogDefaultToolInputTerminalAttribute A in ftAttributes)
            {
                if ((A.Index < 0) || (A.Index >= allTerminalNames.Length))
                    throw new ApplicationException(A.Index < 0 ? CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkinputTerminalAttributes11") : CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkinputTerminalAttributes12"));
                if (allTerminalNames[A.Index] != null)
                    throw new ApplicationException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkinputTerminalAttributes13"), A.Index.ToString()));
                allTerminalNames[A.Index] = CogToolTerminals.FormatTerminal(A.Name, A.Path);
            }
            CogToolTerminals.SetToolInputTerminals(tool, allTerminalNames);

            // Output terminals
            ftAttributes = tool.GetType().GetCustomAttributes(typeof(CogDefaultToolOutputTerminalAttribute), false);
            allTerminalNames = new string[ftAttributes.Length];
            for (int j = 0; j < allTerminalNames.Length; j++)
                allTerminalNames[j] = null;
            foreach (CogDefaultToolOutputTerminalAttribute A in ftAttributes)
            {
                if ((A.Index < 0) || (A.Index >= allTerminalNames.Length))
                    throw new ApplicationException(A.Index < 0 ? CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkinputTerminalAttributes14") : CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkinputTerminalAttributes15"));
                if (allTerminalNames[A.Index] != null)
                    throw new ApplicationException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkinputTerminalAttributes16"), A.Index.ToString()));
                allTerminalNames[A.Index] = CogToolTerminals.FormatTerminal(A.Name, A.Path);
            }
            CogToolTerminals.SetToolOutputTerminals(tool, allTerminalNames);
        }

        /// <summary>
        /// Releasing the toggle here keeps the button in step when the user closes the window with
        /// its own close box.
        /// </summary>
        private void floatingToolbox__Closed(object sender, EventArgs e)
        {
            floatingToolbox_.Dispose();
            floatingToolbox_ = null;
            tbbToolbox.Pushed = false;
        }

        /// <summary>
        /// The new script is opened in the editor right away; the VB handler below works the same
        /// way.
        /// </summary>
        private void miCSharp_Click(object sender, EventArgs e)
        {
            Subject.CreateNewScript(CogScriptLanguageConstants.CSharp);
            Subject.EditExistingScript();
        }

        private void miVB_Click(object sender, EventArgs e)
        {
            Subject.CreateNewScript(CogScriptLanguageConstants.VB);
            Subject.EditExistingScript();
        }
        #endregion
        #region Private Fields
        /// <summary>
        /// The tree on the settings tab; it shows the subject's child tools.
        /// </summary>
        CogUserToolTreeView Tree;
        private System.Windows.Forms.Splitter splitter;
        ICogContextMenuCustomizer mCustomizer = null;
        System.ComponentModel.Container components = null;
        #endregion

        #region Protected Fields
        protected System.Windows.Forms.ToolBarButton tbbToolbox;
        protected System.Windows.Forms.ToolBarButton tbbScript;
        System.Windows.Forms.Label securityViolationMessage;

        #endregion
        #region Protected Fields
        /// <summary>
        /// Null whenever no toolbox window exists.
        /// </summary>
        protected CogFloatingToolbox floatingToolbox_;

        #endregion

    }
}
