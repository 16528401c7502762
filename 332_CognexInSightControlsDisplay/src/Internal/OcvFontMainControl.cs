using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The main font editing screen of the OCV font dialog (OcvFontMainDialog): the font name, its polarity, the
    /// tree of character models, the thumbnails of the selected model's instances, the selected image, and the
    /// buttons that OcvFontMainController acts on. The controller holds the trainer and all the logic; this view
    /// only shows what it sets and passes the user's actions on.
    /// </summary>
    internal class OcvFontMainControl : UserControl, IOcvFontMainView
    {
        private readonly OcvFontMainController mController;
        private readonly TextBox txtFontName = new TextBox();
        private readonly GroupBox grpPolarity = new GroupBox();
        private readonly RadioButton rdoDarkOnLight = new RadioButton();
        private readonly RadioButton rdoLightOnDark = new RadioButton();
        private readonly TreeView treeModels = new TreeView();
        private readonly ListView lstCharacters = new ListView();
        private readonly PictureBox picSelected = new PictureBox();
        private readonly CheckBox chkEnable = new CheckBox();
        private readonly Button btnDelete = new Button();
        private readonly Button btnDeleteAll = new Button();
        private readonly Button btnRelabel = new Button();
        private readonly Button btnAddCharacters = new Button();
        private readonly Button btnImageSetup = new Button();
        // Set while this view changes its own controls, so their change events are not passed back as user actions.
        private bool mUpdating;

        public OcvFontMainControl()
        {
            InitializeComponent();
            mController = new OcvFontMainController(this);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSightDisplay Display
        {
            get { return mController.Display; }
            set { mController.Display = value; }
        }

        public void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName)
        {
            mController.Initialize(currentCell, expr, inDialog, sensorName);
        }

        public void OnClose(DialogResult dialogResult)
        {
            mController.OnClose(dialogResult);
        }

        #region IOcvFontMainView

        public Cursor CurrentCursor
        {
            set { Cursor = value; }
        }

        public string FontName
        {
            get { return txtFontName.Text; }
            set { Quietly(() => txtFontName.Text = value); }
        }

        public bool UseDarkOnLightPolarity
        {
            get { return rdoDarkOnLight.Checked; }
            set { Quietly(() => rdoDarkOnLight.Checked = value); }
        }

        public bool UseLightOnDarkPolaity
        {
            get { return rdoLightOnDark.Checked; }
            set { Quietly(() => rdoLightOnDark.Checked = value); }
        }

        /// <summary>The enabled state of the selected model or instance (the check box).</summary>
        public bool EnableModelOrInstance
        {
            get { return chkEnable.Checked; }
            set { Quietly(() => chkEnable.Checked = value); }
        }

        public bool EnablePolarityGroupBox
        {
            set { grpPolarity.Enabled = value; }
        }

        public bool DeleteAllEnabled
        {
            set { btnDeleteAll.Enabled = value; }
        }

        public bool RelabelEnabled
        {
            set { btnRelabel.Enabled = value; }
        }

        public bool EnableCheckboxEnabled
        {
            set { chkEnable.Enabled = value; }
        }

        public bool DeleteEnabled
        {
            set { btnDelete.Enabled = value; }
        }

        /// <summary>Whether the selected image is shown beside the thumbnails.</summary>
        public bool ShowSelectedItem
        {
            get { return picSelected.Visible; }
            set { picSelected.Visible = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISolmetorImageBuffer SelectedImage
        {
            set
            {
                Image old = picSelected.Image;
                picSelected.Image = value == null ? null : value.ToBitmap();
                if (old != null)
                {
                    old.Dispose();
                }
            }
        }

        public int SelectedItemIndex
        {
            get { return lstCharacters.SelectedIndices.Count > 0 ? lstCharacters.SelectedIndices[0] : -1; }
            set
            {
                Quietly(() =>
                {
                    lstCharacters.SelectedIndices.Clear();
                    if (value >= 0 && value < lstCharacters.Items.Count)
                    {
                        lstCharacters.Items[value].Selected = true;
                        lstCharacters.EnsureVisible(value);
                    }
                });
            }
        }

        public ListView.SelectedListViewItemCollection SelectedItems
        {
            get { return lstCharacters.SelectedItems; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageList LargeImages
        {
            set { lstCharacters.LargeImageList = value; }
        }

        public ListViewItem[] ListItems
        {
            get
            {
                ListViewItem[] items = new ListViewItem[lstCharacters.Items.Count];
                lstCharacters.Items.CopyTo(items, 0);
                return items;
            }
            set
            {
                Quietly(() =>
                {
                    lstCharacters.Items.Clear();
                    if (value != null)
                    {
                        lstCharacters.Items.AddRange(value);
                    }
                });
            }
        }

        public void AddListItem(ListViewItem item)
        {
            if (item != null)
            {
                lstCharacters.Items.Add(item);
            }
        }

        public void RemoveListItem(ListViewItem item)
        {
            lstCharacters.Items.Remove(item);
        }

        public void ClearListItems()
        {
            Quietly(() => lstCharacters.Items.Clear());
        }

        /// <summary>A disabled model or instance is shown greyed.</summary>
        public void SetListItemFontEnableState(int index, bool enabled)
        {
            if (index >= 0 && index < lstCharacters.Items.Count)
            {
                lstCharacters.Items[index].ForeColor = enabled ? lstCharacters.ForeColor : SystemColors.GrayText;
            }
        }

        public void RefreshList()
        {
            lstCharacters.Refresh();
        }

        public void ClearListSelection()
        {
            Quietly(() => lstCharacters.SelectedIndices.Clear());
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNode SelectedTreeNode
        {
            set { Quietly(() => treeModels.SelectedNode = value); }
        }

        public void InitTree(TreeNode root, TreeNode selected)
        {
            Quietly(() =>
            {
                treeModels.BeginUpdate();
                treeModels.Nodes.Clear();
                if (root != null)
                {
                    if (root.TreeView != null)
                    {
                        root.Remove();
                    }
                    treeModels.Nodes.Add(root);
                    root.Expand();
                }
                treeModels.SelectedNode = selected;
                treeModels.EndUpdate();
            });
        }

        #endregion

        private void Quietly(Action change)
        {
            bool was = mUpdating;
            mUpdating = true;
            try
            {
                change();
            }
            finally
            {
                mUpdating = was;
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Label lblFontName = new Label { Text = "Font name:", AutoSize = true, Location = new Point(8, 11) };
            txtFontName.Location = new Point(80, 8);
            txtFontName.Width = 160;
            txtFontName.Leave += (s, e) => { if (!mUpdating) mController.OnFontNameChanged(txtFontName.Text); };

            grpPolarity.Text = "Polarity";
            grpPolarity.Location = new Point(250, 0);
            grpPolarity.Size = new Size(240, 40);
            rdoDarkOnLight.Text = "Dark on light";
            rdoDarkOnLight.Location = new Point(8, 15);
            rdoDarkOnLight.AutoSize = true;
            rdoLightOnDark.Text = "Light on dark";
            rdoLightOnDark.Location = new Point(120, 15);
            rdoLightOnDark.AutoSize = true;
            rdoDarkOnLight.CheckedChanged += (s, e) => Polarity(rdoDarkOnLight, OcvFontPolarity.DarkOnLight);
            rdoLightOnDark.CheckedChanged += (s, e) => Polarity(rdoLightOnDark, OcvFontPolarity.LightOnDark);
            grpPolarity.Controls.Add(rdoDarkOnLight);
            grpPolarity.Controls.Add(rdoLightOnDark);

            treeModels.Location = new Point(8, 48);
            treeModels.Size = new Size(140, 220);
            treeModels.HideSelection = false;
            treeModels.LabelEdit = true;
            treeModels.AfterSelect += (s, e) =>
            {
                if (!mUpdating && e.Node != null) mController.OnSelectedFontModelChanged(e.Node);
            };
            treeModels.AfterLabelEdit += (s, e) =>
            {
                // Only a model's node carries a label; the root names the whole font.
                if (e.Label == null || e.Node.Parent == null) { e.CancelEdit = true; return; }
                // The controller rebuilds the tree with the new label.
                e.CancelEdit = true;
                mController.OnRelabelFontModel(e.Node, e.Label);
            };

            lstCharacters.Location = new Point(156, 48);
            lstCharacters.Size = new Size(250, 220);
            lstCharacters.View = View.LargeIcon;
            lstCharacters.MultiSelect = false;
            lstCharacters.HideSelection = false;
            lstCharacters.SelectedIndexChanged += (s, e) => { if (!mUpdating) mController.OnListItemChanged(SelectedItemIndex); };
            lstCharacters.DoubleClick += (s, e) => mController.OnListDoubleClick(SelectedItemIndex);

            picSelected.Location = new Point(414, 48);
            picSelected.Size = new Size(76, 76);
            picSelected.SizeMode = PictureBoxSizeMode.Zoom;
            picSelected.BorderStyle = BorderStyle.FixedSingle;

            chkEnable.Text = "Enabled";
            chkEnable.Location = new Point(414, 132);
            chkEnable.AutoSize = true;
            // Click, not CheckedChanged: only the user's change goes to the trainer.
            chkEnable.Click += (s, e) => mController.OnEnableCheckChanged(chkEnable.Checked);

            Button[] buttons = { btnRelabel, btnDelete, btnDeleteAll, btnAddCharacters, btnImageSetup };
            string[] texts = { "Relabel...", "Delete", "Delete All", "Add Characters...", "Image Setup..." };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = texts[i];
                buttons[i].Size = new Size(96, 24);
                buttons[i].Location = new Point(8 + i * 100, 276);
                Controls.Add(buttons[i]);
            }
            btnRelabel.Click += (s, e) => mController.OnRelabelButtonClick();
            btnDelete.Click += (s, e) => mController.OnDeleteButtonClick();
            btnDeleteAll.Click += (s, e) => mController.OnDeleteAllButtonClick();
            btnAddCharacters.Click += (s, e) => mController.OnAddCharactersButtonClick();
            btnImageSetup.Click += (s, e) => mController.OnImageSetupButtonClick();

            Controls.Add(lblFontName);
            Controls.Add(txtFontName);
            Controls.Add(grpPolarity);
            Controls.Add(treeModels);
            Controls.Add(lstCharacters);
            Controls.Add(picSelected);
            Controls.Add(chkEnable);
            Size = new Size(500, 308);
            ResumeLayout(false);
            PerformLayout();
        }

        private void Polarity(RadioButton button, OcvFontPolarity polarity)
        {
            if (!mUpdating && button.Checked)
            {
                mController.OnPolarityChanged(polarity);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && picSelected.Image != null)
            {
                picSelected.Image.Dispose();
                picSelected.Image = null;
            }
            base.Dispose(disposing);
        }
    }
}
