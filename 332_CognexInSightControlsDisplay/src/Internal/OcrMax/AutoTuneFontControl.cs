/*
 * Shows a read-only font table inside a group box and serves as the view for a FontController,
 * which decides what the table shows from an OcrMaxFont sharing the same sensor. Initialize
 * queries the font's trained data and then hands the expression and font to the controller. Table
 * events are forwarded to the controller, and the controller's updates come back through the
 * explicit IOcrMaxFontView members. The training-related view members accept their values and drop
 * them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    internal class AutoTuneFontControl : UserControl, IOcrMaxFontView
    {
        private readonly FontController mController;
        private readonly OcrMaxFont mFont;

        #region Designer-generated variables and member functions
        private System.ComponentModel.IContainer components = null;
        private FontTableControl fontTable;
        private Cognex.InSight.Controls.UI.GroupBox groupBoxCharacters;
        #endregion

        /// <summary>
        /// The table handlers are wired before mController is assigned. Each lambda reads
        /// mController when its event fires, so this works as long as no table event fires during
        /// construction. Character grouping is turned off.
        /// </summary>
        public AutoTuneFontControl()
        {
            InitializeComponent();
            SetupFontTableEventHandlers();

            mController = new FontController(this);
            mController.GroupCharacters = false;
            mFont = new OcrMaxFont();
        }

        #region Public properties and methods
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            // The controller and the font both get the sensor, so they query the same one.
            set
            {
                mController.InSight = value;
                mFont.InSight = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new SolmetorInSightDisplay Display
        {
            get { return mController.Display; }
            // ShowDialog opens its dialogs through this display, so it must be set before the
            // controller shows any dialog.
            set { mController.Display = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorCellLocation CellLocation
        {
            get { return mFont.CellLocation; }
            // The location is kept only on the font; the controller never receives it directly.
            set { mFont.CellLocation = value; }
        }

        public void Initialize(string expression)
        {
            mFont.QueryTrainedData(true);
            // The third argument is null, and the font is queried before the controller receives
            // it.
            mController.Initialize(expression, mFont, null);
        }

        public void UpdateFont()
        {
            // With no sensor there is nothing to refresh.
            if (this.InSight == null)
            {
                return;
            }

            if (this.InSight.GetInternalIsp().State == SolmetorInSightState.Disposed)
            {
                // If the sensor is being shut down while we attempt this refresh, the ISP connection
                // could be null or disconnected, potentially exposing several exception types in the call-tree
                // below. Simply bailing out of this method is the easiest and safest way to prevent 
                // needing to inlcude a try/catch here.
                return;
            }

            mController.RefreshFont();
        }
        #endregion

        #region View members
        void IOcrMaxFontView.UpdateFontTree(IOcrMaxFontNode node, IOcrMaxFontNode selectedNode)
        {
            fontTable.UpdateFontTree(node, selectedNode);
        }

        void IOcrMaxFontView.SelectFontTreeNode(IOcrMaxFontNode node)
        {
            fontTable.SelectFontTreeNode(node);
        }

        void IOcrMaxFontView.ExpandFontTree()
        {
            fontTable.ExpandFontTree();
        }

        void IOcrMaxFontView.UpdateFontList(IOcrMaxFontNode node)
        {
            fontTable.UpdateFontList(node);
        }

        void IOcrMaxFontView.ShowCharacter(IOcrMaxFontCharacterNode character)
        {
            fontTable.ShowCharacter(character);
        }

        bool IOcrMaxFontView.RenameEnabled
        {
            set { fontTable.RenameEnabled = value; }
        }

        void IOcrMaxFontView.BeginEditTreeLabel()
        {
            fontTable.BeginEditTreeLabel();
        }

        void IOcrMaxFontView.BeginEditListLabel()
        {
            fontTable.BeginEditListLabel();
        }

        bool IOcrMaxFontView.DeleteEnabled
        {
            set { fontTable.DeleteEnabled = value; }
        }

        bool IOcrMaxFontView.ImportEnabled
        {
            set { fontTable.ImportEnabled = value; }
        }

        bool IOcrMaxFontView.ExportEnabled
        {
            set { fontTable.ExportEnabled = value; }
        }

        /// <summary>
        /// The table is read-only and has no training controls, so these setters drop their values.
        /// </summary>
        bool IOcrMaxFontView.TrainingStringEnabled
        {
            set { /* ignore */ }
        }

        string IOcrMaxFontView.TrainingStringText
        {
            set { /* ignore */ }
        }

        bool IOcrMaxFontView.TrainAllEnabled
        {
            set { /* ignore */ }
        }

        bool IOcrMaxFontView.TrainNewEnabled
        {
            set { /* ignore */ }
        }

        bool IOcrMaxFontView.TrainSelectedEnabled
        {
            set { /* ignore */ }
        }

        FontController.TrainingMode IOcrMaxFontView.TrainMode
        {
            set { /* ignore */ }
        }

        /// <summary>
        /// Centers the dialog on its parent and opens it through Display. The result is read from
        /// the dialog afterward, not from OpenDialog.
        /// </summary>
        DialogResult IOcrMaxFontView.ShowDialog(Form dialog)
        {
            dialog.StartPosition = FormStartPosition.CenterParent;
            this.Display.OpenDialog(dialog, true, true); // ignoring errors
            return dialog.DialogResult;
        }

        SolmetorDialogResult IOcrMaxFontView.ShowMessage(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons)
        {
            // SolmetorMessageBox.Show takes the message first and the title second, the reverse of
            // this method's parameters.
            return SolmetorMessageBox.Show(message, title, buttons, icons);
        }
        #endregion

        #region FontTable event handling
        /// <summary>
        /// Each table event maps to exactly one controller callback and passes along the node or
        /// selection it carries.
        /// </summary>
        private void SetupFontTableEventHandlers()
        {
            this.fontTable.TreeFocused += (sender, arg) => { mController.OnTreeFocused(); };
            this.fontTable.TreeNodeSelected += (sender, arg) => { mController.OnTreeNodeSelected(arg.Node); };
            this.fontTable.ListFocused += (sender, arg) => { mController.OnListFocused(); };
            this.fontTable.FontListFocusedItemChanged += (sender, arg) => { mController.OnListNodeFocusItemChanged(arg.Node); };
            this.fontTable.FontListSelectionChanged += (sender, arg) => { mController.OnListNodesSelected(arg.SelectedNodes); };
            this.fontTable.FontListDoubleClicked += (sender, arg) => { mController.OnListNodeDoubleClicked(); };
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoTuneFontControl));
            this.fontTable = new Cognex.InSight.Controls.Display.Internal.OcrMax.FontTableControl();
            this.groupBoxCharacters = new Cognex.InSight.Controls.UI.GroupBox();
            this.groupBoxCharacters.SuspendLayout();
            this.SuspendLayout();
            // 
            // fontTable
            // 
            resources.ApplyResources(this.fontTable, "fontTable");
            this.fontTable.Name = "fontTable";
            this.fontTable.ReadOnly = true;
            // 
            // groupBoxCharacters
            // 
            this.groupBoxCharacters.Controls.Add(this.fontTable);
            resources.ApplyResources(this.groupBoxCharacters, "groupBoxCharacters");
            this.groupBoxCharacters.Name = "groupBoxCharacters";
            this.groupBoxCharacters.TabStop = false;
            // 
            // AutoTuneFontControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxCharacters);
            this.Name = "AutoTuneFontControl";
            this.groupBoxCharacters.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
