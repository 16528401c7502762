/*
 * Shows a CogColorRangeCollection in a four-column grid (name, color space, color swatch, enabled
 * checkbox) and keeps the grid in step with it. Setting Subject attaches handlers to the
 * collection, to each item's Changed event and to each item's three plane ranges. planeRanges_
 * records which plane range objects were hooked, so they can be unhooked later. Every notification
 * is marshalled to the UI thread, rebuilds the grid through FillControl and raises
 * SubjectModified. Edits made through the toolbar, checkboxes, renaming and the enable/disable
 * buttons change the collection and raise SubjectEdited. Adding a color only raises a request
 * event, and the updating_ flag suppresses re-entrant refills and selection handling.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.ColorSegmenter;



namespace Cognex.VisionPro.Implementation.Internal
{
	// This class is deprecated; use ColorListCtrlV2 instead.
	[Obsolete("This class is obsolete.  Please use ColorListCtrlV2 instead.")]
	public class ColorListCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Maps each hooked CogColorRangeItem to a three-element array of the plane ranges whose
		/// Changed event currently carries planeRange_Changed. Keeping these references lets the
		/// handler be removed from an old plane range after the item has swapped in a new one.
		/// </summary>
		private System.Collections.Hashtable planeRanges_;

		/// <summary>
		/// The subject, or null when nothing is shown; the grid handlers check it before indexing.
		/// </summary>
		private Cognex.VisionPro.ColorSegmenter.CogColorRangeCollection colors_;
		/// <summary>
		/// True while the control itself is changing rows, selection or items. FillControl,
		/// SetCurrentCell and grdColors_SelectionChanged return at once while it is set, which
		/// prevents recursive refills and SelectedChanged events for programmatic changes.
		/// </summary>
		private	bool                          updating_;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tbbAdd;
		private System.Windows.Forms.ToolStripButton tbbRemove;
		private System.Windows.Forms.ToolStripButton tbbUp;
		private System.Windows.Forms.ToolStripButton tbbDown;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.DataGridView grdColors;
		private System.Windows.Forms.ContextMenuStrip cmNewColor;
		private System.Windows.Forms.ToolStripMenuItem mePoint;
		private System.Windows.Forms.ToolStripMenuItem meRegion;
		private System.Windows.Forms.Button btnSelectAll;
		private System.Windows.Forms.Button btnDeselectAll;

        /// <summary>
        /// The control never creates items itself. A handler of these requests must insert the new
        /// item into the subject, and that insertion reaches colors_InsertedItem, which refills the
        /// grid and selects the new row.
        /// </summary>
        public delegate void AddPickColorDelegate();
        public event AddPickColorDelegate AddPickColorRequested;
		
		public delegate void AddRegionColorDelegate();
		public event AddRegionColorDelegate AddRegionColorRequested;
		
		/// <summary>
		/// selectedIndex is -1 when grdColors_SelectionChanged finds no selected row.
		/// </summary>
		public delegate void SelectedChangedDelegate(object sender, int selectedIndex);
		public event SelectedChangedDelegate SelectedChanged;
		
		/// <summary>
		/// SubjectChanged follows a replacement of Subject, SubjectModified follows any
		/// notification from the collection, an item or a plane range, and SubjectEdited follows an
		/// edit made through this control.
		/// </summary>
		public delegate void SubjectChangedDelegate(object sender);
		public event SubjectChangedDelegate SubjectChanged;
		
		public delegate void SubjectModifiedDelegate(object sender);
		public event SubjectModifiedDelegate SubjectModified;
		
		public delegate void SubjectEditedDelegate(object sender);
		public event SubjectEditedDelegate SubjectEdited;
        private ToolTip toolTip1;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colSpace;
        private DataGridViewTextBoxColumn colColor;
        private DataGridViewCheckBoxColumn colSelected;

		///<summary>
		///Creates a default instance of the color list control
		///</summary>
		public ColorListCtrl()
		{
		    // This call is required by the Windows Form Designer.
		    InitializeComponent();
            
            // Must follow InitializeComponent, because it writes into the controls created there.
            localizeGUI();

			planeRanges_ = new System.Collections.Hashtable();
			colors_ = null;
			updating_ = false;
		}

        protected override void OnCreateControl()
        {
            base.OnCreateControl ();
            // Removing before adding leaves exactly one subscription of each grid handler even if
            // OnCreateControl runs more than once; Dispose removes the same pair.
            grdColors.CellFormatting -= new System.Windows.Forms.DataGridViewCellFormattingEventHandler(grdColors_CellFormatting);
            grdColors.CellContentClick -= new System.Windows.Forms.DataGridViewCellEventHandler(grdColors_CellContentClick);
            grdColors.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(grdColors_CellFormatting);
            grdColors.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(grdColors_CellContentClick);
        }

		///<summary>
		///The color range collection shown and edited by this control.
		///</summary>
		public Cognex.VisionPro.ColorSegmenter.CogColorRangeCollection Subject
		{
			get
			{
				return colors_;
			} 
			set
			{
				// Detaches from the old subject: its collection events, each item's Changed event
				// and the plane ranges each item currently reports.
				if (colors_ != null)
				{
					colors_.Clearing -= new System.EventHandler(colors_Clearing);
					colors_.Cleared -= new System.EventHandler(colors_Cleared);
					colors_.InsertedItem -= new CogCollectionInsertEventHandler(colors_InsertedItem);
					colors_.MovedItem -= new CogCollectionMoveEventHandler(colors_MovedItem);
					colors_.RemovedItem -= new CogCollectionRemoveEventHandler(colors_RemovedItem);
					colors_.ReplacedItem -= new CogCollectionReplaceEventHandler(colors_ReplacedItem);

					int nColors = colors_.Count;
					for (int i = 0; i < nColors; i++)
					{
						CogColorRangeItem cr = colors_[i];
						cr.Changed -= new CogChangedEventHandler(colorRangeItem_Changed);

						if (cr.PlaneRange0 != null)
						    cr.PlaneRange0.Changed -= new CogChangedEventHandler(planeRange_Changed);

						if (cr.PlaneRange1 != null)
						    cr.PlaneRange1.Changed -= new CogChangedEventHandler(planeRange_Changed);

						if (cr.PlaneRange2 != null)
						    cr.PlaneRange2.Changed -= new CogChangedEventHandler(planeRange_Changed);
					}

					// Emptied after the loop, which drops every reference to the old items.
					planeRanges_.Clear();
				}

				colors_ = value;
				
				if (colors_ != null)
				{
					colors_.Clearing += new System.EventHandler(colors_Clearing);
					colors_.Cleared += new System.EventHandler(colors_Cleared);
					colors_.InsertedItem += new CogCollectionInsertEventHandler(colors_InsertedItem);
					colors_.MovedItem += new CogCollectionMoveEventHandler(colors_MovedItem);
					colors_.RemovedItem += new CogCollectionRemoveEventHandler(colors_RemovedItem);
					colors_.ReplacedItem += new CogCollectionReplaceEventHandler(colors_ReplacedItem);

					// Hooks each item and records its three plane ranges, nulls included.
					// Hashtable.Add throws if the same item object occurs twice in the collection.
					int nColors = colors_.Count;
					for (int i = 0; i < nColors; i++)
					{
						CogColorRangeItem cr = colors_[i];
						cr.Changed += new CogChangedEventHandler(colorRangeItem_Changed);

						if (cr.PlaneRange0 != null) 
						    cr.PlaneRange0.Changed += new CogChangedEventHandler(planeRange_Changed);

						if (cr.PlaneRange1 != null)
						    cr.PlaneRange1.Changed += new CogChangedEventHandler(planeRange_Changed);

						if (cr.PlaneRange2 != null)
						    cr.PlaneRange2.Changed += new CogChangedEventHandler(planeRange_Changed);

                        CogPlaneRange[] planeRanges = new CogPlaneRange[3];
                        planeRanges[0] = cr.PlaneRange0;
                        planeRanges[1] = cr.PlaneRange1;
                        planeRanges[2] = cr.PlaneRange2;

                        planeRanges_.Add(cr, planeRanges);
					}
				}

				// Also runs for a null subject, which empties the grid and disables Remove, Up and
				// Down.
				FillControl();
				OnSubjectChanged();
			}
		}

		/// <summary>
		/// Index of the first selected grid row, or -1 when none; MultiSelect is off, so at most
		/// one row is selected.
		/// </summary>
		public int Selected
		{
			get
			{
                if (grdColors.SelectedRows.Count <= 0)
                    return -1;

				return grdColors.SelectedRows[0].Index;
			}
			// The value is clamped into 0..Rows.Count-1: with 5 rows, 9 becomes 4 and -3 becomes
			// 0. Nothing happens on an empty grid or when the clamped row is already selected.
			set
			{
				if (grdColors.Rows.Count < 1)
					return;

                int oldValue = grdColors.SelectedRows.Count > 0 ? grdColors.SelectedRows[0].Index : -1;

				if (value >= grdColors.Rows.Count)
					value = grdColors.Rows.Count - 1;

				if (value < 0)
					value = 0;

                if (value == oldValue)
                    return;

                // The flag keeps grdColors_SelectionChanged from reacting to these two
                // assignments, so SelectedChanged is raised only once, below, after the refill.
                updating_ = true;
                if (oldValue >= 0)
                    grdColors.Rows[oldValue].Selected = false;

				grdColors.Rows[value].Selected = true;
                updating_ = false;

				FillControl();
				OnSelectedChanged(value);
			}
		}


		/// <summary>
		/// Moves the grid's current cell to the first column of the selected row, so keyboard focus
		/// follows the selection. Nothing happens during updating_ or when no row is selected.
		/// </summary>
		public void SetCurrentCell()
		{
			if (updating_)
				return;

			int selected = Selected;
			if (selected < 0)
				return;

			grdColors.CurrentCell = grdColors.Rows[selected].Cells[0];
		}

		/// <summary>
		/// Switches all three tooltip sources together. The getter reports only toolTip1.Active,
		/// which InitializeComponent sets to false.
		/// </summary>
		public bool ShowToolTips
		{
		    get
		    {return toolTip1.Active;}
		    set
		    {
                toolTip1.Active = value;
                grdColors.ShowCellToolTips = value;
                toolStrip1.ShowItemToolTips = value;
            }
        }

		/// <summary>
		/// Rebuilds every row from colors_. The selected index is read before Rows.Clear so it can
		/// be restored, clamped to the new count: with row 4 selected and a collection shrunk to 3
		/// items, row 2 is selected.
		/// </summary>
		private void FillControl()
		{
			if (updating_)
				return;

			updating_ = true;

			int cur = Selected;

			// Enabled is forced to true for the rebuild and restored on both return paths; any new
			// exit path must restore it as well.
			bool enabledSaved = this.Enabled;
			this.Enabled = true;

			grdColors.Rows.Clear();

			if (colors_ == null || colors_.Count <= 0)
			{
				tbbUp.Enabled = false;
				tbbDown.Enabled = false;
				tbbRemove.Enabled = false;
				
				this.Enabled = enabledSaved;
				
				updating_ = false;
				
				return;
			}


			if (cur >= colors_.Count)
				cur = colors_.Count - 1;

			// The early return above guarantees Count > 0 here, so when no row was selected, the
			// first row gets selected.
			if (colors_.Count > 0 && cur < 0)
				cur = 0;


			for (int i = 0; i < colors_.Count; i++)
			{
				// The name and color space come from GetColor(). The color column gets two spaces
				// of placeholder text, which grdColors_CellFormatting paints over, and the
				// checkbox gets the item's Selected flag.
				CogSimpleColor c = colors_[i].GetColor();
				grdColors.Rows.Add(new object[] {c.Name, c.ColorSpace.ToString(), "  ", colors_[i].Selected});
			}

            if (cur >= 0)
            {
                grdColors.Rows[cur].Selected = true;
                grdColors.CurrentCell = grdColors.Rows[cur].Cells[0];
            }

			tbbRemove.Enabled = true;
			// Up is disabled on the first row and Down on the last: with 3 items and cur = 2, only
			// Remove and Up are enabled.
			tbbUp.Enabled = cur > 0;
			tbbDown.Enabled = cur >= 0 && cur < colors_.Count - 1;

			this.Enabled = enabledSaved;
			
			updating_ = false;
		}

		protected void OnSelectedChanged(int val)
		{
            if (SelectedChanged != null)
                SelectedChanged(this, val);
		}

		protected void OnSubjectChanged()
		{
            if (SubjectChanged != null)
                SubjectChanged(this);
		}
		
		protected void OnSubjectModified()
		{
            if (SubjectModified != null)
                SubjectModified(this);
		}
		
		protected void OnSubjectEdited()
		{
            if (SubjectEdited != null)
                SubjectEdited(this);
		}

		/// <summary>
		/// The InvokeRequired check means item notifications can arrive off the UI thread; Invoke
		/// re-enters this handler on the UI thread with the same arguments.
		/// </summary>
		private void colorRangeItem_Changed(object sender, CogChangedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CogChangedEventHandler(colorRangeItem_Changed), new object[] { sender, e });
				return;
			}

			CogColorRangeItem cri = (CogColorRangeItem)sender;

			// The code tests bits 2, 4 and 8 of StateFlags as signals for PlaneRange0, PlaneRange1
			// and PlaneRange2. For each set bit, planeRange_Changed is moved from the recorded old
			// plane range to the item's current one. For example, StateFlags 6 rehooks slots 0 and
			// 1 and leaves slot 2 alone.
			bool bPR0 = ((e.StateFlags & 2L) != 0);
			bool bPR1 = ((e.StateFlags & 4L) != 0);
			bool bPR2 = ((e.StateFlags & 8L) != 0);

			if ((bPR0 || bPR1 || bPR2) && planeRanges_.Contains(cri))
			{
				CogPlaneRange[] planeRanges = (CogPlaneRange[])planeRanges_[cri];

				if (bPR0)
				{
					if (planeRanges[0] != null)
					    planeRanges[0].Changed -= new CogChangedEventHandler(planeRange_Changed);

					planeRanges[0] = cri.PlaneRange0;

					if (planeRanges[0] != null)
					    planeRanges[0].Changed += new CogChangedEventHandler(planeRange_Changed);
				}

				if (bPR1)
				{
					if (planeRanges[1] != null)
					    planeRanges[1].Changed -= new CogChangedEventHandler(planeRange_Changed);

					planeRanges[1] = cri.PlaneRange1;

					if (planeRanges[1] != null) 
					    planeRanges[1].Changed += new CogChangedEventHandler(planeRange_Changed);
				}

				if (bPR2)
				{
					if (planeRanges[2] != null)
					    planeRanges[2].Changed -= new CogChangedEventHandler(planeRange_Changed);

					planeRanges[2] = cri.PlaneRange2;

					if (planeRanges[2] != null)
					    planeRanges[2].Changed += new CogChangedEventHandler(planeRange_Changed);
				}

				// The array was changed in place, so this stores the same reference again.
				planeRanges_[cri] = planeRanges;
			}

			// Runs for every item change, not only plane range swaps, so renames and enable
			// toggles also refresh the grid.
			FillControl();
			OnSubjectModified();
		}

		/// <summary>
		/// A change inside a plane range needs no subscription changes, only a refresh and a
		/// notification.
		/// </summary>
		private void planeRange_Changed(object sender, CogChangedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CogChangedEventHandler(planeRange_Changed), new object[] { sender, e });
				return;
			}

			FillControl();
			OnSubjectModified();
		}

		/// <summary>
		/// Runs before the items are removed, while colors_ still holds them, so each one can be
		/// enumerated and unhooked. Plane ranges are unhooked through the recorded arrays, not the
		/// current properties, and the grid refresh is left to colors_Cleared.
		/// </summary>
		private void colors_Clearing(object sender, System.EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new System.EventHandler(colors_Clearing), new object[] { sender, e });
				return;
			}

			int nColors = colors_.Count;
			for (int i = 0; i < nColors; i++)
			{
				CogColorRangeItem cri = colors_[i];
				cri.Changed -= new CogChangedEventHandler(colorRangeItem_Changed);

				if (planeRanges_.Contains(cri))
				{
					CogPlaneRange[] planeRanges = (CogPlaneRange[])planeRanges_[cri];

					if (planeRanges[0] != null)
					    planeRanges[0].Changed -= new CogChangedEventHandler(planeRange_Changed);

					if (planeRanges[1] != null)
					    planeRanges[1].Changed -= new CogChangedEventHandler(planeRange_Changed);

					if (planeRanges[2] != null)
					    planeRanges[2].Changed -= new CogChangedEventHandler(planeRange_Changed);

					planeRanges_.Remove(cri);
				}
			}
		}

		private void colors_Cleared(object sender, System.EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new System.EventHandler(colors_Cleared), new object[] { sender, e });
				return;
			}

			FillControl();
			OnSubjectModified();
		}

		/// <summary>
		/// Unhooks the outgoing item through its recorded array, then hooks the incoming item and
		/// records its plane ranges. Either value may be null, in which case that half is skipped.
		/// </summary>
		private void colors_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CogCollectionReplaceEventHandler(colors_ReplacedItem), new object[] { sender, e });
				return;
			}

            CogColorRangeItem oldCri = (CogColorRangeItem)e.OldValue;
			if (oldCri != null)
			{
                oldCri.Changed -= new CogChangedEventHandler(colorRangeItem_Changed);

				if (planeRanges_.Contains(oldCri))
				{
					CogPlaneRange[] planeRanges = (CogPlaneRange[])planeRanges_[oldCri];

					if (planeRanges[0] != null)
					    planeRanges[0].Changed -= new CogChangedEventHandler(planeRange_Changed);

					if (planeRanges[1] != null)
					    planeRanges[1].Changed -= new CogChangedEventHandler(planeRange_Changed);

					if (planeRanges[2] != null)
					    planeRanges[2].Changed -= new CogChangedEventHandler(planeRange_Changed);

                    planeRanges_.Remove(oldCri);
				}
			}


			CogColorRangeItem newCri = (CogColorRangeItem)e.NewValue;
			if (newCri != null)
			{
				newCri.Changed += new CogChangedEventHandler(colorRangeItem_Changed);

                CogPlaneRange[] planeRanges = new CogPlaneRange[3];
                planeRanges[0] = newCri.PlaneRange0;
                planeRanges[1] = newCri.PlaneRange1;
                planeRanges[2] = newCri.PlaneRange2;

                if (planeRanges[0] != null)
                    planeRanges[0].Changed += new CogChangedEventHandler(planeRange_Changed);

                if (planeRanges[1] != null)
                    planeRanges[1].Changed += new CogChangedEventHandler(planeRange_Changed);

                if (planeRanges[2] != null)
                    planeRanges[2].Changed += new CogChangedEventHandler(planeRange_Changed);

                planeRanges_.Add(newCri, planeRanges);
			}

			FillControl();
			OnSubjectModified();
		}

		/// <summary>
		/// A null value returns before the refill, so neither FillControl nor SubjectModified runs.
		/// </summary>
		private void colors_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CogCollectionRemoveEventHandler(colors_RemovedItem), new object[] { sender, e });
				return;
			}

			CogColorRangeItem cri = (CogColorRangeItem)e.Value;
			if (cri == null)
				return;

			cri.Changed -= new CogChangedEventHandler(colorRangeItem_Changed);
			
			if (planeRanges_.Contains(cri))
			{
				CogPlaneRange[] planeRanges = (CogPlaneRange[])planeRanges_[cri];

				if (planeRanges[0] != null)
				    planeRanges[0].Changed -= new CogChangedEventHandler(planeRange_Changed);

				if (planeRanges[1] != null)
				    planeRanges[1].Changed -= new CogChangedEventHandler(planeRange_Changed);

				if (planeRanges[2] != null)
				    planeRanges[2].Changed -= new CogChangedEventHandler(planeRange_Changed);
				
				planeRanges_.Remove(cri);
			}

			FillControl();
			OnSubjectModified();
		}

		/// <summary>
		/// A move keeps the same items, so no subscriptions change; only the row order is rebuilt.
		/// </summary>
		private void colors_MovedItem(object sender, CogCollectionMoveEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CogCollectionMoveEventHandler(colors_MovedItem), new object[] { sender, e });
				return;
			}

			FillControl();
			OnSubjectModified();
		}

		/// <summary>
		/// After the refill, the inserted row is selected through Selected, which clamps e.Index
		/// into range and raises SelectedChanged.
		/// </summary>
		private void colors_InsertedItem(object sender, CogCollectionInsertEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CogCollectionInsertEventHandler(colors_InsertedItem), new object[] { sender, e });
				return;
			}

			CogColorRangeItem cri = (CogColorRangeItem)e.Value;
			if (cri != null)
			{
				cri.Changed += new CogChangedEventHandler(colorRangeItem_Changed);

                CogPlaneRange[] planeRanges = new CogPlaneRange[3];
                planeRanges[0] = cri.PlaneRange0;
                planeRanges[1] = cri.PlaneRange1;
                planeRanges[2] = cri.PlaneRange2;

                if (planeRanges[0] != null)
                    planeRanges[0].Changed += new CogChangedEventHandler(planeRange_Changed);

                if (planeRanges[1] != null)
                    planeRanges[1].Changed += new CogChangedEventHandler(planeRange_Changed);

                if (planeRanges[2] != null)
                    planeRanges[2].Changed += new CogChangedEventHandler(planeRange_Changed);

                planeRanges_.Add(cri, planeRanges);
			}

			FillControl();
			Selected = e.Index;
			OnSubjectModified();
		}

		/// <summary>
		/// Opens the add menu at a point half the Add button's width and height from the tool
		/// strip's origin.
		/// </summary>
		private void tbbAdd_Click(object sender, System.EventArgs e)
		{
		    cmNewColor.Show(toolStrip1, new Point(tbbAdd.Width/2, tbbAdd.Height/2));
        }
		
		private void cmNewColor_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem == mePoint) {
                OnAddPickColorRequested();
            } else if (e.ClickedItem == meRegion) {
                OnAddRegionColorRequested();
            }
		}
		
		/// <summary>
		/// Header cells arrive with RowIndex -1, and each index is checked against colors_ before
		/// it is used.
		/// </summary>
		private void grdColors_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
		{
		    int row = e.RowIndex;

			if (colors_ == null) 
			    return;
            
            if (row < 0 || row >= colors_.Count)
            return;
            
			if (e.ColumnIndex != 2) 
			    return;

			// Column 2 is the swatch. Back, fore and selection colors are all set to the item's
			// color, so the placeholder text is invisible and the selection highlight does not
			// hide the color.
			e.CellStyle.BackColor = colors_[row].GetColor().SystemColorValue;
			e.CellStyle.ForeColor = e.CellStyle.BackColor;
			e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
			e.CellStyle.SelectionForeColor = e.CellStyle.BackColor;
		}
		
		/// <summary>
		/// Column 3 is the Enabled checkbox, which is read-only, so the grid never toggles it
		/// itself. The click flips the item's Selected flag directly, and the cell shows the new
		/// value on the next FillControl.
		/// </summary>
		private void grdColors_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
		    int row = e.RowIndex;
		    
			if (colors_ == null)
			    return;
            
            if (row < 0 || row >= colors_.Count)
                return;

			if (e.ColumnIndex != 3) 
			    return;
            
            CogColorRangeItem cri = colors_[row];
            cri.Selected = !cri.Selected;

			OnSubjectEdited();	    
		}

		/// <summary>
		/// Rows are created read-only through RowTemplate. Double-clicking a Name cell unlocks only
		/// that cell, and grdColors_CellEndEdit locks it again and writes the name back.
		/// </summary>
		private void grdColors_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
		    int row = e.RowIndex;

			if (colors_ == null)
			    return;
            
            if (row < 0 || row >= colors_.Count)
                return;

            if (row >= grdColors.Rows.Count)
                return;
                
            if (e.ColumnIndex != 0) 
			    return;
            
            DataGridViewTextBoxCell cell = grdColors.Rows[row].Cells[0] as DataGridViewTextBoxCell;
            if (cell == null)
                return;
                
            cell.ReadOnly = false;
            // grdColors_CellEndEdit removes this subscription as its first step.
            grdColors.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(grdColors_CellEndEdit);
		}

		/// <summary>
		/// The edited text is trimmed and assigned to cri.Name under updating_, so refills
		/// triggered by the item's change events are skipped. The cell then shows cri.Name, so "
		/// Red " is shown as "Red". A value that is not a string leaves the name unchanged and
		/// raises no SubjectEdited.
		/// </summary>
		private void grdColors_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
		    grdColors.CellEndEdit -= new System.Windows.Forms.DataGridViewCellEventHandler(grdColors_CellEndEdit);
		    
			if (colors_ == null)
			    return;

            int row = e.RowIndex;
            
            if (row < 0 || row >= colors_.Count)
                return;

            if (row >= grdColors.Rows.Count)
                return;
            
            DataGridViewTextBoxCell cell = grdColors.Rows[row].Cells[0] as DataGridViewTextBoxCell;
            if (cell == null)
                return;
            
            cell.ReadOnly = true;
                
            bool refresh = false;
            string newName = cell.Value as string;
            
            CogColorRangeItem cri = colors_[row];
            if (newName != null)
            {
                newName = newName.Trim();
                updating_ = true;
                cri.Name = newName;
                refresh = true;
                updating_ = false;
            }
            
            cell.Value = cri.Name;

			if (refresh)
				OnSubjectEdited();
		}

		/// <summary>
		/// Handles selection made by the user. The button states are updated directly, without a
		/// rebuild, and SelectedChanged reports -1 when no row remains selected.
		/// </summary>
		private void grdColors_SelectionChanged(object sender, System.EventArgs e)
		{
			if (updating_)
				return;

			if (colors_ == null)
				return;

			int selected = Selected;

			tbbRemove.Enabled = selected >= 0;
			tbbUp.Enabled = selected > 0;
			tbbDown.Enabled = selected >= 0 && selected < colors_.Count - 1;

			SetCurrentCell();

			OnSelectedChanged(selected);
		}

		/// <summary>
		/// RemoveAt reaches colors_RemovedItem, whose FillControl clamps the old index: removing
		/// row 2 of 3 leaves row 1 selected.
		/// </summary>
		private void tbbRemove_Click(object sender, System.EventArgs e)
		{
			int selected = Selected;

			if (selected >= 0)
			{
				colors_.RemoveAt(selected);
			    SetCurrentCell();
				OnSubjectEdited();
			}
		}

		/// <summary>
		/// Move reaches colors_MovedItem, whose refill keeps the old row index selected. Setting
		/// Selected afterwards makes the selection follow the moved item, from 2 to 1 for example.
		/// </summary>
		private void tbbUp_Click(object sender, System.EventArgs e)
		{
			int selected = Selected;
			
			if (selected > 0)
			{
				colors_.Move(selected, selected - 1);
				Selected = selected - 1;
				SetCurrentCell();
				OnSubjectEdited();
			}
		}

		private void tbbDown_Click(object sender, System.EventArgs e)
		{
			int selected = Selected;
			
			// Mirrors tbbUp_Click: the item moves one row down and the selection follows it.
			if (selected < colors_.Count - 1)
			{
				colors_.Move(selected, selected + 1);
				Selected = selected + 1;
				SetCurrentCell();				
				OnSubjectEdited();
			}
		}

		/// <summary>
		/// Sets each item's Selected to bNew only where it differs, under updating_, so per-item
		/// refills are suppressed. One FillControl and one SubjectEdited follow if at least one
		/// item changed; if every item already matched, nothing is raised.
		/// </summary>
		private void EnableAllHelper(bool bNew)
		{
			if (colors_ == null)
				return;

			updating_ = true;

			bool refresh = false;
			for (int i = 0; i < colors_.Count; i++)
			{
				CogColorRangeItem cri = colors_[i];
				bool old = cri.Selected;

				if (old != bNew)
				{
					cri.Selected = bNew;
					refresh = true;
				}
			}

			updating_ = false;

			if (refresh)
			{
				FillControl();
				OnSubjectEdited();
			}
		}

		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			EnableAllHelper(true);
		}

		private void btnDeselectAll_Click(object sender, System.EventArgs e)
		{
			EnableAllHelper(false);
		}

		protected void OnAddPickColorRequested()
		{
            if (AddPickColorRequested != null)
                AddPickColorRequested();
		}

		protected void OnAddRegionColorRequested()
		{
            if (AddRegionColorRequested != null)
                AddRegionColorRequested();
		}
		
		/// <summary>
		/// The grid fills the width, and its height leaves room for the tool strip above, the
		/// buttons below and a 5-pixel gap. With the designer sizes (338 high, buttons 26, tool
		/// strip 25) the grid is 282 high. Enable all stays at the left and Disable all is
		/// right-aligned.
		/// </summary>
		private void ColorListCtrl_Resize(object sender, System.EventArgs e)
		{
			grdColors.Width = this.Width;
			grdColors.Height = this.Height - btnSelectAll.Height - toolStrip1.Height - 5;
			btnSelectAll.Top = this.Height - btnSelectAll.Height;
			btnDeselectAll.Top = this.Height - btnDeselectAll.Height;
			btnDeselectAll.Left = this.Width - btnDeselectAll.Width;
		}

        /// <summary>
        /// Replaces the designer's English texts, headers and tooltips with strings looked up by
        /// resource key. The two button tooltips are set again on toolTip1.
        /// </summary>
        private void localizeGUI()
        {
            tbbAdd.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),      "RkAddToolTip");
            tbbRemove.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),   "RkRemoveToolTip");
            tbbUp.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),       "RkUpToolTip");
            tbbDown.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),     "RkDownToolTip");
            colName.HeaderText = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),       "RkcolNameHeader");
            colName.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),      "RkcolNameToolTip");
            colSpace.HeaderText = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),      "RkcolSpaceHeader");
            colSpace.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),      "RkcolSpaceToolTip");
            colColor.HeaderText = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),      "RkcolColorHeader");
            colColor.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),      "RkcolColorToolTip");
            colSelected.HeaderText = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),   "RkcolSelectedHeader");
            colSelected.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys), "RkcolSelectedToolTip");
            mePoint.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),           "RkmePoint");
            meRegion.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),            "RkmeRegion");
            btnSelectAll.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),        "RkSelectAll");
            toolTip1.SetToolTip(btnSelectAll, CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),        "RkSelectAllToolTip"));
            btnDeselectAll.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),      "RkDeselectAll");
            toolTip1.SetToolTip(btnDeselectAll, CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorSegmenter.Implementation.Resources.CogControlsResourceKeys),      "RkDeselectAllToolTip"));
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorListCtrl));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tbbAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbUp = new System.Windows.Forms.ToolStripButton();
            this.tbbDown = new System.Windows.Forms.ToolStripButton();
            this.grdColors = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cmNewColor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mePoint = new System.Windows.Forms.ToolStripMenuItem();
            this.meRegion = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdColors)).BeginInit();
            this.cmNewColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbbAdd,
            this.toolStripSeparator1,
            this.tbbRemove,
            this.toolStripSeparator2,
            this.tbbUp,
            this.tbbDown});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(284, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tbbAdd
            // 
            this.tbbAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbAdd.Image = ((System.Drawing.Image)(resources.GetObject("tbbAdd.Image")));
            this.tbbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbAdd.Name = "tbbAdd";
            this.tbbAdd.Size = new System.Drawing.Size(23, 22);
            this.tbbAdd.Text = "toolStripButton1";
            this.tbbAdd.ToolTipText = "Add New";
            this.tbbAdd.Click += new System.EventHandler(this.tbbAdd_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbbRemove
            // 
            this.tbbRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbRemove.Image = ((System.Drawing.Image)(resources.GetObject("tbbRemove.Image")));
            this.tbbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbRemove.Name = "tbbRemove";
            this.tbbRemove.Size = new System.Drawing.Size(23, 22);
            this.tbbRemove.Text = "toolStripButton1";
            this.tbbRemove.ToolTipText = "Delete";
            this.tbbRemove.Click += new System.EventHandler(this.tbbRemove_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbbUp
            // 
            this.tbbUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbUp.Image = ((System.Drawing.Image)(resources.GetObject("tbbUp.Image")));
            this.tbbUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbUp.Name = "tbbUp";
            this.tbbUp.Size = new System.Drawing.Size(23, 22);
            this.tbbUp.Text = "tbbUp";
            this.tbbUp.ToolTipText = "Move Up";
            this.tbbUp.Click += new System.EventHandler(this.tbbUp_Click);
            // 
            // tbbDown
            // 
            this.tbbDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbDown.Image = ((System.Drawing.Image)(resources.GetObject("tbbDown.Image")));
            this.tbbDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbDown.Name = "tbbDown";
            this.tbbDown.Size = new System.Drawing.Size(23, 22);
            this.tbbDown.Text = "tbbDown";
            this.tbbDown.ToolTipText = "Move Down";
            this.tbbDown.Click += new System.EventHandler(this.tbbDown_Click);
            // 
            // grdColors
            // 
            this.grdColors.AllowUserToAddRows = false;
            this.grdColors.AllowUserToDeleteRows = false;
            this.grdColors.AllowUserToResizeRows = false;
            this.grdColors.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.grdColors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdColors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colSpace,
            this.colColor,
            this.colSelected});
            this.grdColors.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdColors.GridColor = System.Drawing.SystemColors.WindowFrame;
            this.grdColors.Location = new System.Drawing.Point(0, 25);
            this.grdColors.MultiSelect = false;
            this.grdColors.Name = "grdColors";
            this.grdColors.RowHeadersVisible = false;
            this.grdColors.RowHeadersWidth = 15;
            this.grdColors.RowTemplate.ReadOnly = true;
            this.grdColors.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grdColors.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdColors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdColors.Size = new System.Drawing.Size(283, 279);
            this.grdColors.TabIndex = 1;
            this.grdColors.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdColors_CellDoubleClick);
            this.grdColors.SelectionChanged += new System.EventHandler(this.grdColors_SelectionChanged);
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colName.ToolTipText = "The name of the reference color range. Double click on a Name cell to edit.";
            // 
            // colSpace
            // 
            this.colSpace.HeaderText = "Space";
            this.colSpace.Name = "colSpace";
            this.colSpace.ReadOnly = true;
            this.colSpace.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSpace.ToolTipText = "The color space (RGB, HSI) of the reference color range.";
            this.colSpace.Width = 60;
            // 
            // colColor
            // 
            this.colColor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colColor.FillWeight = 60F;
            this.colColor.HeaderText = "Color";
            this.colColor.Name = "colColor";
            this.colColor.ReadOnly = true;
            this.colColor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colColor.ToolTipText = "A visual display of the nominal value of the reference color range.";
            // 
            // colSelected
            // 
            this.colSelected.HeaderText = "Enabled";
            this.colSelected.Name = "colSelected";
            this.colSelected.ReadOnly = true;
            this.colSelected.ToolTipText = "If checked, enable the reference color range for use at run time.";
            this.colSelected.Width = 60;
            // 
            // cmNewColor
            // 
            this.cmNewColor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mePoint,
            this.meRegion});
            this.cmNewColor.Name = "cmNewColor";
            this.cmNewColor.Size = new System.Drawing.Size(151, 48);
            this.cmNewColor.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmNewColor_ItemClicked);
            // 
            // mePoint
            // 
            this.mePoint.Name = "mePoint";
            this.mePoint.Size = new System.Drawing.Size(150, 22);
            this.mePoint.Text = "Select Point";
            // 
            // meRegion
            // 
            this.meRegion.Name = "meRegion";
            this.meRegion.Size = new System.Drawing.Size(150, 22);
            this.meRegion.Text = "Select Region";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(0, 313);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(105, 26);
            this.btnSelectAll.TabIndex = 2;
            this.btnSelectAll.Text = "Enable all";
            this.toolTip1.SetToolTip(this.btnSelectAll, "Enable all reference color ranges for use at run time.");
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Location = new System.Drawing.Point(178, 313);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(105, 26);
            this.btnDeselectAll.TabIndex = 3;
            this.btnDeselectAll.Text = "Disable all";
            this.toolTip1.SetToolTip(this.btnDeselectAll, "Disable all reference color ranges for use at run time.");
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.Active = false;
            // 
            // ColorListCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnDeselectAll);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.grdColors);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ColorListCtrl";
            this.Size = new System.Drawing.Size(284, 338);
            this.Resize += new System.EventHandler(this.ColorListCtrl_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdColors)).EndInit();
            this.cmNewColor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


        /// <summary>
        /// components owns toolTip1 and cmNewColor, which were created with that container. The
        /// grid handlers attached in OnCreateControl are removed here, and plane range handlers are
        /// removed through the arrays recorded in planeRanges_ rather than through the items'
        /// current properties.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            if( disposing && components != null ) 
            {
                components.Dispose();
            }
            if (disposing)
            {
                grdColors.CellFormatting -= new System.Windows.Forms.DataGridViewCellFormattingEventHandler(grdColors_CellFormatting);
                grdColors.CellContentClick -= new System.Windows.Forms.DataGridViewCellEventHandler(grdColors_CellContentClick);

                // The subject may outlive this control, so its handlers are detached here.
                if (colors_ != null)
                {
                    colors_.Clearing -= new System.EventHandler(colors_Clearing);
                    colors_.Cleared -= new System.EventHandler(colors_Cleared);
                    colors_.InsertedItem -= new CogCollectionInsertEventHandler(colors_InsertedItem);
                    colors_.MovedItem -= new CogCollectionMoveEventHandler(colors_MovedItem);
                    colors_.RemovedItem -= new CogCollectionRemoveEventHandler(colors_RemovedItem);
                    colors_.ReplacedItem -= new CogCollectionReplaceEventHandler(colors_ReplacedItem);

                    for (int i = 0; i < colors_.Count; i++)
                        colors_[i].Changed -= new CogChangedEventHandler(colorRangeItem_Changed);

                    foreach (CogPlaneRange[] planeRanges in planeRanges_.Values)
                    {
                        for (int j = 0; j < planeRanges.Length; j++)
                        {
                            if (planeRanges[j] != null)
                                planeRanges[j].Changed -= new CogChangedEventHandler(planeRange_Changed);
                        }
                    }

                    planeRanges_.Clear();
                    colors_ = null;
                }

                btnDeselectAll.Dispose();
                btnSelectAll.Dispose();
                toolStrip1.Dispose();
                grdColors.Dispose();
            }

            base.Dispose( disposing );
		}
	}
}
