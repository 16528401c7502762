/*
 * Lets a user edit an EndsWith test action by picking a tag and typing a SubExpression. The
 * EndsWithAssertion setter shares the action with a TestTagController and shows its SubExpression
 * in the text box. Edits in the box are written straight back into the action. The controller
 * fills, enables and restyles the tag drop-down through the explicit ITestTagView members.
 * Selection changes and key presses in the drop-down are passed back to the controller. Tags,
 * InSight and Display keep no state here and read and write the controller.
 */
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace Cognex.InSight.Validation.TestActions
{
    /// <summary>
    /// Serves as the UI for the Ends With Test action.
    /// </summary>
    public partial class EndsWithControl : UserControl, ISelectTag, ITestTagView
    {
        #region Private Members

        private readonly TestTagController mController;
        /// <summary>
        /// The action being edited. It is also given to mController as its TestAction. While null,
        /// text edits are dropped.
        /// </summary>
        private EndsWith mEndsWithAssertion;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EndsWithControl"/> class.
        /// </summary>
        public EndsWithControl()
        {
            InitializeComponent();

            // mController is assigned only here. Every forwarding property and handler below
            // relies on it being non-null.
            mController = new TestTagController(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the <see cref="EndsWith"/> object that corresponds with
        /// the action being edited by this control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EndsWith EndsWithAssertion
        {
            get { return mEndsWithAssertion; }
            set
            {
                // Assigned before the text box is filled. Setting Text raises TextChanged, and
                // that handler reads this field, so the new action receives its own SubExpression
                // back unchanged.
                mEndsWithAssertion = value;
                mController.TestAction = value;

                // Passing null still clears mController.TestAction, but the text box is left
                // showing the old text.
                if (mEndsWithAssertion != null)
                {
                    txtSubExpression.Text = mEndsWithAssertion.SubExpression;
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of tags available for selection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorSymbolicTagCollection Tags
        {
            get { return mController.Tags; }
            set { mController.Tags = value; }
        }

        /// <summary>
        /// Gets or sets the SolmetorInSight instance that this control interacts with.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="SolmetorInSightDisplay"/> that displays 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal SolmetorInSightDisplay Display
        {
            get { return mController.Display; }
            set { mController.Display = value; }
        }

        #endregion

        #region Protected Event Handlers

        private void cboTag_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The drop-down's SelectedText string is what reaches the controller, not the selected
            // item object.
            mController.OnSelectedItemChanged(cboTag.SelectedText);
        }

        private void cboTag_KeyDown(object sender, KeyEventArgs e)
        {
            // When the controller returns true, the key is marked handled and the drop-down does
            // not act on it further.
            e.Handled = mController.OnKeyDown(e.KeyCode);
        }

        #endregion

        #region ITestTagView Members

        void ITestTagView.SetItems(List<string> tags, string selectedTag)
        {
            // While the list is rebuilt the handler is unhooked. Otherwise clearing and
            // preselecting would call back into the controller while the controller itself is
            // setting the items.
            cboTag.SelectedIndexChanged -= cboTag_SelectedIndexChanged;
            cboTag.Items.SafeClear();

            // If tags is null the drop-down stays empty and selectedTag is ignored.
            if (tags != null)
            {
                cboTag.Items.AddRange(tags.ToArray());

                if (selectedTag != null)
                {
                    cboTag.SelectedText = selectedTag;
                }
            }

            cboTag.SelectedIndexChanged += cboTag_SelectedIndexChanged;
        }

        bool ITestTagView.ItemsEnabled
        {
            get { return cboTag.Enabled; }
            set { cboTag.Enabled = value; }
        }

        void ITestTagView.SetToolTip(string tooltip)
        {
            // Shows the value as label text, not as a hover hint. The resource string CurrentValue
            // is the format pattern.
            var formattedTooltip = String.Format(Cognex.InSight.Validation.Resources.Validation.CurrentValue, tooltip);
            lblCurrentValue.Text = formattedTooltip;
        }

        ComboBoxStyle ITestTagView.DropDownStyle
        {
            get { return cboTag.ComboBoxStyle; }
            set { cboTag.ComboBoxStyle = value; }
        }

        string ITestTagView.CurrentText { get { return cboTag.Text; } }

        #endregion

        #region Private helpers

        private void txtRegularExpression_TextChanged(object sender, EventArgs e)
        {
            // No action is set before the setter runs or after Dispose, and typing then changes
            // nothing.
            if (EndsWithAssertion != null)
            {
                EndsWithAssertion.SubExpression = txtSubExpression.Text;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing through the setters also releases the controller's references. Setting
                // EndsWithAssertion to null clears mController.TestAction and skips the text box
                // update.
                InSight = null;
                Display = null;
                EndsWithAssertion = null;

                // Disposes toolTip, which was created with components as its container.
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EndsWithControl));
			this.label2 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.cboTag = new Cognex.InSight.Controls.UI.DropDownList();
			this.txtSubExpression = new System.Windows.Forms.TextBox();
			this.lblCurrentValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// cboTag
			// 
			this.cboTag.AccessibleDescription = null;
			this.cboTag.AccessibleName = null;
			resources.ApplyResources(this.cboTag, "cboTag");
			this.cboTag.BackgroundImage = null;
			this.cboTag.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboTag.Font = null;
			this.cboTag.FormattingEnabled = true;
			this.cboTag.Name = "cboTag";
			this.toolTip.SetToolTip(this.cboTag, resources.GetString("cboTag.ToolTip"));
			this.cboTag.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboTag_SelectedIndexChanged);
			this.cboTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboTag_KeyDown);
			// 
			// txtSubExpression
			// 
			this.txtSubExpression.AccessibleDescription = null;
			this.txtSubExpression.AccessibleName = null;
			resources.ApplyResources(this.txtSubExpression, "txtSubExpression");
			this.txtSubExpression.BackgroundImage = null;
			this.txtSubExpression.Font = null;
			this.txtSubExpression.Name = "txtSubExpression";
			this.toolTip.SetToolTip(this.txtSubExpression, resources.GetString("txtSubExpression.ToolTip"));
			this.txtSubExpression.TextChanged += new System.EventHandler(this.txtRegularExpression_TextChanged);
			// 
			// lblCurrentValue
			// 
			this.lblCurrentValue.AccessibleDescription = null;
			this.lblCurrentValue.AccessibleName = null;
			resources.ApplyResources(this.lblCurrentValue, "lblCurrentValue");
			this.lblCurrentValue.Font = null;
			this.lblCurrentValue.Name = "lblCurrentValue";
			this.toolTip.SetToolTip(this.lblCurrentValue, resources.GetString("lblCurrentValue.ToolTip"));
			// 
			// EndsWithControl
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.lblCurrentValue);
			this.Controls.Add(this.txtSubExpression);
			this.Controls.Add(this.cboTag);
			this.Controls.Add(this.label2);
			this.Font = null;
			this.Name = "EndsWithControl";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Container for non-control components. Here it holds only toolTip.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Tag list filled by mController through SetItems.
		/// </summary>
		private Controls.UI.DropDownList cboTag;
		/// <summary>
		/// Holds the SubExpression of the current action.
		/// </summary>
		private System.Windows.Forms.TextBox txtSubExpression;
		/// <summary>
		/// Shows the text passed to SetToolTip, formatted with the CurrentValue resource.
		/// </summary>
		private System.Windows.Forms.Label lblCurrentValue;
		#endregion

		#endregion
	}
}
