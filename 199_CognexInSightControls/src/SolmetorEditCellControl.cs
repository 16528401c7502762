/*
 * Stacks four child controls in the same area and shows only the one that suits the type of the
 * cell at CellLocation. Setting InSight or CellLocation here also sets them on every child, so all
 * four track the same cell while only one is visible. UpdateControl runs the base refresh, looks
 * up the cell, and switches visibility among the integer, float and string editors, with the
 * string display control for everything else.
 */
using System;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// Determines which control to use a cell editor.
    /// </summary>
    public class SolmetorEditCellControl : SolmetorEditControlBase
    {
        #region Member data

        private System.ComponentModel.IContainer components;
        private Controls.SolmetorEditIntControl editIntControl;
        private Controls.SolmetorEditStringControl editStringControl;
        private Controls.SolmetorEditFloatControl editFloatControl;
        private Controls.SolmetorStringDisplayControl displayStringControl;

        #endregion

        #region Construction

        /// <summary>
        /// Explicit constructor for IDE support.
        /// </summary>
        public SolmetorEditCellControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The preferred width of the combined controls.
        /// </summary>
        public override int PreferredWidth
        {
            get
            {
                // Callers that ask this composite for its preferred width get an exception.
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public override SolmetorInSight InSight
        {
            get
            {
                return base.InSight;
            }
            set
            {
                // The base value is set first, then copied to each child, so each child uses the
                // same InSight whichever one is visible.
                base.InSight = value;
                this.editIntControl.InSight = value;
                this.editFloatControl.InSight = value;
                this.editStringControl.InSight = value;
                this.displayStringControl.InSight = value;
            }
        }

        public override SolmetorCellLocation CellLocation
        {
            get
            {
                return base.CellLocation;
            }
            set
            {
                // Each child must point at the same cell, because the visible child does the
                // actual display and editing for it.
                base.CellLocation = value;
                this.editIntControl.CellLocation = value;
                this.editFloatControl.CellLocation = value;
                this.editStringControl.CellLocation = value;
                this.displayStringControl.CellLocation = value;
            }
        }

        /// <summary>
        /// Only chooses which child is visible; reading and writing values is left to the children.
        /// </summary>
        protected override void UpdateControl()
        {
            base.UpdateControl();

            if (this.InSight != null)
            {
                // The cell is looked up by location, and its runtime type alone picks the child.
                Cell.SolmetorCell cell = this.InSight.Results.Cells[this.CellLocation];

                // The checks run integer, then float, then string; a null cell fails every `is`
                // test and falls to the display control.
                if (cell is Cell.SolmetorCellEditInt)
                {
                    this.editIntControl.Visible = true;
                    this.editFloatControl.Visible = false;
                    this.editStringControl.Visible = false;
                    this.displayStringControl.Visible = false;
                }
                else if (cell is Cell.SolmetorCellEditFloat)
                {
                    this.editIntControl.Visible = false;
                    this.editFloatControl.Visible = true;
                    this.editStringControl.Visible = false;
                    this.displayStringControl.Visible = false;
                }
                else if (cell is Cell.SolmetorCellEditString)
                {
                    this.editIntControl.Visible = false;
                    this.editFloatControl.Visible = false;
                    this.editStringControl.Visible = true;
                    this.displayStringControl.Visible = false;
                }
                else
                {
                    // Any other cell type, or no cell, shows the read-only display, which handles
                    // string and float cells itself and blanks anything else.
                    this.editIntControl.Visible = false;
                    this.editFloatControl.Visible = false;
                    this.editStringControl.Visible = false;
                    this.displayStringControl.Visible = true;
                }
            }
        }

		#endregion

		/// <summary>
		/// Releases the container if one was created, then lets the base class dispose the child
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code
        /// <summary>
        /// All four children fill the same bounds, so which one is seen depends only on the Visible
        /// flags UpdateControl sets.
        /// </summary>
        private void InitializeComponent()
        {
            this.editIntControl = new Cognex.InSight.Controls.SolmetorEditIntControl();
            this.editStringControl = new Cognex.InSight.Controls.SolmetorEditStringControl();
            this.editFloatControl = new Cognex.InSight.Controls.SolmetorEditFloatControl();
            this.displayStringControl = new Cognex.InSight.Controls.SolmetorStringDisplayControl();
            this.SuspendLayout();
            // 
            // editIntControl
            // 
            this.editIntControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editIntControl.Location = new System.Drawing.Point(0, 0);
            this.editIntControl.Name = "editIntControl";
            this.editIntControl.Size = new System.Drawing.Size(150, 24);
            this.editIntControl.TabIndex = 0;
            // 
            // editStringControl
            // 
            this.editStringControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editStringControl.Location = new System.Drawing.Point(0, 0);
            this.editStringControl.Name = "editStringControl";
            this.editStringControl.Size = new System.Drawing.Size(150, 24);
            this.editStringControl.TabIndex = 1;
            // 
            // editFloatControl
            // 
            this.editFloatControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editFloatControl.Location = new System.Drawing.Point(0, 0);
            this.editFloatControl.Name = "editFloatControl";
            this.editFloatControl.Size = new System.Drawing.Size(150, 24);
            this.editFloatControl.TabIndex = 2;
            // 
            // displayStringControl
            // 
            this.displayStringControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.displayStringControl.Location = new System.Drawing.Point(0, 0);
            this.displayStringControl.Name = "displayStringControl";
            this.displayStringControl.Size = new System.Drawing.Size(150, 24);
            this.displayStringControl.TabIndex = 3;
            // 
            // SolmetorEditCellControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.displayStringControl);
            this.Controls.Add(this.editFloatControl);
            this.Controls.Add(this.editStringControl);
            this.Controls.Add(this.editIntControl);
            this.Name = "SolmetorEditCellControl";
            this.Size = new System.Drawing.Size(150, 24);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
