/*
 * Shows the tag of a button setup action in a bordered label, with a second label loaded from
 * resources. The control stores a button action and an InSight object, but it only reads the
 * action's Tag, and only at the moment the action is assigned. Dispose clears both references
 * before it releases the designer components.
 */
using System.Windows.Forms;
using Cognex.Telvaren.JobValidation.SetupActions;

namespace Cognex.InSight.Validation.SetupActions
{
    class ClickButtonControl : UserControl
    {
        /// <summary>
        /// Action whose Tag is shown; later changes to its Tag are not picked up because the label
        /// is only written in the setter.
        /// </summary>
        Cognex.Telvaren.JobValidation.SetupActions.SetupActionButton mButtonAction;
        SolmetorInSight mInSight;

        internal ClickButtonControl()
        {
            this.InitializeComponent();
        }

        internal Cognex.Telvaren.JobValidation.SetupActions.SetupActionButton ButtonAction
        {
            get { return mButtonAction; }

            set 
            { 
                mButtonAction = value;

                // Assigning null keeps the previous tag text in the label rather than clearing it.
                if (mButtonAction != null)
                {
                    this.lblSymbolicTag.Text = mButtonAction.Tag;
                }
            }
        }

        internal SolmetorInSight InSight
        {
            get 
            { 
                return mInSight;
            }
            
            set
            {
                mInSight = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dropping both references here means the control holds neither object once it is
                // disposed.
                this.InSight = null;
                ButtonAction = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblClick;
        private System.Windows.Forms.Label lblSymbolicTag;
        private System.Windows.Forms.ToolTip toolTip;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClickButtonControl));
            this.lblClick = new System.Windows.Forms.Label();
            this.lblSymbolicTag = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblClick
            // 
            this.lblClick.AccessibleDescription = null;
            this.lblClick.AccessibleName = null;
            resources.ApplyResources(this.lblClick, "lblClick");
            this.lblClick.Font = null;
            this.lblClick.Name = "lblClick";
            this.toolTip.SetToolTip(this.lblClick, resources.GetString("lblClick.ToolTip"));
            // 
            // lblSymbolicTag
            // 
            this.lblSymbolicTag.AccessibleDescription = null;
            this.lblSymbolicTag.AccessibleName = null;
            resources.ApplyResources(this.lblSymbolicTag, "lblSymbolicTag");
            this.lblSymbolicTag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSymbolicTag.Font = null;
            this.lblSymbolicTag.Name = "lblSymbolicTag";
            this.toolTip.SetToolTip(this.lblSymbolicTag, resources.GetString("lblSymbolicTag.ToolTip"));
            // 
            // ClickButtonControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.lblClick);
            this.Controls.Add(this.lblSymbolicTag);
            this.Font = null;
            this.Name = "ClickButtonControl";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
