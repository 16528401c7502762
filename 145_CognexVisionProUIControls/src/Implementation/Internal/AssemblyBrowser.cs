/*
 * A dialog that lists the .dll files accepted by ReferencedAssembly.IsValidAssembly, taken from
 * the system folder, the VisionPro folder and any folders given through ExtraSearchPaths, and lets
 * the user select several. Each row holds the file name in its first column and the folder, as it
 * was given, in its second. When focus leaves the list, the selected rows become
 * ReferencedAssembly objects in ReferencedAssemblies. Each object is tagged with the known folder
 * it came from, if any. Callers read that list after ShowDialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.IO;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    public class AssemblyBrowser : System.Windows.Forms.Form
    {
        #region Constructor
        public AssemblyBrowser()
        {
            InitializeComponent();
            // Localizing must follow InitializeComponent, which creates the controls and sets
            // their default texts.
            LocalizeGui();

            // Create the list of referenced assemblies
            ReferencedAssemblies = new ArrayList();

            // Search for module names in CLR Version Directory
            String assemblyPath = ReferencedAssembly.ExpandedSystemPath;
            // Directory.GetFiles throws if the folder does not exist, so a missing system or
            // VisionPro folder makes the constructor fail.
            String[] names = Directory.GetFiles(assemblyPath, "*.dll");
            AddAllNamesToListView(names, assemblyPath);

            // Search for module names in Vision Directory
            String visionPath = ReferencedAssembly.ExpandedVisionProPath;
            names = Directory.GetFiles(visionPath, "*.dll");
            AddAllNamesToListView(names, visionPath);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Gets ReferencedAssemblies
        /// NOTE: this property returns an ArrayList of type 
        /// ReferencedAssembly that is a "member" variable
        /// for this class, not a copy. Changes to this collection will
        /// change the results returned by this property after this has
        /// been called
        /// </summary>
        public ArrayList ReferencedAssemblies { get; }

        private ArrayList _mExtraPaths;
        public ArrayList ExtraSearchPaths
        {
            set
            {
                _mExtraPaths = value;
                // Each assignment adds rows and never removes earlier ones, and each element must
                // be a string. The folder is expanded and regularized only for the file search.
                // The row keeps the raw string p, so any environment variables carry over into the
                // ReferencedAssembly built from that row.
                if (_mExtraPaths != null)
                {
                    foreach (String p in _mExtraPaths)
                    {
                        String[] names = Directory.GetFiles(
                            ReferencedAssembly.RegularizePath(
                            Environment.ExpandEnvironmentVariables(p)), "*.dll");
                                AddAllNamesToListView(names, p);
                    }
                }
            }
            get
            {
                return _mExtraPaths;
            }
        }

        #endregion

        #region Private Methods
        private void AssemblyBrowser_SizeChanged(Object sender, System.EventArgs e)
        {
            // Places the two buttons evenly about the center. For Width 700, OK goes to 350 - 88 -
            // 70 = 192 and Cancel goes to 350 + 70 = 420.
            _btnOK.Left = (Width / 2) - _btnOK.Width - (Width / 10);
            _btnCancel.Left = (Width / 2) + (Width / 10);
        }

        private void AssemblyBrowser_Load(System.Object sender, System.EventArgs e)
        {
            // Applies the same layout once when the form loads, so the buttons are placed before
            // any resize.
            AssemblyBrowser_SizeChanged(this, e);
        }

        private void AddAllNamesToListView(String[] names, String path)
        {
            foreach (String name in names)
            {
                // Files that IsValidAssembly rejects are skipped without notice.
                if (ReferencedAssembly.IsValidAssembly(name))
                {
                    ListViewItem lvi = new ListViewItem(Path.GetFileName(name));
                    lvi.SubItems.Add(path);
                    _lvNames.Items.Add(lvi);
                }
            }
        }

        /// <summary>
        /// This runs when focus leaves the list, for example when OK is clicked. Cancel has
        /// CausesValidation off, so cancelling adds nothing. Every run replaces earlier entries
        /// with the current selection.
        /// </summary>
        private void lvNames_Validating(Object sender, CancelEventArgs e)
        {
            // Fill in the referenced assemblies list
            ReferencedAssemblies.Clear();
            foreach (ListViewItem i in _lvNames.SelectedItems)
            {
                String name = i.Text;
                String path = i.SubItems[1].Text;
				Cognex.VisionProUI.Implementation.Internal.ReferencedAssemblyPathConstants refPathConst;
				// The folder column decides the path type. The system and VisionPro folders get
				// their own constants, and any other folder gets NoPathConstant.
				// AssemblyListEdit.GetExtraPaths later uses NoPathConstant to pick the folders it
				// passes back as extra search paths.
				if (ReferencedAssembly.EqualsSystemPath(path))
				{
					refPathConst = Cognex.VisionProUI.Implementation.Internal.ReferencedAssemblyPathConstants.SystemPath;
				}
				else if (ReferencedAssembly.EqualsVisionProPath(path))
				{
					refPathConst = Cognex.VisionProUI.Implementation.Internal.ReferencedAssemblyPathConstants.VisionProPath;
				}
				else
				{
					refPathConst = Cognex.VisionProUI.Implementation.Internal.ReferencedAssemblyPathConstants.NoPathConstant;
				}
                ReferencedAssemblies.Add(new ReferencedAssembly(name, path, refPathConst));
            }
        }
        #endregion

        #region UI Designer Controls
        private System.Windows.Forms.ListView _lvNames;
        private System.Windows.Forms.ColumnHeader _colAsmName;
        private System.Windows.Forms.ColumnHeader _colPath;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container _components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_components != null)
                    _components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Code
        /// <summary>
        /// The Designer's Required Method -- Do not touch with
        /// the Code Editor!!
        /// </summary>
        private void InitializeComponent()
        {
            this._lvNames = new System.Windows.Forms.ListView();
            this._colAsmName = new System.Windows.Forms.ColumnHeader();
            this._colPath = new System.Windows.Forms.ColumnHeader();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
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
            this._lvNames.Location = new System.Drawing.Point(8, 8);
            this._lvNames.Name = "_lvNames";
            this._lvNames.Size = new System.Drawing.Size(680, 400);
            this._lvNames.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this._lvNames.TabIndex = 0;
            this._lvNames.UseCompatibleStateImageBehavior = false;
            this._lvNames.View = System.Windows.Forms.View.Details;
            this._lvNames.Validating += new System.ComponentModel.CancelEventHandler(this.lvNames_Validating);
            // 
            // _colAsmName
            // 
            this._colAsmName.Text = "Assembly Name";
            this._colAsmName.Width = 200;
            // 
            // _colPath
            // 
            this._colPath.Text = "Path";
            this._colPath.Width = 450;
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(194, 416);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(88, 24);
            this._btnOK.TabIndex = 1;
            this._btnOK.Text = "OK";
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.CausesValidation = false;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(422, 416);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(88, 24);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Cancel";
            // 
            // AssemblyBrowser
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(696, 446);
            this.ControlBox = false;
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._lvNames);
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "AssemblyBrowser";
            this.Text = "Choose Assembly Name(s)";
            this.Load += new System.EventHandler(this.AssemblyBrowser_Load);
            this.SizeChanged += new System.EventHandler(this.AssemblyBrowser_SizeChanged);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Replaces the designer's default texts with resource strings.
        /// </summary>
        void LocalizeGui()
        {
            _colAsmName.Text = Properties.Resources.RkcolAsmName;
            _colPath.Text = Properties.Resources.RkcolPath;
            _btnOK.Text = Properties.Resources.RkbtnOK;
            _btnCancel.Text = Properties.Resources.RkbtnCancel;
            Text = Properties.Resources.RkAssemblyBrowserTitle;
        }
    }
}
