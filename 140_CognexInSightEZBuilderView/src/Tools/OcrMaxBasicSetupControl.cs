/*
 * Setup panel that binds four editors to cells of the tool: read mode, match string, show
 * characters and character label position. For each editor the constructor looks up a cell by its
 * tag, and takes from the system a label that becomes the control's Name, the cell location and
 * the InSight connection. The editors then read and write those cells themselves. Dispose clears
 * the InSight connection on all four.
 */
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class OcrMaxBasicSetupControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Cognex.Controls.Label labelMatchString;
        private Cognex.Controls.Label labelInspectionMode;
        private Cognex.InSight.EZBuilderView.Controls.SolmetorComboBoxControl comboBoxControlInspectionMode;
        private Cognex.InSight.EZBuilderView.Controls.SolmetorEditStringControl textBoxMatchString;
        private Cognex.Controls.Label labelCharacterLabelPosition;
        private Cognex.Controls.Label labelShowCharacters;
        private Cognex.InSight.EZBuilderView.Controls.SolmetorComboBoxControl comboBoxCharacterLabelPosition;
        private Cognex.InSight.EZBuilderView.Controls.SolmetorCheckBoxControl checkBoxShowCharacters;
        private Cognex.InSight.Controls.UI.ScrollPanel scrollPanel1;

        /// <summary>
        /// Every editor is wired in the same three steps; each tag string must name a tagged
        /// location of the tool for the lookup to find its cell.
        /// </summary>
        public OcrMaxBasicSetupControl(EasyBuilderTool ezBuilderTool, EasyBuilderSystem ezBuilderSystem)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                var cellInspectionMode = ezBuilderTool.FindTaggedLocation("ReadMode");
                // The label from GetEditCellLabel replaces the designer-assigned Name of the combo
                // box.
                comboBoxControlInspectionMode.Name = ezBuilderSystem.GetEditCellLabel(cellInspectionMode, true, true);
                comboBoxControlInspectionMode.CellLocation = cellInspectionMode;
                comboBoxControlInspectionMode.InSight = ezBuilderSystem.InSight;

                var cellMatchString = ezBuilderTool.FindTaggedLocation("MatchString");
                textBoxMatchString.Name = ezBuilderSystem.GetEditCellLabel(cellMatchString, true, true);
                textBoxMatchString.CellLocation = cellMatchString;
                textBoxMatchString.InSight = ezBuilderSystem.InSight;

                var cellShowCharacters = ezBuilderTool.FindTaggedLocation("ShowCharacters");
                checkBoxShowCharacters.Name = ezBuilderSystem.GetEditCellLabel(cellShowCharacters, true, true);
                checkBoxShowCharacters.CellLocation = cellShowCharacters;
                checkBoxShowCharacters.InSight = ezBuilderSystem.InSight;

                // Character label position follows the same pattern, using the tag
                // CharacterLabelPosition.
                var cellCharacterLablePosition = ezBuilderTool.FindTaggedLocation("CharacterLabelPosition");
                comboBoxCharacterLabelPosition.Name = ezBuilderSystem.GetEditCellLabel(cellCharacterLablePosition, true, true);
                comboBoxCharacterLabelPosition.CellLocation = cellCharacterLablePosition;
                comboBoxCharacterLabelPosition.InSight = ezBuilderSystem.InSight;

                // remove border from scroll panel
                scrollPanel1.PanelElement.Border.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            }
        }

        /// <summary>
        /// The four editors lose their InSight connection even when disposing is false, after the
        /// component container is disposed and before the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Cleared on each editor so none stays attached to the connection after the panel goes
            // away.
            comboBoxControlInspectionMode.InSight = null;
            textBoxMatchString.InSight = null;
            checkBoxShowCharacters.InSight = null;
            comboBoxCharacterLabelPosition.InSight = null;
            
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OcrMaxBasicSetupControl));
            this.scrollPanel1 = new Cognex.InSight.Controls.UI.ScrollPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelCharacterLabelPosition = new Cognex.Controls.Label();
            this.comboBoxCharacterLabelPosition = new Cognex.InSight.EZBuilderView.Controls.SolmetorComboBoxControl();
            this.labelShowCharacters = new Cognex.Controls.Label();
            this.labelMatchString = new Cognex.Controls.Label();
            this.labelInspectionMode = new Cognex.Controls.Label();
            this.comboBoxControlInspectionMode = new Cognex.InSight.EZBuilderView.Controls.SolmetorComboBoxControl();
            this.textBoxMatchString = new Cognex.InSight.EZBuilderView.Controls.SolmetorEditStringControl();
            this.checkBoxShowCharacters = new Cognex.InSight.EZBuilderView.Controls.SolmetorCheckBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.scrollPanel1)).BeginInit();
            this.scrollPanel1.PanelContainer.SuspendLayout();
            this.scrollPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // scrollPanel1
            // 
            resources.ApplyResources(this.scrollPanel1, "scrollPanel1");
            this.scrollPanel1.Name = "scrollPanel1";
            // 
            // scrollPanel1.PanelContainer
            // 
            this.scrollPanel1.PanelContainer.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.scrollPanel1.PanelContainer, "scrollPanel1.PanelContainer");
            // 
            // scrollPanel1.RootElement
            // 
            this.scrollPanel1.RootElement.AccessibleDescription = resources.GetString("scrollPanel1.RootElement.AccessibleDescription");
            this.scrollPanel1.RootElement.AccessibleName = resources.GetString("scrollPanel1.RootElement.AccessibleName");
            this.scrollPanel1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("scrollPanel1.RootElement.Alignment")));
            this.scrollPanel1.RootElement.AngleTransform = ((float)(resources.GetObject("scrollPanel1.RootElement.AngleTransform")));
            this.scrollPanel1.RootElement.FlipText = ((bool)(resources.GetObject("scrollPanel1.RootElement.FlipText")));
            this.scrollPanel1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("scrollPanel1.RootElement.Margin")));
            this.scrollPanel1.RootElement.Text = resources.GetString("scrollPanel1.RootElement.Text");
            this.scrollPanel1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("scrollPanel1.RootElement.TextOrientation")));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelCharacterLabelPosition, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxCharacterLabelPosition, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelShowCharacters, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelMatchString, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelInspectionMode, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxControlInspectionMode, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxMatchString, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxShowCharacters, 1, 2);
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelCharacterLabelPosition
            // 
            this.labelCharacterLabelPosition.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCharacterLabelPosition, "labelCharacterLabelPosition");
            this.labelCharacterLabelPosition.Name = "labelCharacterLabelPosition";
            // 
            // comboBoxCharacterLabelPosition
            // 
            resources.ApplyResources(this.comboBoxCharacterLabelPosition, "comboBoxCharacterLabelPosition");
            this.comboBoxCharacterLabelPosition.ForceDisabled = false;
            this.comboBoxCharacterLabelPosition.Name = "comboBoxCharacterLabelPosition";
            // 
            // labelShowCharacters
            // 
            this.labelShowCharacters.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelShowCharacters, "labelShowCharacters");
            this.labelShowCharacters.Name = "labelShowCharacters";
            // 
            // labelMatchString
            // 
            this.labelMatchString.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelMatchString, "labelMatchString");
            this.labelMatchString.Name = "labelMatchString";
            // 
            // labelInspectionMode
            // 
            this.labelInspectionMode.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelInspectionMode, "labelInspectionMode");
            this.labelInspectionMode.Name = "labelInspectionMode";
            // 
            // comboBoxControlInspectionMode
            // 
            resources.ApplyResources(this.comboBoxControlInspectionMode, "comboBoxControlInspectionMode");
            this.comboBoxControlInspectionMode.ForceDisabled = false;
            this.comboBoxControlInspectionMode.Name = "comboBoxControlInspectionMode";
            // 
            // textBoxMatchString
            // 
            this.textBoxMatchString.AcceptsReturn = false;
            resources.ApplyResources(this.textBoxMatchString, "textBoxMatchString");
            this.textBoxMatchString.ForceDisabled = false;
            this.textBoxMatchString.Multiline = false;
            this.textBoxMatchString.Name = "textBoxMatchString";
            // 
            // checkBoxShowCharacters
            // 
            this.checkBoxShowCharacters.CheckBoxText = null;
            resources.ApplyResources(this.checkBoxShowCharacters, "checkBoxShowCharacters");
            this.checkBoxShowCharacters.ForceDisabled = false;
            this.checkBoxShowCharacters.ListBoxText = null;
            this.checkBoxShowCharacters.ListBoxToolTip = null;
            this.checkBoxShowCharacters.Name = "checkBoxShowCharacters";
            this.checkBoxShowCharacters.UseCheckBoxText = false;
            // 
            // OcrMaxBasicSetupControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scrollPanel1);
            this.Name = "OcrMaxBasicSetupControl";
            this.scrollPanel1.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scrollPanel1)).EndInit();
            this.scrollPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
