using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.Implementation.Internal;
using System.Collections.Generic;
namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogUserToolEditV2 : Cognex.VisionPro.CogToolEditControlBaseV2
    {
        private CogUserToolEditV2.CogUserToolTreeViewV2 Tree;

        // Toolbar buttons
        protected ToolBarButton tbbToolbox;
        protected ToolBarButton tbbScript;

        private Label securityViolationMessage;

        // Floating windows
        protected CogFloatingToolbox floatingToolbox_;

        private System.ComponentModel.IContainer components;

        protected TabPage tpgGraphics;
        private GroupBox grpResults;
        private CheckBox chkShowSharedGraphics;
        private CheckBox chkShowCompositeGraphics;

        private ICogGate mShowGraphicsGate; // NCR Gates

        #region Construction

        public CogUserToolEditV2()
            : this(false)
        {}

        internal CogUserToolEditV2(bool hasFloatingResults) : base(hasFloatingResults)
        {
            InitializeComponent();
            tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbFloatingResults) + 1, tbbToolbox);
            tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbFloatingResults) + 1, tbbScript);

            RegisterComponent(this.Tree);
            securityViolationMessage.Visible = !CogLicense.IsLicenseEnabled(CogLicenseConstants.MultipleTools, false);

            LocalizeGUI();
            ApplySizeRestrictions();

            // NCR Gates
            mShowGraphicsGate = new CogGate(this, Subject, new string[] { "LastRunRecordEnable" });
            mShowGraphicsGate.Changed += new CogChangedEventHandler(ShowGraphicsGate_Changed);
        }

        #endregion

        #region Public Methods

        [DefaultValue(false)]
        public bool ToolboxVisible
        {
            get { return tbbToolbox.Pushed; }
            set
            {
                tbbToolbox.Pushed = value;
                OnToolboxClick(value);
            }
        }

        private ICogContextMenuCustomizer mCustomizer;
        public ICogContextMenuCustomizer ContextMenuCustomizer
        {
            get { return mCustomizer; }
            set
            {
                mCustomizer = value;
                Tree.Customizer = mCustomizer;
            }
        }

        public bool ShowNodeToolTips
        {
            get { return Tree.ShowNodeToolTips; }
            set { Tree.ShowNodeToolTips = value; }
        }

        [DefaultValue((string)null)]
        protected CogUserTool Subject
        {
            set
            {
                SetSubject(value);
            }
            get
            {
                return (CogUserTool)GetSubject();
            }
        }

        public void SelectItems(ICollection items, bool deselectOthers)
        {
            Tree.SelectItems(items, deselectOthers);
        }

        #endregion

        #region Implementation

        protected virtual void OnToolboxClick(bool pressed)
        {
            if (pressed)
            {
                if (!DesignMode)
                    OpenFloatingToolbox();
            }
            else
            {
                CloseFloatingToolbox();
            }
        }

        // the control is created with the empty string tag
        protected override void tbrButtons_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            switch ((string)e.Button.Tag)
            {
                case "Toolbox":
                    OnToolboxClick(e.Button.Pushed);
                    break;
                case "Scripting":
                    if (Subject.Script == null)
                    {
                        // create the context menu
                        MenuItem c_sharpItem = new MenuItem("C# Script");
                        MenuItem vbScriptItem = new MenuItem("VB Script");
                        MenuItem [] items = {c_sharpItem, vbScriptItem};
                        ContextMenu newScriptContextMenu = new ContextMenu(items);

                        // register with the menu items
                        c_sharpItem.Click += new EventHandler(miCSharp_Click);
                        vbScriptItem.Click += new EventHandler(miVB_Click); 

                        // show it
                        newScriptContextMenu.Show(e.Button.Parent, new Point(e.Button.Rectangle.Left, e.Button.Rectangle.Bottom));                            

                        UpdateFormIconForScripting();
                    }
                    else
                    {
                        // edit the script
                        Subject.EditExistingScript();
                        UpdateFormIconForScripting();
                    }
                    break;
                default:
                    base.tbrButtons_ButtonClick(sender, e);
                    break;
            }
        }

        protected override void OnSubjectChanged(System.EventArgs e)
        {
            // This prevents the user from gaining access even before they open the control, regardless of any properties
            // set to duplicate the messages that we would otherwise normally show. (CR 96578)
            if (CogLicense.IsLicenseEnabled(CogLicenseConstants.MultipleTools, false) == false)
            {
                securityViolationMessage.Visible = true;

                if (Subject != null)
                {
                    this.Subject = null;
                    return;
                }
            }
            else
            {
                securityViolationMessage.Visible = false;
            }

            // propagate subject down to components
            if (Subject == null)
            {
                if (floatingToolbox_ != null)
                    floatingToolbox_.Close();

                Tree.Subject = null;
                Tree.DisabledTools = null;
            }
            else
            {
                Tree.Subject = (CogToolCollection)Subject.GetType().InvokeMember("Tools", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, Subject, null);
                Tree.DisabledTools = CogUserTool.GetDisabledSubTools(Subject);

                if (floatingToolbox_ != null) floatingToolbox_.Subject = Subject as ICogQueryContainerSupport;
            }
            tbbToolbox.Enabled = (DesignMode || (Subject != null)) && (!(SubjectInUse) || EnableDelegateQueuing); 
            tbbScript.Enabled = (DesignMode || (Subject != null)) && (!SubjectInUse);

            base.OnSubjectChanged(e);
        }

        protected override void SubjectInUseChanged()
        {
            tbbToolbox.Enabled = (DesignMode || (Subject != null)) && (!(SubjectInUse) || EnableDelegateQueuing);
            tbbScript.Enabled = (DesignMode || (Subject != null)) && (!SubjectInUse);                              
            base.SubjectInUseChanged();
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            // NCR Gates
            if (mShowGraphicsGate != null)
                mShowGraphicsGate.Subject = Subject;
        }

        protected override void EnableDelegateQueuingChanged()
        {
            tbbToolbox.Enabled = (this.DesignMode || (this.Subject != null)) && (!(this.SubjectInUse) || this.EnableDelegateQueuing);
            base.EnableDelegateQueuingChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            // handle restoration of toolbox state
            base.OnLoad(e);
            OnToolboxClick(tbbToolbox.Pushed);
        }

        protected override int BoundsCoreMinWidth()
        {
            return 100;
        }

        void floatingToolbox__Closed(object sender, EventArgs e)
        {
            UnregisterComponent(floatingToolbox_);
            floatingToolbox_.Dispose();
            floatingToolbox_ = null;
            tbbToolbox.Pushed = false;
        }

        private void miCSharp_Click(object sender, EventArgs e)
        {
            try
            {
                Subject.CreateNewScript(CogScriptLanguageConstants.CSharp);
                UpdateFormIconForScripting();
                Subject.EditExistingScript();
                UpdateFormIconForScripting();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error creating new script: " + ex.Message);
            }
        }

        private void miVB_Click(object sender, EventArgs e)
        {
            try
            {
                Subject.CreateNewScript(CogScriptLanguageConstants.VB);
                UpdateFormIconForScripting();
                Subject.EditExistingScript();
                UpdateFormIconForScripting();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error creating new script: " + ex.Message);
            }
        }

        protected override void OnProtectedChanged(bool isProtected)
        {
            base.OnProtectedChanged(isProtected);

            tbbToolbox.Enabled = (this.DesignMode || (this.Subject != null)) && (!(this.SubjectInUse) || this.EnableDelegateQueuing) && !isProtected;
            tbbScript.Enabled = (this.DesignMode || (this.Subject != null)) && (!this.SubjectInUse) && !isProtected;
        }

        /// <summary>
        /// Sets the V1.2 style CogSyncObject that is propagated to all the tools in the collection.
        /// </summary>
        /// <param name="syncObject"></param>
        protected void SetV1SyncObject(CogSyncObject syncObject)
        {
            Tree.ToolSyncObject = syncObject;
        }

        /// <summary>
        /// Gets the V1.2 style CogSyncObject that is propagated to all the tools in the collection.
        /// </summary>
        protected CogSyncObject GetV1SyncObject()
        {
            return Tree.ToolSyncObject;
        }

        internal static void InitializeDefaultToolTerminals(ICogTool tool)
        {
            if (tool == null)
            {
                throw new ArgumentNullException("tool");
            }

            Type type = tool.GetType();

            object[] attrs = type.GetCustomAttributes(typeof(CogDefaultToolInputTerminalAttribute), false);
            string[] terminals = new string[attrs.Length];
            for (int i = 0; i < terminals.Length; i++)
            {
                terminals[i] = null;
            }

            foreach (object attr in attrs)
            {
                CogDefaultToolInputTerminalAttribute input = (CogDefaultToolInputTerminalAttribute)attr;
                if (input.Index < 0 || input.Index >= terminals.Length)
                {
                    throw new ApplicationException(input.Index < 0 ? CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RkinputTerminalAttributes11") : CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RkinputTerminalAttributes12"));
                }

                if (terminals[input.Index] != null)
                {
                    throw new ApplicationException(string.Format(CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RkinputTerminalAttributes13"), input.Index.ToString()));
                }

                terminals[input.Index] = CogToolTerminals.FormatTerminal(input.Name, input.Path);
            }

            CogToolTerminals.SetToolInputTerminals(tool, terminals);

            attrs = type.GetCustomAttributes(typeof(CogDefaultToolOutputTerminalAttribute), false);
            terminals = new string[attrs.Length];
            for (int i = 0; i < terminals.Length; i++)
            {
                terminals[i] = null;
            }

            foreach (object attr in attrs)
            {
                CogDefaultToolOutputTerminalAttribute output = (CogDefaultToolOutputTerminalAttribute)attr;
                if (output.Index < 0 || output.Index >= terminals.Length)
                {
                    throw new ApplicationException(output.Index < 0 ? CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RkinputTerminalAttributes14") : CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RkinputTerminalAttributes15"));
                }

                if (terminals[output.Index] != null)
                {
                    throw new ApplicationException(string.Format(CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RkinputTerminalAttributes16"), output.Index.ToString()));
                }

                terminals[output.Index] = CogToolTerminals.FormatTerminal(output.Name, output.Path);
            }

            CogToolTerminals.SetToolOutputTerminals(tool, terminals);
        }

        private void LocalizeGUI()
        {
            this.tpgSettings.Text = CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RktabPageSettingsGUI");
            this.tpgGraphics.Text = CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RktabPageGraphicsGUI");
            this.securityViolationMessage.Text = CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RksecurityViolationMessage");
            this.grpResults.Text = CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RkGroupResults");
            this.chkShowCompositeGraphics.Text = CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RkShowCompositeGraphics");
            this.chkShowSharedGraphics.Text = CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RkShowSharedGraphics");

            this.mToolTips.SetToolTip(this.chkShowCompositeGraphics, CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RkShowCompositeGraphicsTip"));
            this.mToolTips.SetToolTip(this.chkShowSharedGraphics, CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "RkShowSharedGraphicsTip"));
        }

        private void ApplySizeRestrictions()
        {
            // This changes the size requirements for the user tool, based on the display items as localized.
            List<Control> CogEditItemList = new List<Control>()
            {
                this.chkShowCompositeGraphics,
                this.chkShowSharedGraphics
            };

            int maxControlRightEdge = 0;
            foreach (Control item in CogEditItemList)
            {
                int controlRightEdge = item.Location.X + item.Size.Width;
                if (controlRightEdge > maxControlRightEdge)
                    maxControlRightEdge = controlRightEdge;
            }

            int contentXBuffer = 30;
            int targetControlRightEdge = maxControlRightEdge + contentXBuffer;
            int targetControlBottomEdgeBuffer = 30;
            int endTheTab = this.grpResults.Location.Y + grpResults.Size.Height + targetControlBottomEdgeBuffer;

            // Apply the needed size.
            Size currentMinimumSize = this.tabControl.MinimumSize;
            if (currentMinimumSize.Width < targetControlRightEdge || currentMinimumSize.Height < endTheTab)
                this.tabControl.MinimumSize = new Size(Math.Max(currentMinimumSize.Width, targetControlRightEdge), Math.Max(currentMinimumSize.Height, endTheTab));
 
        }

        private void OpenFloatingToolbox()
        {
            if (floatingToolbox_ == null)
            {
                floatingToolbox_ = new CogFloatingToolbox(this.SubjectInUse, this.EnableDelegateQueuing);
                RegisterComponent(floatingToolbox_);
                floatingToolbox_.Closed += new System.EventHandler(floatingToolbox__Closed);
            }
            floatingToolbox_.Subject = Subject as ICogQueryContainerSupport;

            if (this.ParentForm != null)
            {
                floatingToolbox_.Owner = this.ParentForm;
                floatingToolbox_.StartPosition = FormStartPosition.Manual;
                int l = this.ParentForm.Left - floatingToolbox_.Width;
                floatingToolbox_.Left = (l > 0) ? l : 0;
                floatingToolbox_.Top = (this.ParentForm.Top > 0) ? this.ParentForm.Top : 0;
            }
            else
            {
                floatingToolbox_.StartPosition = FormStartPosition.WindowsDefaultLocation;
            }

            floatingToolbox_.Show();
        }

        private void CloseFloatingToolbox()
        {
            if (floatingToolbox_ != null)
            {
                floatingToolbox_.Close();
            }
        }

        private void SetParentFormIcon(Icon ico)
        {
            if (this.ParentForm != null)
                this.ParentForm.Icon = ico;
        }

        private void ShowGraphicsGate_Changed(object sender, CogChangedEventArgs e)
        {
            RefreshConnectivityEnablement();
        }

        private void RefreshConnectivityEnablement()
        {
            if (Subject != null)
            {
                if ((Subject.LastRunRecordEnable & CogUserToolLastRunRecordConstants.CompositeSubToolRecords) == 0)
                {
                    mPropertyProvider.SetForceDisabled(this.chkShowSharedGraphics, true);
                }
                else
                {
                    mPropertyProvider.SetForceDisabled(this.chkShowSharedGraphics, false);
                }
            }
        }



        internal void UpdateFormIconForScripting()
        {
            if (this.GetType() == typeof(ToolBlock.CogToolBlockEditV2))
            {
                //This will update the head form icon when this tool block has script
                ToolBlock.CogToolBlock toolBlock = this.Subject as ToolBlock.CogToolBlock;
                if (Subject != null)
                {
                    if (Subject.Script != null)
                    {
                        if (Subject.Script.Language == CogScriptLanguageConstants.CSharp)
                            SetParentFormIcon(ToolGroup.Properties.Resources.CogToolBlockCS);
                        if (Subject.Script.Language == CogScriptLanguageConstants.VB)
                            SetParentFormIcon(ToolGroup.Properties.Resources.CogToolBlockVB);
                    }
                    else
                        SetParentFormIcon(ToolGroup.Properties.Resources.CogToolBlock);
                }
                else
                    SetParentFormIcon(ToolGroup.Properties.Resources.CogToolBlock);
            }

            if (this.GetType() == typeof(CogToolGroupEditV2))
            {
                //This will update the head form icon when this tool group has script
                CogToolGroup toolGroup = this.Subject as CogToolGroup;
                if (Subject != null)
                {
                    if (Subject.Script != null)
                    {
                        if (Subject.Script.Language == CogScriptLanguageConstants.CSharp)
                            SetParentFormIcon(ToolGroup.Properties.Resources.CogToolGroupCS);
                        if (Subject.Script.Language == CogScriptLanguageConstants.VB)
                            SetParentFormIcon(ToolGroup.Properties.Resources.CogToolGroupVB);
                    }
                    else
                        SetParentFormIcon(ToolGroup.Properties.Resources.CogToolGroup);

                }
                else
                    SetParentFormIcon(ToolGroup.Properties.Resources.CogToolGroup);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (floatingToolbox_ != null)
                {
                    floatingToolbox_.Close();
                    floatingToolbox_ = null;
                }
                // Do NCR Gates
                mShowGraphicsGate.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private class CogUserToolTreeViewV2 : CogToolCollectionEditV2
        {
            private CogSyncObject _toolSyncObject;

            // Added to facilitate a "enable tool" context menu
            private CogToolCollection disabledTools_;

            public CogUserToolTreeViewV2()
            {
                toolTree_.Nodes.InsertedItem += new CogTreeNodeCollectionInsertEventHandler(Nodes_InsertedItem);
                toolTree_.Nodes.RemovedItem += new CogTreeNodeCollectionRemoveEventHandler(Nodes_RemovedItem);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing && disabledTools_ != null)
                {
                    disabledTools_.Cleared -= new EventHandler(disabledTools_Cleared);
                    disabledTools_.InsertedItem -= new CogCollectionInsertEventHandler(disabledTools_InsertedItem);
                    disabledTools_.RemovedItem -= new CogCollectionRemoveEventHandler(disabledTools_RemovedItem);
                    disabledTools_.ReplacedItem -= new CogCollectionReplaceEventHandler(disabledTools_ReplacedItem);
                }
                base.Dispose(disposing);
            }

            public CogSyncObject ToolSyncObject
            {
                get
                {
                    return _toolSyncObject;
                }
                set
                {
                    this.OnToolSyncObjectChanging();
                    _toolSyncObject = value;
                    this.OnToolSyncObjectChanged();
                }
            }

            public CogToolCollection DisabledTools
            {
                get 
                {
                    return disabledTools_;
                }
                set
                {
                    if (value != this.disabledTools_)
                    {
                        if (this.disabledTools_ != null)
                        {
                            this.disabledTools_.Cleared -= new EventHandler(disabledTools_Cleared);
                            this.disabledTools_.InsertedItem -= new CogCollectionInsertEventHandler(disabledTools_InsertedItem);
                            this.disabledTools_.RemovedItem -= new CogCollectionRemoveEventHandler(disabledTools_RemovedItem);
                            this.disabledTools_.ReplacedItem -= new CogCollectionReplaceEventHandler(disabledTools_ReplacedItem);
                        }

                        this.disabledTools_ = value;

                        if (this.disabledTools_ != null)
                        {
                            this.disabledTools_.Cleared += new EventHandler(disabledTools_Cleared);
                            this.disabledTools_.InsertedItem += new CogCollectionInsertEventHandler(disabledTools_InsertedItem);
                            this.disabledTools_.RemovedItem += new CogCollectionRemoveEventHandler(disabledTools_RemovedItem);
                            this.disabledTools_.ReplacedItem += new CogCollectionReplaceEventHandler(disabledTools_ReplacedItem);
                        }

                        foreach (CogTreeNode node in toolTree_.Nodes)
                        {
                            if (node is CogToolNode)
                            {
                                CogToolNode toolNode = (CogToolNode)node;
                                toolNode.ToolEnabled = (this.disabledTools_ == null || ! this.disabledTools_.Contains(toolNode.Tool));
                            }
                        }
                    }
                }
            }

            protected virtual void OnToolSyncObjectChanging()
            { }
            protected virtual void OnToolSyncObjectChanged()
            {
                foreach (CogTreeNode node in toolTree_.Nodes)
                {
                    if (node is CogToolNode)
                    {
                        CogToolNode toolNode = (CogToolNode)node;
                        toolNode.ToolSyncObject = ToolSyncObject;
                    }
                }
            }

            protected override void OnSubjectChanged(System.EventArgs e)
            {
                base.OnSubjectChanged(e);
                CogToolTreeView.RefreshAnonymousDataBindingTerminals(toolTree_.Nodes);
            }
            private void Nodes_InsertedItem(object sender, CogTreeNodeCollectionInsertEventArgs e)
            {
                CogToolNode toolNode = e.Node as CogToolNode;
                if (toolNode != null)
                {
                    toolNode.ShowContextMenu += new CogTreeNode.ShowContextMenuEventHandler(node_ShowContextMenu);
                    toolNode.ToolEnabled = (this.disabledTools_ == null || ! this.disabledTools_.Contains(toolNode.Tool));
                    toolNode.ToolSyncObject = ToolSyncObject;
                }
            }

            private void Nodes_RemovedItem(object sender, CogTreeNodeCollectionRemoveEventArgs e)
            {
                CogToolNode toolNode = e.Node as CogToolNode;
                if (toolNode != null)
                {
                    toolNode.ShowContextMenu -= new CogTreeNode.ShowContextMenuEventHandler(node_ShowContextMenu);
                    toolNode.ToolSyncObject = null;
                }
            }

            private void node_ShowContextMenu(object sender, CogTreeNode.ShowContextMenuEventArgs e)
            {
                if (this.Subject == null || this.DisabledTools == null)
                {
                    return;
                }

                CogToolNode toolNode = sender as CogToolNode;
                if (toolNode != null)
                {
                    // Add a "Enable/Disable tool" node context menu entry
                    ContextMenu cm = e.ContextMenu;
                    MenuItem itemToolEnabled = new CogToolNodeMenuItem(toolNode, CogLocalizer.GetString(typeof(ToolGroup.Implementation.Resources.CogResourceKeys), "Rknode_ShowContextMenu"), new EventHandler(ToolEnabled_Click));
                    itemToolEnabled.Checked = ! this.DisabledTools.Contains(toolNode.Tool);
                    itemToolEnabled.MergeOrder = 1100;

                    MenuItem itemSeparator = new MenuItem("-");
                    itemSeparator.MergeOrder = 1110;

                    MergeMenuItem(itemToolEnabled, cm);
                    MergeMenuItem(itemSeparator, cm);
                    if (this.SubjectInUse)
                    {
                        itemToolEnabled.Enabled = false;
                    }
                }
            }

            private void ToolEnabled_Click(object sender, EventArgs e)
            {
                CogToolNodeMenuItem itemToolEnabled = (CogToolNodeMenuItem)sender;

                bool enabled = ! itemToolEnabled.Checked;
                itemToolEnabled.Checked = enabled;

                if (enabled)
                {
                    if (this.DisabledTools.Contains(itemToolEnabled.Node.Tool))
                    {
                        this.DisabledTools.Remove(itemToolEnabled.Node.Tool);
                    }
                }
                else
                {
                    if ( ! this.DisabledTools.Contains(itemToolEnabled.Node.Tool))
                    {
                        this.DisabledTools.Add(itemToolEnabled.Node.Tool);
                    }
                }
            }

            private void disabledTools_Cleared(object sender, EventArgs e)
            {
                // Make sure all tool nodes are enabled
                foreach (CogTreeNode node in toolTree_.Nodes)
                {
                    if (node is CogToolNode)
                    {
                        ((CogToolNode)node).ToolEnabled = true;
                    }
                }
            }
            private void disabledTools_InsertedItem(object sender, CogCollectionInsertEventArgs e)
            {
                this.SetToolEnabled((ICogTool)e.Value, false);
            }

            private void disabledTools_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
            {
                if (! this.DisabledTools.Contains((ICogTool)e.Value))
                {
                    this.SetToolEnabled((ICogTool)e.Value, true);
                }
            }

            private void disabledTools_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
            {
                if (! this.DisabledTools.Contains((ICogTool)e.OldValue))
                {
                    this.SetToolEnabled((ICogTool)e.OldValue, true);
                }
                this.SetToolEnabled((ICogTool)e.NewValue, false);
            }

            /// <summary>
            /// Merges the menu items for the two menus and preservices the menu item order.
            /// The MergeOrder of the menu items determine the order.
            /// </summary>
            /// <param name="srcMenuItem"></param>
            /// <param name="destMenu"></param>
            private static void MergeMenuItem(MenuItem srcMenuItem, Menu destMenu)
            {
                for (int i = 0; i < destMenu.MenuItems.Count; i++)
                {
                    MenuItem dmi = destMenu.MenuItems[i];
                    if (srcMenuItem.MergeOrder < dmi.MergeOrder)
                    {
                        destMenu.MenuItems.Add(i, srcMenuItem);
                        return;
                    }
                }
                destMenu.MenuItems.Add(srcMenuItem);
            }

            // Added to facilitate tool enabling
            private void SetToolEnabled(ICogTool tool, bool enabled)
            {
                foreach (CogTreeNode node in toolTree_.Nodes)
                {
                    if (node is CogToolNode)
                    {
                        CogToolNode toolNode = (CogToolNode)node;
                        if (toolNode.Tool == tool)
                        {
                            toolNode.ToolEnabled = enabled;
                        }
                    }
                }
            }
            
            private class CogToolNodeMenuItem : MenuItem
            {
                public readonly CogToolNode Node;
                public CogToolNodeMenuItem(CogToolNode node, string text, EventHandler onClick)
                :base(text, onClick)
                {
                    this.Node = node;
                }
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogUserToolEditV2));
            this.Tree = new CogUserToolEditV2.CogUserToolTreeViewV2();
            this.tbbToolbox = new System.Windows.Forms.ToolBarButton();
            this.tbbScript = new System.Windows.Forms.ToolBarButton();
            this.securityViolationMessage = new System.Windows.Forms.Label();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.grpResults = new System.Windows.Forms.GroupBox();
            this.chkShowCompositeGraphics = new System.Windows.Forms.CheckBox();
            this.chkShowSharedGraphics = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.grpResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 393);
            this.sbrStatus.Size = new System.Drawing.Size(808, 17);
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(808, 28);
            // 
            // sbpStatusMessage
            // 
            this.sbpStatusMessage.Width = 562;
            // 
            // imlButtons
            // 
            this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
            this.imlButtons.Images.SetKeyName(0, "Run.ico");
            this.imlButtons.Images.SetKeyName(1, "Electric.ico");
            this.imlButtons.Images.SetKeyName(2, "LocalDisplay.ico");
            this.imlButtons.Images.SetKeyName(3, "FloatingDisplay.ico");
            this.imlButtons.Images.SetKeyName(4, "FileOpen.ico");
            this.imlButtons.Images.SetKeyName(5, "FileSave.ico");
            this.imlButtons.Images.SetKeyName(6, "FileSaveAs.ico");
            this.imlButtons.Images.SetKeyName(7, "reset.ico");
            this.imlButtons.Images.SetKeyName(8, "FloatingResultsFilled.ico");
            this.imlButtons.Images.SetKeyName(9, "tooltip.ico");
            this.imlButtons.Images.SetKeyName(10, "Help.ico");
            this.imlButtons.Images.SetKeyName(11, "unknown.ico");
            this.imlButtons.Images.SetKeyName(12, "Toolbox.ico");
            this.imlButtons.Images.SetKeyName(13, "protect.ico");
            // 
            // tbbSave
            // 
            this.tbbSave.Enabled = true;
            // 
            // tbbSaveAs
            // 
            this.tbbSaveAs.Enabled = true;
            // 
            // sbpProcessingTime
            // 
            this.sbpProcessingTime.Text = "";
            // 
            // sbpTotalTime
            // 
            this.sbpTotalTime.Text = "";
            // 
            // mCogRecordsDisplay
            // 
            this.mCogRecordsDisplay.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(315, 365);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.MinimumSize = new System.Drawing.Size(0, 0);
            this.tabControl.Size = new System.Drawing.Size(489, 365);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.securityViolationMessage);
            this.tpgSettings.Controls.Add(this.Tree);
            this.tpgSettings.Size = new System.Drawing.Size(481, 339);
            this.tpgSettings.Text = "Tools";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 356);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Size = new System.Drawing.Size(808, 365);
            // 
            // Tree
            // 
            this.Tree.AllowDrop = true;
            this.Tree.Customizer = null;
            this.Tree.DisabledTools = null;
            this.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tree.Location = new System.Drawing.Point(0, 0);
            this.Tree.Name = "Tree";
            this.Tree.ShowNodeToolTips = true;
            this.Tree.Size = new System.Drawing.Size(481, 339);
            this.Tree.TabIndex = 0;
            this.Tree.ToolSyncObject = null;
            // 
            // tbbToolbox
            // 
            this.tbbToolbox.Enabled = false;
            this.tbbToolbox.ImageIndex = 12;
            this.tbbToolbox.Name = "tbbToolbox";
            this.tbbToolbox.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbToolbox.Tag = "Toolbox";
            // 
            // tbbScript
            // 
            this.tbbScript.Enabled = false;
            this.tbbScript.ImageIndex = 17;
            this.tbbScript.Name = "tbbScript";
            this.tbbScript.Tag = "Scripting";
            // 
            // securityViolationMessage
            // 
            this.securityViolationMessage.BackColor = System.Drawing.SystemColors.Window;
            this.securityViolationMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.securityViolationMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.securityViolationMessage.Location = new System.Drawing.Point(0, 0);
            this.securityViolationMessage.Name = "securityViolationMessage";
            this.securityViolationMessage.Size = new System.Drawing.Size(481, 339);
            this.securityViolationMessage.TabIndex = 1;
            this.securityViolationMessage.Text = "The license bit for this control is not enabled.  Please contact Cognex for assis" +
                "tance.";
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.BackColor = System.Drawing.SystemColors.Control;
            this.tpgGraphics.Controls.Add(this.grpResults);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Padding = new System.Windows.Forms.Padding(3);
            this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "~Graphics";
            // 
            // grpResults
            // 
            this.grpResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.grpResults.Controls.Add(this.chkShowCompositeGraphics);
            this.grpResults.Controls.Add(this.chkShowSharedGraphics);
            this.grpResults.Location = new System.Drawing.Point(6, 14);
            this.grpResults.Name = "grpResults";
            this.grpResults.Size = new System.Drawing.Size(372, 77);
            this.grpResults.TabIndex = 0;
            this.grpResults.TabStop = false;
            this.grpResults.Text = "~Results";
            // 
            // chkShowCompositeGraphics
            // 
            this.chkShowCompositeGraphics.AutoSize = true;
            this.chkShowCompositeGraphics.Location = new System.Drawing.Point(8, 24);
            this.mPropertyProvider.SetMask(this.chkShowCompositeGraphics, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowCompositeGraphics, true);
            this.chkShowCompositeGraphics.Name = "chkShowCompositeGraphics";
            this.mPropertyProvider.SetPath(this.chkShowCompositeGraphics, "LastRunRecordEnable");
            this.chkShowCompositeGraphics.Size = new System.Drawing.Size(157, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCompositeGraphics, Cognex.VisionPro.CogSubjectInUseModeConstants.LoginLogoffUser);
            this.chkShowCompositeGraphics.TabIndex = 1;
            this.chkShowCompositeGraphics.Text = "~Show Composite Graphics";
            this.chkShowCompositeGraphics.UseVisualStyleBackColor = true;
            // 
            // chkShowSharedGraphics
            // 
            this.chkShowSharedGraphics.AutoSize = true;
            this.chkShowSharedGraphics.Location = new System.Drawing.Point(38, 45);
            this.mPropertyProvider.SetMask(this.chkShowSharedGraphics, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowSharedGraphics, true);
            this.chkShowSharedGraphics.Name = "chkShowSharedGraphics";
            this.mPropertyProvider.SetPath(this.chkShowSharedGraphics, "LastRunRecordEnable");
            this.chkShowSharedGraphics.Size = new System.Drawing.Size(142, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowSharedGraphics, Cognex.VisionPro.CogSubjectInUseModeConstants.LoginLogoffUser);
            this.chkShowSharedGraphics.TabIndex = 0;
            this.chkShowSharedGraphics.Text = "~Show Shared Graphics";
            this.chkShowSharedGraphics.UseVisualStyleBackColor = true;
            // 
            // CogUserToolEditV2
            // 
            this.AllowDrop = true;
            this.Name = "CogUserToolEditV2";
            this.Size = new System.Drawing.Size(808, 410);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.tpgGraphics.ResumeLayout(false);
            this.grpResults.ResumeLayout(false);
            this.grpResults.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
