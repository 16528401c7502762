/*
 * Displays an EasyBuilder tool's result string in a label that fills the control, with a tooltip
 * that adds the cell's comment when there is one. The base class's UpdateValue runs first, then
 * the label and tooltip are refreshed from the tool.
 */
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{
    public class SolmetorPassFailResultDisplayControl : SolmetorFloatStringDisplayControl
    {
        private readonly EasyBuilderTool mTool;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private Cognex.InSight.Controls.UI.Label lblValue;

        /// <summary>
        /// The tool is kept for UpdateValue; with a null tool, only the base update runs.
        /// </summary>
        public SolmetorPassFailResultDisplayControl(EasyBuilderTool tool)
        {
            mTool = tool;
            InitializeComponent();
            BorderStyle = BorderStyle.Fixed3D;
        }

        public override int PreferredWidth
        {
            get
            {
                // The preferred width is measured from the value label.
                return CalculatePreferredWidth(lblValue);
            }
        }

        protected override void UpdateValue()
        {
            base.UpdateValue();
            if (mTool != null)
            {
                string comment = string.Empty;
                string result = mTool.ResultString;
                Cell.SolmetorCell cell = GetCell();
                // With a non-empty comment the tooltip shows the result on one line and the
                // comment on the next, for example "Pass\nok"; otherwise it shows the result
                // alone. The label always shows just the result.
                comment = GetComment(cell);
                if (comment.Length > 0)
                {
                    comment = string.Format("{0}\n{1}", result, comment);
                }
                else
                {
                    comment = result;
                }
                lblValue.TextAlignment = ContentAlignment.MiddleLeft;
                lblValue.Text = result;
                toolTip1.SetToolTip(lblValue, comment);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblValue = new Cognex.InSight.Controls.UI.Label();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            SuspendLayout();
            lblValue.AutoSize = false;
            lblValue.Dock = DockStyle.Fill;
            lblValue.Location = new Point(0, 0);
            lblValue.Name = "lblValue";
            lblValue.Size = new Size(204, 21);
            lblValue.TabIndex = 2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblValue);
            Name = "SolmetorPassFailResultDisplayControl";
            Size = new Size(204, 21);
            ResumeLayout(false);
        }
    }
}
