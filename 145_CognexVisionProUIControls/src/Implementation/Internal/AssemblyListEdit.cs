/*
 * A dialog for editing a list of ReferencedAssembly objects. Rows in the list view match _mRefAsms
 * by position, because DisplayRefAsms rebuilds the view in list order and the view is not sorted.
 * Every handler therefore uses a selected row index directly as a list index. Entries can be typed
 * in through AssemblyNameEdit, picked from an AssemblyBrowser, edited by double-click or removed.
 * Both child dialogs get the non-standard folders from GetExtraPaths as extra search paths.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    public class AssemblyListEdit : System.Windows.Forms.Form
    {
        #region Constructor
        public AssemblyListEdit()
        {
            InitializeComponent();
            LocalizeGui();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The setter keeps the caller's list rather than a copy, and handlers change it in place
        /// as edits happen. Unless the caller passed null, that list therefore holds the edits
        /// whether the dialog ends with OK or Cancel.
        /// </summary>
        ArrayList _mRefAsms = new ArrayList();
        public ArrayList ReferencedAssemblies
        {
            get
            {
                return _mRefAsms;
            }
            set
            {
                _mRefAsms = value;
                DisplayRefAsms();
            }
        }
        #endregion

        #region Private Methods

        private void AssemblyListEdit_SizeChanged(Object sender, System.EventArgs e)
        {
            // Uses the same centering formula as AssemblyBrowser, so for Width 700 OK is at 192
            // and Cancel at 420.
            _btnOK.Left = (Width/2) - _btnOK.Width - (Width/10);
            _btnCancel.Left = (Width/2) + (Width/10);
        }

        private void AssemblyListEdit_Load(object sender, System.EventArgs e)
        {
            AssemblyListEdit_SizeChanged(this, System.EventArgs.Empty);
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            AssemblyNameEdit ane = new AssemblyNameEdit();
            if (_lvNames.SelectedIndices.Count > 0)
            {
                // The selected entry is only a starting point. A confirmed result is added as a
                // new entry, and the selected entry stays.
                ane.ReferencedAssembly = (ReferencedAssembly)_mRefAsms[_lvNames.SelectedIndices[0]];
            }
            ane.ExtraSearchPaths = GetExtraPaths();
            if (ane.ShowDialog() == DialogResult.OK)
            {
                // A null result after OK adds nothing.
                if (ane.ReferencedAssembly != null)
                {
                    if (_mRefAsms == null) _mRefAsms = new ArrayList();
                    _mRefAsms.Add(ane.ReferencedAssembly);
                }
            }
            DisplayRefAsms();
            ane.Dispose();
        }

        private void btnAddPick_Click(object sender, System.EventArgs e)
        {
            AssemblyBrowser ab = new AssemblyBrowser();
            ab.ExtraSearchPaths = GetExtraPaths();

            if (ab.ShowDialog() == DialogResult.OK)
            {
                if (_mRefAsms == null) _mRefAsms = new ArrayList();
                // Adds whatever the browser collected when its list lost focus, without checking
                // for entries that are already present.
                _mRefAsms.AddRange(ab.ReferencedAssemblies);
            }
            DisplayRefAsms();
            ab.Dispose();
        }

        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            // Index 0 of the selection is read again on each pass, because removing a row shifts
            // the later indices. The list entry and the row are removed together so both stay
            // aligned. Nothing is redrawn, since the remaining rows already match the list.
            while (_lvNames.SelectedIndices.Count > 0)
            {
                _mRefAsms.RemoveAt(_lvNames.SelectedIndices[0]);
                _lvNames.Items.RemoveAt(_lvNames.SelectedIndices[0]);
            }
        }

        private void
        lvNames_DoubleClick(
            object sender,
            System.EventArgs e
            )
        {
            if (_lvNames.SelectedIndices.Count == 0) return;

            AssemblyNameEdit ane = new AssemblyNameEdit();
            // The index stays valid across the dialog, because the view is not rebuilt until
            // DisplayRefAsms runs below.
            ane.ReferencedAssembly = (ReferencedAssembly)_mRefAsms[_lvNames.SelectedIndices[0]];
            ane.ExtraSearchPaths = GetExtraPaths();
            if (ane.ShowDialog() == DialogResult.OK)
            {
                // A confirmed null result deletes the entry instead of replacing it.
                if (ane.ReferencedAssembly != null)
                {
                    _mRefAsms[_lvNames.SelectedIndices[0]] = ane.ReferencedAssembly;
                }
                else
                {
                    _mRefAsms.RemoveAt(_lvNames.SelectedIndices[0]);
                }
            }
            DisplayRefAsms();
            ane.Dispose();
        }

        private void DisplayRefAsms()
        {
            _lvNames.Items.Clear();
            if (_mRefAsms == null) return;

            foreach (ReferencedAssembly i in _mRefAsms)
            {
                ListViewItem lvi = new ListViewItem(i.Name);
                // When checked, the path is shown as stored, with any environment variables. When
                // unchecked, it is shown expanded.
                if (_chkShowEnv.Checked)
                {
                    lvi.SubItems.Add(i.DirectoryPath);
                }
                else
                {
                    lvi.SubItems.Add(i.ExpandedDirectoryPath);
                }
                _lvNames.Items.Add(lvi);
            }
        }

        private void chkShowEnv_CheckedChanged(object sender, System.EventArgs e)
        {
            DisplayRefAsms();
        }

        private ArrayList GetExtraPaths()
        {
            // return list of paths that are needed beyond those
            // in the vision var
            ArrayList paths = new ArrayList();
            if (_mRefAsms == null) return paths;
            foreach (ReferencedAssembly ra in _mRefAsms)
            {
				// Only entries outside the system and VisionPro folders need an extra search path.
				if (ra.DirectoryPathType == Cognex.VisionProUI.Implementation.Internal.ReferencedAssemblyPathConstants.NoPathConstant)
                {
                    bool doneWithPath = false;
                    // An entry is skipped when its expanded path matches, ignoring case, a path
                    // already collected once that path is expanded and regularized. Two entries
                    // whose folders differ only in letter case therefore give one path. The raw
                    // DirectoryPath is kept, because AssemblyBrowser expands it itself.
                    foreach (object o in paths)
                    {
                        String testPath = ReferencedAssembly.RegularizePath(
                            Environment.ExpandEnvironmentVariables((String)o));
                        if (String.Compare(ra.ExpandedDirectoryPath, testPath, true) == 0)
                        {
                            doneWithPath = true;
                        }
                    }
                    if (!doneWithPath) paths.Add(ra.DirectoryPath);
                }
            }
            return paths;
        }
        #endregion

        #region UI Designer Controls
        private System.Windows.Forms.ListView _lvNames;
        private System.Windows.Forms.ColumnHeader _colAsmName;
        private System.Windows.Forms.ColumnHeader _colPath;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnAdd;
        private System.Windows.Forms.Button _btnAddPick;
        private System.Windows.Forms.Button _btnRemove;
        private System.Windows.Forms.CheckBox _chkShowEnv;
        private System.Windows.Forms.ToolTip _toolTip1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssemblyListEdit));
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnAdd = new System.Windows.Forms.Button();
            this._btnAddPick = new System.Windows.Forms.Button();
            this._btnRemove = new System.Windows.Forms.Button();
            this._chkShowEnv = new System.Windows.Forms.CheckBox();
            this._lvNames = new System.Windows.Forms.ListView();
            this._colAsmName = new System.Windows.Forms.ColumnHeader();
            this._colPath = new System.Windows.Forms.ColumnHeader();
            this._toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(182, 248);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(88, 24);
            this._btnOK.TabIndex = 0;
            this._btnOK.Text = "OK";
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(410, 248);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(88, 24);
            this._btnCancel.TabIndex = 1;
            this._btnCancel.Text = "Cancel";
            // 
            // _btnAdd
            // 
            this._btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("_btnAdd.Image")));
            this._btnAdd.Location = new System.Drawing.Point(16, 8);
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size(32, 32);
            this._btnAdd.TabIndex = 2;
            this._btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // _btnAddPick
            // 
            this._btnAddPick.Image = ((System.Drawing.Image)(resources.GetObject("_btnAddPick.Image")));
            this._btnAddPick.Location = new System.Drawing.Point(48, 8);
            this._btnAddPick.Name = "_btnAddPick";
            this._btnAddPick.Size = new System.Drawing.Size(32, 32);
            this._btnAddPick.TabIndex = 3;
            this._btnAddPick.Click += new System.EventHandler(this.btnAddPick_Click);
            // 
            // _btnRemove
            // 
            this._btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("_btnRemove.Image")));
            this._btnRemove.Location = new System.Drawing.Point(96, 8);
            this._btnRemove.Name = "_btnRemove";
            this._btnRemove.Size = new System.Drawing.Size(32, 32);
            this._btnRemove.TabIndex = 4;
            this._btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // _chkShowEnv
            // 
            this._chkShowEnv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._chkShowEnv.Location = new System.Drawing.Point(432, 16);
            this._chkShowEnv.Name = "_chkShowEnv";
            this._chkShowEnv.Size = new System.Drawing.Size(232, 24);
            this._chkShowEnv.TabIndex = 5;
            this._chkShowEnv.Text = "Show Environment Variables";
            this._chkShowEnv.CheckedChanged += new System.EventHandler(this.chkShowEnv_CheckedChanged);
            // 
            // _lvNames
            // 
            this._lvNames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lvNames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colAsmName,
            this._colPath});
            this._lvNames.FullRowSelect = true;
            this._lvNames.Location = new System.Drawing.Point(16, 40);
            this._lvNames.Name = "_lvNames";
            this._lvNames.Size = new System.Drawing.Size(648, 200);
            this._lvNames.TabIndex = 6;
            this._lvNames.UseCompatibleStateImageBehavior = false;
            this._lvNames.View = System.Windows.Forms.View.Details;
            this._lvNames.DoubleClick += new System.EventHandler(this.lvNames_DoubleClick);
            // 
            // _colAsmName
            // 
            this._colAsmName.Text = "Assembly Name";
            this._colAsmName.Width = 200;
            // 
            // _colPath
            // 
            this._colPath.Text = "Path";
            this._colPath.Width = 436;
            // 
            // AssemblyListEdit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(680, 278);
            this.ControlBox = false;
            this.Controls.Add(this._lvNames);
            this.Controls.Add(this._chkShowEnv);
            this.Controls.Add(this._btnRemove);
            this.Controls.Add(this._btnAddPick);
            this.Controls.Add(this._btnAdd);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOK);
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "AssemblyListEdit";
            this.Text = "Add / Remove Referenced Assemblies";
            this.Load += new System.EventHandler(this.AssemblyListEdit_Load);
            this.SizeChanged += new System.EventHandler(this.AssemblyListEdit_SizeChanged);
            this.ResumeLayout(false);

        }
        #endregion

        private void LocalizeGui()
        {
            // The add and remove buttons show only images, so these tooltips are their only text.
            _toolTip1.SetToolTip(this._btnAdd, Properties.Resources.RkALbtnAdd);
            _toolTip1.SetToolTip(this._btnAddPick, Properties.Resources.RkALbtnAddPick);
            _toolTip1.SetToolTip(this._btnRemove, Properties.Resources.RkALbtnRemove);
            _toolTip1.SetToolTip(this._chkShowEnv, Properties.Resources.RkALchkShowEnv);

            _btnOK.Text = Properties.Resources.RkbtnOK;
            _btnCancel.Text = Properties.Resources.RkbtnCancel;
            _chkShowEnv.Text = Properties.Resources.RkchkShowEnv;
            _colAsmName.Text = Properties.Resources.RkcolAsmName;
            _colPath.Text = Properties.Resources.RkcolPath;
            Text = Properties.Resources.RkAddRemAssemblies;

        }
    }
}
