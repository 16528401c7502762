/*
 * Lists located calibration features in a five-column list view and mirrors them as cross graphics
 * on an attached display. Features is an array with one row per feature: image column, image row,
 * calibrated X and calibrated Y. Setting it rebuilds the list, clears the selection and redraws.
 * Selection flows both ways: picking a list row, or clicking near a feature on the display, sets
 * SelectedIndex. SelectedIndex then syncs the list, and the redraw shows the selected cross in
 * magenta with its calibrated label. Each list item's Tag holds its feature row, so FeatureSorter
 * can reorder rows without losing that mapping.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Summary description for CalibrationDataList.
	/// </summary>
	internal class CalibrationDataList : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView lstLocatedFeatures;
		private System.Windows.Forms.ColumnHeader colhNumber;
		private System.Windows.Forms.ColumnHeader colhImageRow;
		private System.Windows.Forms.ColumnHeader colhImageColumn;
		private System.Windows.Forms.ColumnHeader colhCalibratedX;
		private System.Windows.Forms.ColumnHeader colhCalibratedY;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private const string SensorCoordinateFormat = "0.0";
		private const string CalibratedCoordinateFormat = "0.000";

		private SolmetorInSightDisplay mDisplay = null;
		private int mSelectedIndex = -1;
		/// <summary>
		/// One row per feature; column 0 is image column, 1 image row, 2 calibrated X, 3 calibrated
		/// Y.
		/// </summary>
		private double[,] mFeatures = null;
		private double mAngle = 0;
		/// <summary>
		/// Feature rows marked as origin and axes by ShowAxes; -1 means no marker for that role.
		/// </summary>
		private int mOriginIndex = -1;
		private int mXAxisIndex = -1;
		private int mYAxisIndex = -1;

		private int mSortColumn = 0;
		private bool mSortAscending = true;
		private SolmetorGraphic mFeatureRegion = null;
		private string mCalibratedLabel = null;
		/// <summary>
		/// True while code itself changes the list, so lstLocatedFeatures_SelectedIndexChanged
		/// ignores those events instead of feeding them back into SelectedIndex.
		/// </summary>
		private bool mUpdatingList = false;

		public CalibrationDataList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The sorter reads mFeatures, mSortColumn and mSortAscending from this instance each
			// time the list sorts.
			lstLocatedFeatures.ListViewItemSorter = new FeatureSorter(this);
		}

		[Description("A string for displaying calibrated labels in X and Y. " +
			"It should be of the format \"World {0}\" for example.")]
		public string CalibratedLabel
		{
			get
			{
				return mCalibratedLabel;
			}
			set
			{
				mCalibratedLabel = value;
				// The label is used as a format string with {0} replaced, so it must hold a
				// non-null format before it is assigned or a feature is selected.
				colhCalibratedX.Text = String.Format(mCalibratedLabel, Strings.NL("X"));
				colhCalibratedY.Text = String.Format(mCalibratedLabel, Strings.NL("Y"));
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public SolmetorGraphic FeatureRegion
		{
			get
			{
				return mFeatureRegion;
			}
			set
			{
				mFeatureRegion = value;
				UpdateDisplayedGraphics();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorInSightDisplay Display
		{
			get
			{
				return mDisplay;
			}
			set
			{
				// Unhook the old display first so a replaced display no longer drives feature
				// selection.
				if (mDisplay != null)
				{
					mDisplay.MouseDown -= new MouseEventHandler(mDisplay_MouseDown);
				}

				// Do not add the display to the user control so that DisplayApplicationGraphics can be called
				// without displaying any images.
				mDisplay = value;

				if (mDisplay != null)
				{
					mDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(mDisplay_MouseDown);
				}
			}
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public double[,] Features
		{
			get
			{
				return mFeatures;
			}
			set
			{
				mFeatures = value;
				ShowFeatures();
				// ShowFeatures has already reset the selection to -1, so after a new array the
				// selection stays cleared.
				SelectedIndex = Math.Min(SelectedIndex, ListCount);
				UpdateDisplayedGraphics();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double Angle
		{
			get
			{
				return mAngle;
			}
			set
			{
				mAngle = value;
			}
		}

		public int SelectedIndex
		{
			get
			{
				return mSelectedIndex;
			}
			set
			{
				// Any index outside the feature rows becomes -1; with 5 features, 7 or -3 both
				// clear the selection.
				if (mFeatures == null || value < 0 || value >= ListCount)
				{
					value = -1;
				}

				if (mSelectedIndex != value)
				{
					mSelectedIndex = value;

					// Raise the flag before touching SelectedItems so the list's change event does
					// not re-enter this setter; the finally block lowers it even if selection
					// fails.
					mUpdatingList = true;
					lstLocatedFeatures.BeginUpdate();

					try
					{
						lstLocatedFeatures.SelectedItems.Clear();

						if (mSelectedIndex >= 0)
						{
							foreach (ListViewItem item in lstLocatedFeatures.Items)
							{
								// Match on Tag, not position, because sorting changes item order;
								// after a sort, feature 3 may sit at any row.
								if ((int)item.Tag == mSelectedIndex)
								{
									item.Selected = true;
									item.EnsureVisible();
									break;
								}
							}
						}
					}
					finally
					{
						lstLocatedFeatures.EndUpdate();
						mUpdatingList = false;
					}
				}
			}
		}

		public void ShowAxes(int originIndex, int xAxisIndex, int yAxisIndex)
		{
			mOriginIndex = originIndex;
			mXAxisIndex = xAxisIndex;
			mYAxisIndex = yAxisIndex;

			UpdateDisplayedGraphics();
		}

		/// <summary>
		/// Picks the feature nearest to location using squared distance with each offset rounded to
		/// an int. A feature at column 103.4, row 50 and a click at column 100, row 52 give dx 3,
		/// dy -2, distance 13. With touchDistance 10 the limit is 100, so it is selected. Ties keep
		/// the earlier row, and a miss leaves the selection unchanged.
		/// </summary>
		public void SelectFeature(SolmetorImageLocation location, int touchDistance)
		{
			int closestDistance = int.MaxValue;
			int closestIndex = -1;

			for (int i = 0, count = ListCount; i < count; i++)
			{
				int dx = Convert.ToInt32(mFeatures[i, 0] - location.Column);
				int dy = Convert.ToInt32(mFeatures[i, 1] - location.Row);
				int distance = dx*dx + dy*dy;

				if (distance < closestDistance)
				{
					closestDistance = distance;
					closestIndex = i;
				}
			}

			if (closestDistance <= touchDistance*touchDistance && closestIndex >= 0)
			{
				SelectedIndex = closestIndex;
				UpdateDisplayedGraphics();
			}
		}

		private int ListCount
		{
			get
			{
				if (mFeatures == null)
				{
					return 0;
				}

				return mFeatures.GetLength(0);
			}
		}

		/// <summary>
		/// Draws nothing until a display is attached; each call replaces the whole set of
		/// application graphics.
		/// </summary>
		private void UpdateDisplayedGraphics()
		{
			if (mDisplay != null)
			{
				mDisplay.DisplayApplicationGraphics(GetGraphics());
			}
		}

		/// <summary>
		/// Builds the graphics in order: one cross per feature, then the origin circle and X-axis
		/// cross, then the feature region last.
		/// </summary>
		private SolmetorGraphic[] GetGraphics()
		{
			ArrayList list = new ArrayList();
			int count = ListCount;

			for (int i = 0; i < count; i++)
			{
				string label;
				Color color;

				// Only the selected feature gets a label, built from mCalibratedLabel and its
				// calibrated X and Y.
				if (i == SelectedIndex)
				{
					color = Color.Magenta;
					label = String.Format(mCalibratedLabel, Strings.NL("X,Y")) + " = " +
						mFeatures[i, 2].ToString(CalibratedCoordinateFormat) + ", " +
						mFeatures[i, 3].ToString(CalibratedCoordinateFormat);
				}
				else
				{
					color = Color.Lime;
					label = null;
				}

				// SolmetorImageLocation takes the row first, then the column. That is index 1, then
				// index 0 of the feature array.
				SolmetorGraphicCross cross = new SolmetorGraphicCross(SolmetorCellLocation.Invalid, new SolmetorImageLocation(
					mFeatures[i, 1], mFeatures[i, 0]), 45f, 9, 9, label);

				cross.Color = color;
				cross.DrawArrows = false;
				list.Add(cross);
			}

			// Double-check the indices, since we aren't required to.
			if (mOriginIndex < count && mXAxisIndex < count && mYAxisIndex < count)
			{
				Color color = Color.Red;

				if (mOriginIndex >= 0)
				{
					SolmetorGraphicCircle circle = new SolmetorGraphicCircle(SolmetorCellLocation.Invalid, new SolmetorImageLocation(
						mFeatures[mOriginIndex, 1], mFeatures[mOriginIndex, 0]), 12f, (string)null);
					circle.Color = color;
					list.Add(circle);
				}

				if (mXAxisIndex >= 0)
				{
					SolmetorGraphicCross cross = new SolmetorGraphicCross(SolmetorCellLocation.Invalid, new SolmetorImageLocation(
						mFeatures[mXAxisIndex, 1], mFeatures[mXAxisIndex, 0]), 45f, 15, 15, null);
					cross.Color = Color.Red;
					cross.DrawArrows = false;
					list.Add(cross);
				}
			}

			if (mFeatureRegion != null)
			{
				list.Add(mFeatureRegion);
			}

			return (SolmetorGraphic[])list.ToArray(typeof(SolmetorGraphic));
		}

		/// <summary>
		/// Refills the list from mFeatures. Items are created in an array and added in one AddRange
		/// inside BeginUpdate/EndUpdate.
		/// </summary>
		private void ShowFeatures()
		{
			mUpdatingList = true;
			lstLocatedFeatures.BeginUpdate();
			try
			{
				lstLocatedFeatures.Items.Clear();
				// Set the field rather than SelectedIndex, since the items it would search were
				// just cleared.
				mSelectedIndex = -1;

				if (mFeatures != null)
				{
					int count = ListCount;
					ListViewItem[] items = new ListViewItem[count];

					for (int i = 0; i < count; i++)
					{
						// List columns show row before column, so sub-item 1 comes from index 1
						// and sub-item 2 from index 0.
						items[i] = new ListViewItem(new string[] {
							i.ToString(),
							mFeatures[i, 1].ToString(SensorCoordinateFormat),
							mFeatures[i, 0].ToString(SensorCoordinateFormat),
							mFeatures[i, 2].ToString(CalibratedCoordinateFormat),
							mFeatures[i, 3].ToString(CalibratedCoordinateFormat)});

						items[i].Tag = (int)i; // Store the item index in with the list item. Used when sorting.
					}

					lstLocatedFeatures.Items.AddRange(items);
				}
			}
			finally
			{
				lstLocatedFeatures.EndUpdate();
				mUpdatingList = false;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CalibrationDataList));
			this.lstLocatedFeatures = new System.Windows.Forms.ListView();
			this.colhNumber = new System.Windows.Forms.ColumnHeader();
			this.colhImageRow = new System.Windows.Forms.ColumnHeader();
			this.colhImageColumn = new System.Windows.Forms.ColumnHeader();
			this.colhCalibratedX = new System.Windows.Forms.ColumnHeader();
			this.colhCalibratedY = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lstLocatedFeatures
			// 
			this.lstLocatedFeatures.AccessibleDescription = resources.GetString("lstLocatedFeatures.AccessibleDescription");
			this.lstLocatedFeatures.AccessibleName = resources.GetString("lstLocatedFeatures.AccessibleName");
			this.lstLocatedFeatures.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lstLocatedFeatures.Alignment")));
			this.lstLocatedFeatures.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstLocatedFeatures.Anchor")));
			this.lstLocatedFeatures.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstLocatedFeatures.BackgroundImage")));
			this.lstLocatedFeatures.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								  this.colhNumber,
																								  this.colhImageRow,
																								  this.colhImageColumn,
																								  this.colhCalibratedX,
																								  this.colhCalibratedY});
			this.lstLocatedFeatures.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstLocatedFeatures.Dock")));
			this.lstLocatedFeatures.Enabled = ((bool)(resources.GetObject("lstLocatedFeatures.Enabled")));
			this.lstLocatedFeatures.Font = ((System.Drawing.Font)(resources.GetObject("lstLocatedFeatures.Font")));
			this.lstLocatedFeatures.FullRowSelect = true;
			this.lstLocatedFeatures.HideSelection = false;
			this.lstLocatedFeatures.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstLocatedFeatures.ImeMode")));
			this.lstLocatedFeatures.LabelWrap = ((bool)(resources.GetObject("lstLocatedFeatures.LabelWrap")));
			this.lstLocatedFeatures.Location = ((System.Drawing.Point)(resources.GetObject("lstLocatedFeatures.Location")));
			this.lstLocatedFeatures.MultiSelect = false;
			this.lstLocatedFeatures.Name = "lstLocatedFeatures";
			this.lstLocatedFeatures.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstLocatedFeatures.RightToLeft")));
			this.lstLocatedFeatures.Size = ((System.Drawing.Size)(resources.GetObject("lstLocatedFeatures.Size")));
			this.lstLocatedFeatures.TabIndex = ((int)(resources.GetObject("lstLocatedFeatures.TabIndex")));
			this.lstLocatedFeatures.TabStop = false;
			this.lstLocatedFeatures.Text = resources.GetString("lstLocatedFeatures.Text");
			this.lstLocatedFeatures.View = System.Windows.Forms.View.Details;
			this.lstLocatedFeatures.Visible = ((bool)(resources.GetObject("lstLocatedFeatures.Visible")));
			this.lstLocatedFeatures.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstLocatedFeatures_KeyDown);
			this.lstLocatedFeatures.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstLocatedFeatures_ColumnClick);
			this.lstLocatedFeatures.SelectedIndexChanged += new System.EventHandler(this.lstLocatedFeatures_SelectedIndexChanged);
			// 
			// colhNumber
			// 
			this.colhNumber.Text = resources.GetString("colhNumber.Text");
			this.colhNumber.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colhNumber.TextAlign")));
			this.colhNumber.Width = ((int)(resources.GetObject("colhNumber.Width")));
			// 
			// colhImageRow
			// 
			this.colhImageRow.Text = resources.GetString("colhImageRow.Text");
			this.colhImageRow.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colhImageRow.TextAlign")));
			this.colhImageRow.Width = ((int)(resources.GetObject("colhImageRow.Width")));
			// 
			// colhImageColumn
			// 
			this.colhImageColumn.Text = resources.GetString("colhImageColumn.Text");
			this.colhImageColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colhImageColumn.TextAlign")));
			this.colhImageColumn.Width = ((int)(resources.GetObject("colhImageColumn.Width")));
			// 
			// colhCalibratedX
			// 
			this.colhCalibratedX.Text = resources.GetString("colhCalibratedX.Text");
			this.colhCalibratedX.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colhCalibratedX.TextAlign")));
			this.colhCalibratedX.Width = ((int)(resources.GetObject("colhCalibratedX.Width")));
			// 
			// colhCalibratedY
			// 
			this.colhCalibratedY.Text = resources.GetString("colhCalibratedY.Text");
			this.colhCalibratedY.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colhCalibratedY.TextAlign")));
			this.colhCalibratedY.Width = ((int)(resources.GetObject("colhCalibratedY.Width")));
			// 
			// CalibrationDataList
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lstLocatedFeatures);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CalibrationDataList";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.SizeChanged += new System.EventHandler(this.CalibrationDataList_SizeChanged);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Handles user selection only; clearing the list selection maps to -1, otherwise the first
		/// selected item's Tag gives the feature row.
		/// </summary>
		private void lstLocatedFeatures_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!mUpdatingList)
			{
				if (lstLocatedFeatures.SelectedItems.Count == 0)
				{
					SelectedIndex = -1;
				}
				else
				{
					SelectedIndex = (int)lstLocatedFeatures.SelectedItems[0].Tag;
				}

				UpdateDisplayedGraphics();
			}
		}

		private void mDisplay_MouseDown(object sender, MouseEventArgs e)
		{
			// Clicks are ignored while the display is editing graphics, so they do not also select
			// a feature.
			if (mDisplay.State != SolmetorDisplayState.EditingGraphics)
			{
				PointF[] points = new PointF[] { new PointF(e.X, e.Y) };
				// Converts the click from client pixels to sensor coordinates in place before
				// matching against feature positions.
				mDisplay.ClientToSensorTransform.TransformPoints(points);

				// A click selects a feature only within 10 sensor units of it, compared as a
				// squared distance of 100.
				SelectFeature((SolmetorImageLocation)points[0], 10);
			}
		}

		/// <summary>
		/// Clicking the current sort column flips the direction; clicking a new column starts
		/// ascending.
		/// </summary>
		private void lstLocatedFeatures_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if (e.Column != mSortColumn)
			{
				mSortAscending = true;
			}
			else
			{
				mSortAscending = !mSortAscending;
			}

			mSortColumn = e.Column;
			lstLocatedFeatures.Sort();
		}

		private void lstLocatedFeatures_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+C copies every row in its current sort order as five tab-separated fields
			// ending in CRLF. Passing true keeps the text on the clipboard after the application
			// exits.
			if (e.KeyData == (Keys.C | Keys.Control))
			{
				StringBuilder text = new StringBuilder();
				foreach (ListViewItem item in lstLocatedFeatures.Items)
				{
					text.Append(item.SubItems[0].Text);
					text.Append('\t');
					text.Append(item.SubItems[1].Text);
					text.Append('\t');
					text.Append(item.SubItems[2].Text);
					text.Append('\t');
					text.Append(item.SubItems[3].Text);
					text.Append('\t');
					text.Append(item.SubItems[4].Text);
					text.Append('\r');
					text.Append('\n');
				}
				System.Windows.Forms.Clipboard.SetDataObject(text.ToString(), true);
			}
		}

		private void CalibrationDataList_SizeChanged(object sender, System.EventArgs e)
		{
			// Rescales columns so each keeps its share of the total width.
			if (lstLocatedFeatures != null && lstLocatedFeatures.Visible && lstLocatedFeatures.Columns.Count > 0)
			{
				Rectangle preferredBounds = lstLocatedFeatures.DisplayRectangle;
				// Skips layouts 15 pixels wide or narrower.
				if (preferredBounds.Width > 15)
				{
					double totalWidth = 0;
					double[] widths = new double[lstLocatedFeatures.Columns.Count];
					double[] percent = new double[lstLocatedFeatures.Columns.Count];

					for (int i = 0; i < lstLocatedFeatures.Columns.Count; i++)
					{
						widths[i] = lstLocatedFeatures.Columns[i].Width;
						totalWidth += widths[i];
					}

					for (int i = 0; i < lstLocatedFeatures.Columns.Count; i++)
					{
						percent[i] = widths[i]/totalWidth;
					}

					for (int i = 0; i < lstLocatedFeatures.Columns.Count; i++)
					{
						// With widths 40, 60, 60, 80, 80, the total is 320. A display width of 642
						// leaves 640, so the first column becomes 640 × 40/320 = 80.
						lstLocatedFeatures.Columns[i].Width = Convert.ToInt32((lstLocatedFeatures.DisplayRectangle.Width-2) * percent[i]);
					}
				}
			}
		}

		/// <summary>
		/// Orders ListViewItems by looking up each item's Tag in the parent's feature array. The
		/// clicked coordinate is the primary key and the other coordinate of the pair breaks ties.
		/// </summary>
		private class FeatureSorter : IComparer
		{
			private CalibrationDataList mParent;

			public FeatureSorter(CalibrationDataList parent)
			{
				mParent = parent;
			}

			int IComparer.Compare(object x, object y)
			{
				// Grab the indices from the ListViewItems.
				int xIndex = (int)((ListViewItem)x).Tag;
				int yIndex = (int)((ListViewItem)y).Tag;

				// If there are no mFeatures, keep the items in index order.
				if (mParent.mFeatures == null)
				{
					// Without features, falling back to the stored row numbers keeps items in
					// their original order.
					return xIndex - yIndex;
				}

				int compareResult;

				// mFeatures[*, 0 *] - Image Column (x)
				// mFeatures[* , 1*] - Image Row (y)
				// mFeatures[*, 2*] - Calibrated X
				// mFeatures[*, 3*] - Calibrated Y

				switch (mParent.mSortColumn)
				{
					case 0: // Sort by Number
						compareResult = xIndex - yIndex;
						break;
					case 1: // Sort by Image Row, then by Image Column
						compareResult = Compare(mParent.mFeatures[xIndex, 1], mParent.mFeatures[yIndex, 1]);
						if (compareResult == 0)
						{
							compareResult = Compare(mParent.mFeatures[xIndex, 0], mParent.mFeatures[yIndex, 0]);
						}
						break;
					case 2: // Sort by Image Column, then by Image Row
						compareResult = Compare(mParent.mFeatures[xIndex, 0], mParent.mFeatures[yIndex, 0]);
						if (compareResult == 0)
						{
							compareResult = Compare(mParent.mFeatures[xIndex, 1], mParent.mFeatures[yIndex, 1]);
						}
						break;
					case 3: // Sort by Calibrated X
						compareResult = Compare(mParent.mFeatures[xIndex, 2], mParent.mFeatures[yIndex, 2]);
						if (compareResult == 0)
						{
							compareResult = Compare(mParent.mFeatures[xIndex, 3], mParent.mFeatures[yIndex, 3]);
						}
						break;
					case 4: // Sort by Calibrated Y
						compareResult = Compare(mParent.mFeatures[xIndex, 3], mParent.mFeatures[yIndex, 3]);
						if (compareResult == 0)
						{
							compareResult = Compare(mParent.mFeatures[xIndex, 2], mParent.mFeatures[yIndex, 2]);
						}
						break;
					default:
						// An unknown column leaves all items equal, and the sort direction is not
						// applied.
						return 0;
				};

				// Descending order negates the whole result, tie-breaks included.
				if (!mParent.mSortAscending)
				{
					compareResult = -compareResult;
				}

				return compareResult;
			}

			/// <summary>
			/// Three-way comparison of doubles; when either value is NaN, neither test holds and
			/// the pair compares equal.
			/// </summary>
			private int Compare(double x, double y)
			{
				if (x > y)
				{
					return 1;
				}
				else if (x < y)
				{
					return -1;
				}

				return 0;
			}
		}
	}
} // end of root namespace
