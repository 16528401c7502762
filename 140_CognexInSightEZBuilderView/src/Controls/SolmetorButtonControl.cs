using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Cell;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary> Implements a push button edit control for a button cell. </summary>
    [Designer(typeof(SolmetorEditControlBase.Designer))]
    public class SolmetorButtonControl : SolmetorEditControlBase
    {
        private readonly EasyBuilderButton btnValue;

        /// <summary> Creates a new <see cref="SolmetorButtonControl"/>. </summary>
        /// <summary>Whether the button shows its cell's text; false keeps the text the screen gives it (<see cref="Text"/>).</summary>
        public bool TextUpdateEnabled { get; set; } = true;

        /// <summary>The button's caption.</summary>
        public override string Text
        {
            get { return btnValue.Text; }
            set { btnValue.Text = value; }
        }

        public SolmetorButtonControl()
        {
            btnValue = EasyBuilderControlFactory.Factory.CreateButton();
            btnValue.Dock = DockStyle.Fill;
            btnValue.Click += btnValue_Click;
            btnValue.AddToParent(this);
            Size = new System.Drawing.Size(150, 23);
        }

        /// <summary> The width the button with its caption needs. </summary>
        public override int PreferredWidth
        {
            get { return btnValue.GetPreferredWidth(); }
        }

        /// <summary> Shows the cell's caption. </summary>
        protected override void UpdateValue()
        {
            base.UpdateValue();
            SolmetorCellButton cell = GetCell<SolmetorCellButton>();
            if (TextUpdateEnabled)
            {
                btnValue.Text = cell != null ? cell.Text : string.Empty;
            }
        }

        private void btnValue_Click(object sender, EventArgs e)
        {
            // The click is passed on to the button cell of the sensor.
            if (InSight == null || !CellLocation.IsValid)
            {
                return;
            }
            InSight.ClickButton(CellLocation);
            UpdateInSight();
        }
    }
}
