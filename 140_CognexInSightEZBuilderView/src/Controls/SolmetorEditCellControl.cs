// Written for this project: no file held the EasyBuilder view's cell editor (the variables table creates it
// on this part's editor base). It holds this part's integer, float and string editors and the read-only
// string display, and shows the one that fits the type of the cell it is bound to.
using System;
using System.Windows.Forms;
using Cognex.InSight.Cell;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// Edits any cell: an integer, float or string edit cell in its editor, any other cell as text.
    /// </summary>
    public class SolmetorEditCellControl : SolmetorEditControlBase
    {
        private readonly SolmetorEditIntControl editIntControl = new SolmetorEditIntControl();
        private readonly SolmetorEditFloatControl editFloatControl = new SolmetorEditFloatControl();
        private readonly SolmetorEditStringControl editStringControl = new SolmetorEditStringControl();
        private readonly SolmetorStringDisplayControl displayStringControl = new SolmetorStringDisplayControl();

        public SolmetorEditCellControl()
        {
            // All four fill the same area; only the one that fits the cell is visible.
            foreach (SolmetorEditControlBase child in Children)
            {
                child.Dock = DockStyle.Fill;
                child.Visible = false;
                child.InSightValueChanged += Child_InSightValueChanged;
                Controls.Add(child);
            }
            displayStringControl.Visible = true;
            Size = new System.Drawing.Size(150, 24);
        }

        private SolmetorEditControlBase[] Children
        {
            get { return new SolmetorEditControlBase[] { editIntControl, editFloatControl, editStringControl, displayStringControl }; }
        }

        /// <summary>The preferred width of the editor that is shown.</summary>
        public override int PreferredWidth
        {
            get { return Shown.PreferredWidth; }
        }

        /// <summary>Given to all four editors, so whichever is shown is bound to the same sensor.</summary>
        public override SolmetorInSight InSight
        {
            get { return base.InSight; }
            set
            {
                foreach (SolmetorEditControlBase child in Children)
                {
                    child.InSight = value;
                }
                base.InSight = value;
            }
        }

        /// <summary>Given to all four editors, so they all point at the same cell.</summary>
        public override SolmetorCellLocation CellLocation
        {
            get { return base.CellLocation; }
            set
            {
                foreach (SolmetorEditControlBase child in Children)
                {
                    child.CellLocation = value;
                }
                base.CellLocation = value;
            }
        }

        public override void Commit()
        {
            Shown.Commit();
        }

        private SolmetorEditControlBase Shown
        {
            get
            {
                foreach (SolmetorEditControlBase child in Children)
                {
                    if (child.Visible)
                    {
                        return child;
                    }
                }
                return displayStringControl;
            }
        }

        /// <summary>
        /// Shows the editor of the cell's type; any other cell, or none, is shown as text. Without a
        /// sensor the shown editor stays as it was.
        /// </summary>
        protected override void UpdateValue()
        {
            base.UpdateValue();
            if (InSight == null)
            {
                return;
            }

            SolmetorCell cell = GetCell();
            SolmetorEditControlBase shown = displayStringControl;
            if (cell is SolmetorCellEditInt)
            {
                shown = editIntControl;
            }
            else if (cell is SolmetorCellEditFloat)
            {
                shown = editFloatControl;
            }
            else if (cell is SolmetorCellEditString)
            {
                shown = editStringControl;
            }

            foreach (SolmetorEditControlBase child in Children)
            {
                child.Visible = child == shown;
            }
        }

        private void Child_InSightValueChanged(object sender, EventArgs e)
        {
            UpdateInSight();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (SolmetorEditControlBase child in Children)
                {
                    child.InSightValueChanged -= Child_InSightValueChanged;
                }
            }
            base.Dispose(disposing);
        }
    }
}
