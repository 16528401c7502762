/*
 * Edits a group item's caption in a docked panel holding a label and a text box. The constructor
 * builds the controls, localizes the label, stores the tree node and loads the item's caption into
 * the box. Each edit in the box writes the caption to the group item and to the node's text.
 * RefreshControls does the reverse, copying the item's caption into the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// The user control that allows the set the properties of a group
    /// </summary>
	public class CogGroupProperties : CogJobTabsPage.CogDesignerGUIItemEditor
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label _captionFieldCaption;
        private System.Windows.Forms.TextBox _captionField;

		/// <summary>
		/// Tree node whose Text is kept equal to the group's caption.
		/// </summary>
		private readonly CogJobTabsPage.CogItemTypeNode _node;

        public CogGroupProperties(CogDesignerGUIGroupItem group, CogDesignerApplicationInfo app, Cognex.VisionPro.QuickBuild.CogJobManager jobManager, CogDesignerGUITab tab, CogJobTabsPage.CogItemTypeNode node)
            : base(group, app, jobManager, tab)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            localizeGUI();

			// Must be set before the caption is loaded below, because setting the box's text
			// raises TextChanged, whose handler uses this node.
			_node = node;

            // set the text fields
            _captionField.Text = ((CogDesignerGUIGroupItem)DesignerGUIItem).Caption;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this._captionFieldCaption = new System.Windows.Forms.Label();
            this._captionField = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._captionField);
            this.panel1.Controls.Add(this._captionFieldCaption);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(424, 88);
            this.panel1.TabIndex = 2;
            // 
            // _captionFieldCaption
            // 
            this._captionFieldCaption.AutoSize = true;
            this._captionFieldCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this._captionFieldCaption.Location = new System.Drawing.Point(0, 0);
            this._captionFieldCaption.Name = "_captionFieldCaption";
            this._captionFieldCaption.Size = new System.Drawing.Size(46, 16);
            this._captionFieldCaption.TabIndex = 5;
            this._captionFieldCaption.Text = "Caption:";
            // 
            // _captionField
            // 
            this._captionField.Dock = System.Windows.Forms.DockStyle.Fill;
            this._captionField.Location = new System.Drawing.Point(46, 0);
            this._captionField.Name = "_captionField";
            this._captionField.Size = new System.Drawing.Size(378, 20);
            this._captionField.TabIndex = 6;
            this._captionField.Text = "";
            this._captionField.TextChanged += new System.EventHandler(this._captionField_TextChanged);
            // 
            // CogGroupProperties
            // 
            this.Controls.Add(this.panel1);
            this.Name = "CogGroupProperties";
            this.Size = new System.Drawing.Size(424, 150);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void _captionField_TextChanged(object sender, System.EventArgs e)
        {
            ((CogDesignerGUIGroupItem)DesignerGUIItem).Caption = _captionField.Text;
            _node.Text = _captionField.Text;
            // Calls the base version, not the override, so the box is not rewritten from the item
            // during the user's own edit.
            base.RefreshControls();
        }

		public override void RefreshControls()
		{
            // When the value differs, this raises TextChanged, which writes the same caption back
            // to the item and the node.
            _captionField.Text = ((CogDesignerGUIGroupItem)DesignerGUIItem).Caption;
			base.RefreshControls ();
		}

        /// <summary>
        /// Localize the GUI in the editor, uses Localizer singleton to get the
        /// localied text.
        /// </summary>
        private void localizeGUI()
        {
            this._captionFieldCaption.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkGroupPropCaption");
        }

    }
}
