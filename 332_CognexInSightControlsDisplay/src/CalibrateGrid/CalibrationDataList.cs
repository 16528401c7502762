/*
 * Shows calibration features in a sortable list and draws them as crosses on a linked display,
 * keeping both views on one selected feature. Each feature is a row of a four-column array of
 * sensor column, sensor row, calibrated X and calibrated Y. Setting Features rebuilds the list and
 * redraws the overlay. Picking a row in the list, or clicking near a cross on the display, changes
 * SelectedIndex and then redraws so the chosen feature is highlighted. Every list item carries its
 * feature's array index in Tag, so selection, sorting and drawing work the same way whatever order
 * the rows are shown in.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    /// <summary>
    /// A UserControl implementing a list of the features found during calibration.
    /// </summary>
    [ToolboxItem(false)]
    public class CalibrationDataList : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Container for designer-created components; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Sensor coordinates are shown with one decimal and calibrated coordinates with three,
        /// both in the list and in the label of the selected cross.
        /// </summary>
        private const string SensorCoordinateFormat = "0.0";
        private const string CalibratedCoordinateFormat = "0.000";
        private System.Windows.Forms.ListView lstLocatedFeatures;
        private System.Windows.Forms.ColumnHeader colhNumber;
        private System.Windows.Forms.ColumnHeader colhImageRow;
        private System.Windows.Forms.ColumnHeader colhImageColumn;
        private System.Windows.Forms.ColumnHeader colhCalibratedX;
        private System.Windows.Forms.ColumnHeader colhCalibratedY;

        /// <summary>
        /// Display that receives the overlay graphics and whose mouse clicks select features; it
        /// may be null, and then nothing is drawn.
        /// </summary>
        private Cognex.InSight.Controls.Display.SolmetorInSightDisplay mDisplay;
        private double[,] mFeatures;
        private double mAngle;
        /// <summary>
        /// Array index of the selected feature, or -1 when none is selected; this is an array
        /// index, not a position in the sorted list.
        /// </summary>
        private int mSelectedIndex = -1;
        /// <summary>
        /// Index of the list column the sorter orders by; 0 is the Number column, which keeps the
        /// original feature order.
        /// </summary>
        private int mSortColumn = 0;
        private bool mSortAscending = true;
        /// <summary>
        /// Indices of the axis-defining features set by ShowAxes; -1 means that mark is not drawn.
        /// </summary>
        private int mOriginIndex = -1;
        private int mXAxisIndex = -1;
        private int mYAxisIndex = -1;
        private Cognex.InSight.Graphic.SolmetorGraphic mFeatureRegion;
        private string mCalibratedLabel;
        /// <summary>
        /// True while this code changes the list itself, so lstLocatedFeatures_SelectedIndexChanged
        /// does not feed those changes back into SelectedIndex.
        /// </summary>
        private bool mUpdatingList = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationDataList"/> class.
        /// </summary>
        public CalibrationDataList()
        {
            InitializeComponent();
            // The sorter reads this control's features and sort settings, so it needs a reference
            // back to the control.
            this.lstLocatedFeatures.ListViewItemSorter = new FeatureSorter(this);
        }
        
        /// <summary>
        /// Gets or sets the format string used to label the calibrated coordinates.
        /// </summary>
        /// <value>The calibrated label.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string CalibratedLabel
        {
            get
            {
                return mCalibratedLabel;
            }

            set
            {
                // The value is a format string whose {0} receives the axis name, so each header
                // gets its own axis letter. The overlay label of the selected cross uses the same
                // format, but it is only rebuilt the next time the graphics are redrawn.
                mCalibratedLabel = value;
                colhCalibratedX.Text = string.Format(mCalibratedLabel, Strings.NL("X"));
                colhCalibratedY.Text = string.Format(mCalibratedLabel, Strings.NL("Y"));
            }
        }

        /// <summary>
        /// Gets or sets the graphic overlay depicting the region where features were located.
        /// </summary>
        /// <value>The feature region.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorGraphic FeatureRegion
        {
            get
            {
                return mFeatureRegion;
            }

            set
            {
                // The region is added to the overlay after the feature and axis marks, so the
                // display is redrawn right away.
                mFeatureRegion = value;
                UpdateDisplayedGraphics();
            }
        }

        
        /// <summary>
        /// Gets or sets the Display overlay and mouse handler.
        /// </summary>
        /// <value>The display.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorInSightDisplay Display
        {
            get
            {
                return mDisplay;
            }

            set
            {
                // The handler is removed from the previous display before switching, so clicks on
                // a display that is no longer linked do not change the selection here.
                if (mDisplay != null)
                {
                    mDisplay.MouseDown -= new MouseEventHandler(mDisplay_MouseDown);
                }
                mDisplay = value;
                if (mDisplay != null)
                {
                    mDisplay.MouseDown += new MouseEventHandler(mDisplay_MouseDown);
                }
            }
        }

        /// <summary>
        /// Gets or sets an array of found features in the form [ColumnOrX, RowOrY, CalibratedX, CalibratedY].
        /// </summary>
        /// <value>The features.</value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double[,] Features
        {
            get
            {
                return mFeatures;
            }

            set
            {
                // ShowFeatures rebuilds every row and resets the selection before the overlay is
                // redrawn from the new array.
                mFeatures = value;
                ShowFeatures();
                SelectedIndex = Math.Min(SelectedIndex, ListCount);
                UpdateDisplayedGraphics();
            }
        }
        
        /// <summary>
        /// Gets or sets the angle of the calibrated grid, for use as the angle of the calibrated coordinate system in the generated expressions.
        /// </summary>
        /// <value>The angle.</value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        /// <summary>
        /// Gets or sets the index of the selected feature in the list.
        /// </summary>
        /// <value>The index of the selected.</value>
        public int SelectedIndex
        {
            get
            {
                return mSelectedIndex;
            }

            set
            {
                // Any index outside 0 to ListCount - 1, or any value while there are no features,
                // is turned into -1, which clears the selection.
                if (mFeatures == null || value < 0 || value >= ListCount)
                {
                    value = -1;
                }
                if (mSelectedIndex != value)
                {
                    mSelectedIndex = value;
                    // The flag and BeginUpdate are both reset in the finally block, so an
                    // exception while selecting cannot leave the change event ignored or the list
                    // frozen.
                    mUpdatingList = true;
                    lstLocatedFeatures.BeginUpdate();
                    try
                    {
                        lstLocatedFeatures.SelectedItems.Clear();
                        if (mSelectedIndex >= 0)
                        {
                            // The list may be sorted, so the matching item is found through its
                            // Tag rather than by its position. This setter does not redraw the
                            // overlay; callers call UpdateDisplayedGraphics afterwards.
                            foreach (ListViewItem item in lstLocatedFeatures.Items)
                            {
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

        /// <summary>
        /// Highlights the points designated being the origin and the end of the X axis.
        /// </summary>
        /// <param name="originIndex">Index of the origin in the Features array.</param>
        /// <param name="xAxisIndex">Index of the end of the x axis in the Features array.</param>
        /// <param name="yAxisIndex">Index of the end of the y axis in the Features array.</param>
        public void ShowAxes(int originIndex, int xAxisIndex, int yAxisIndex)
        {
            // The indices are stored as given and only checked against the feature count when the
            // graphics are built.
            mOriginIndex = originIndex;
            mXAxisIndex = xAxisIndex;
            mYAxisIndex = yAxisIndex;
            UpdateDisplayedGraphics();
        }

        /// <summary>
        /// Tries to select the located feature at the given PointF. Does nothing if no feature is near.
        /// </summary>
        /// <param name="location">The image coordinates of the location (after converting to sensor coordinate space).</param>
        /// <param name="touchDistance">How close, in pixels, you have to be to a feature to select it.</param>
        public void SelectFeature(SolmetorImageLocation location, int touchDistance)
        {
            // Searches for the feature nearest the point using squared distance, so no square root
            // is needed. Index 0 is compared with the column and index 1 with the row, and each
            // difference is rounded to an integer first.
            int minDist = Int32.MaxValue, minIndex = -1;
            int count = ListCount;
            for (int i = 0; i < count; i++)
            {
                int dx = Convert.ToInt32(mFeatures[i, 0] - location.Column);
                int dy = Convert.ToInt32(mFeatures[i, 1] - location.Row);
                int dist = dx * dx + dy * dy;
                if (dist < minDist)
                {
                    minDist = dist;
                    minIndex = i;
                }
            }
            // For example, a feature at column 100, row 50 and a click at column 106, row 58 give
            // dx = -6 and dy = -8, so dist = 100. With a touch distance of 10 the limit is 100, so
            // the feature is selected. With no features minIndex stays -1 and nothing changes.
            if (minDist <= touchDistance * touchDistance && minIndex >= 0)
            {
                SelectedIndex = minIndex;
                // The SelectedIndex setter does not redraw, so the overlay is refreshed here to
                // move the highlight.
                UpdateDisplayedGraphics();
            }
        }

        /// <summary>
        /// Number of features, that is rows in the first dimension of the array, or 0 while
        /// Features is null.
        /// </summary>
        private int ListCount
        {
            get
            {
                if (mFeatures == null)
                {
                    return 0;
                }
                else
                {
                    return mFeatures.GetLength(0);
                }
            }
        }

        private void UpdateDisplayedGraphics()
        {
            if (mDisplay != null)
            {
                // The whole overlay is replaced on each call with a freshly built array of
                // graphics.
                mDisplay.DisplayApplicationGraphics(GetGraphics());
            }
        }

        /// <summary>
        /// Builds one cross per feature, then the axis marks, then the feature region, in that
        /// order. Only the selected cross is magenta and carries a label with its calibrated
        /// coordinates. Every other cross is lime and has no label.
        /// </summary>
        private SolmetorGraphic[] GetGraphics()
        {
            ArrayList graphicList = new ArrayList();
            int count = ListCount;
            for (int i = 0; i < count; i++)
            {
                string label;
                Color color;
                if (i == SelectedIndex)
                {
                    color = Color.Magenta;
                    label = string.Format(mCalibratedLabel, Strings.NL("X,Y")) + " = "
                        + mFeatures[i, 2].ToString(CalibratedCoordinateFormat) + ", "
                        + mFeatures[i, 3].ToString(CalibratedCoordinateFormat);
                }
                else
                {
                    color = Color.Lime;
                    label = null;
                }
                // SolmetorImageLocation takes the row first, so index 1 (row) comes before index 0
                // (column).
                SolmetorGraphicCross feature = new SolmetorGraphicCross(SolmetorCellLocation.Invalid, new SolmetorImageLocation(mFeatures[i, 1], mFeatures[i, 0]), 45, 9, 9, label);
                feature.Color = color;
                feature.DrawArrows = false;
                graphicList.Add(feature);
            }
            // Axis marks are drawn only while all three indices are below the feature count;
            // the origin circle and the x-axis cross are each then drawn only if its own index
            // is 0 or more.
            if (mOriginIndex < count && mXAxisIndex < count && mYAxisIndex < count)
            {
                Color xAxisColor = Color.Red;
                if (mOriginIndex >= 0)
                {
                    SolmetorGraphicCircle origin = new SolmetorGraphicCircle(SolmetorCellLocation.Invalid, new SolmetorImageLocation(mFeatures[mOriginIndex, 1], mFeatures[mOriginIndex, 0]), 12, null);
                    origin.Color = xAxisColor;
                    graphicList.Add(origin);
                }
                if (mXAxisIndex >= 0)
                {
                    SolmetorGraphicCross xAxisDefiningPoint = new SolmetorGraphicCross(SolmetorCellLocation.Invalid, new SolmetorImageLocation(mFeatures[mXAxisIndex, 1], mFeatures[mXAxisIndex, 0]), 45, 15, 15, null);
                    xAxisDefiningPoint.Color = Color.Red;
                    xAxisDefiningPoint.DrawArrows = false;
                    graphicList.Add(xAxisDefiningPoint);
                }
            }
            // The region graphic is added last, after all the feature and axis marks.
            if (mFeatureRegion != null)
            {
                graphicList.Add(mFeatureRegion);
            }
            return (SolmetorGraphic[])graphicList.ToArray(typeof(SolmetorGraphic));
        }

        private void ShowFeatures()
        {
            // The flag keeps the Clear call from reaching SelectedIndex through the change event,
            // since the selection is reset directly on the next lines.
            mUpdatingList = true;
            lstLocatedFeatures.BeginUpdate();
            try
            {
                lstLocatedFeatures.Items.Clear();
                // Clearing the items also clears the list's selection, so the stored index is
                // reset to match without going through the setter.
                mSelectedIndex = -1;
                if (mFeatures != null)
                {
                    int count = ListCount;
                    ListViewItem[] items = new ListViewItem[count];
                    for (int i = 0; i < count; i++)
                    {
                        // The list shows the row (index 1) before the column (index 0), which is
                        // the reverse of the array's order. The Tag keeps the original array index
                        // for selection and sorting.
                        items[i] = new ListViewItem(new string[] {
                            i.ToString(),
                            mFeatures[i, 1].ToString(SensorCoordinateFormat),
                            mFeatures[i, 0].ToString(SensorCoordinateFormat),
                            mFeatures[i, 2].ToString(CalibratedCoordinateFormat),
                            mFeatures[i, 3].ToString(CalibratedCoordinateFormat)
                        });
                        items[i].Tag = i;
                    }
                    // The items are built first and added in one AddRange call inside BeginUpdate,
                    // so the list is not redrawn once per row.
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrationDataList));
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
            this.lstLocatedFeatures.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colhNumber,
            this.colhImageRow,
            this.colhImageColumn,
            this.colhCalibratedX,
            this.colhCalibratedY});
            resources.ApplyResources(this.lstLocatedFeatures, "lstLocatedFeatures");
            this.lstLocatedFeatures.FullRowSelect = true;
            this.lstLocatedFeatures.HideSelection = false;
            this.lstLocatedFeatures.MultiSelect = false;
            this.lstLocatedFeatures.Name = "lstLocatedFeatures";
            this.lstLocatedFeatures.TabStop = false;
            this.lstLocatedFeatures.UseCompatibleStateImageBehavior = false;
            this.lstLocatedFeatures.View = System.Windows.Forms.View.Details;
            this.lstLocatedFeatures.SelectedIndexChanged += new System.EventHandler(this.lstLocatedFeatures_SelectedIndexChanged);
            this.lstLocatedFeatures.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstLocatedFeatures_ColumnClick);
            this.lstLocatedFeatures.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstLocatedFeatures_KeyDown);
            // 
            // colhNumber
            // 
            resources.ApplyResources(this.colhNumber, "colhNumber");
            // 
            // colhImageRow
            // 
            resources.ApplyResources(this.colhImageRow, "colhImageRow");
            // 
            // colhImageColumn
            // 
            resources.ApplyResources(this.colhImageColumn, "colhImageColumn");
            // 
            // colhCalibratedX
            // 
            resources.ApplyResources(this.colhCalibratedX, "colhCalibratedX");
            // 
            // colhCalibratedY
            // 
            resources.ApplyResources(this.colhCalibratedY, "colhCalibratedY");
            // 
            // CalibrationDataList
            // 
            this.Controls.Add(this.lstLocatedFeatures);
            this.Name = "CalibrationDataList";
            resources.ApplyResources(this, "$this");
            this.SizeChanged += new System.EventHandler(this.CalibrationDataList_SizeChanged);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Orders list items by the column chosen in lstLocatedFeatures_ColumnClick, using the
        /// parent's feature values looked up through each item's Tag.
        /// </summary>
        private class FeatureSorter : IComparer
        {
            private CalibrationDataList mParent;

            public FeatureSorter(CalibrationDataList parent)
            {
                this.mParent = parent;
            }

            int IComparer.Compare(object x, object y)
            {
                int xTag = (int)((ListViewItem)x).Tag;
                int yTag = (int)((ListViewItem)y).Tag;
                // Without features there are no values to compare, so items are ordered by their
                // original index.
                if (mParent.mFeatures == null)
                {
                    return xTag - yTag;
                }
                int comparison;
                switch (mParent.mSortColumn)
                {
                    case 0: // Number
                        comparison = xTag - yTag;
                        break;
                    // Sorting by row breaks ties by column, and sorting by column breaks ties by
                    // row. The calibrated X and Y cases below break ties in the same way with the
                    // other coordinate.
                    case 1: // Row
                        comparison = Compare(mParent.mFeatures[xTag, 1], mParent.mFeatures[yTag, 1]);
                        if (comparison == 0)
                        {
                            comparison = Compare(mParent.mFeatures[xTag, 0], mParent.mFeatures[yTag, 0]);
                        }
                        break;
                    case 2: // Column
                        comparison = Compare(mParent.mFeatures[xTag, 0], mParent.mFeatures[yTag, 0]);
                        if (comparison == 0)
                        {
                            comparison = Compare(mParent.mFeatures[xTag, 1], mParent.mFeatures[yTag, 1]);
                        }
                        break;
                    case 3: // Calibrated X
                        comparison = Compare(mParent.mFeatures[xTag, 2], mParent.mFeatures[yTag, 2]);
                        if (comparison == 0)
                        {
                            comparison = Compare(mParent.mFeatures[xTag, 3], mParent.mFeatures[yTag, 3]);
                        }
                        break;
                    case 4: // Calibrated Y
                        comparison = Compare(mParent.mFeatures[xTag, 3], mParent.mFeatures[yTag, 3]);
                        if (comparison == 0)
                        {
                            comparison = Compare(mParent.mFeatures[xTag, 2], mParent.mFeatures[yTag, 2]);
                        }
                        break;
                    // An unknown column treats every pair of items as equal.
                    default:
                        return 0;
                }
                // Descending order is made by negating the ascending result, so each case above
                // only defines the ascending order.
                if (!mParent.mSortAscending)
                {
                    comparison = -comparison;
                }
                return comparison;
            }

            /// <summary>
            /// Returns the sign of x - y without subtracting the values. When either value is NaN,
            /// both tests are false and the values count as equal.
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
                else
                {
                    return 0;
                }
            }
        }

        private void lstLocatedFeatures_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only selections made by the user are handled; changes made by this control's own
            // code are ignored while mUpdatingList is set.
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

        /// <summary>
        /// Clicks are ignored while the display is editing graphics. Otherwise the client-area
        /// point is converted to sensor coordinates, and a feature within 10 pixels is selected.
        /// </summary>
        private void mDisplay_MouseDown(object sender, MouseEventArgs e)
        {
            if (mDisplay.State != SolmetorDisplayState.EditingGraphics)
            {
                PointF[] location = new PointF[] { new PointF(e.X, e.Y) };
                mDisplay.ClientToSensorTransform.TransformPoints(location);
                SelectFeature((SolmetorImageLocation)location[0], 10);
            }
        }

         private void lstLocatedFeatures_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Clicking a new column sorts it ascending, and clicking the same column again flips
            // the direction. For example, clicking Row twice gives ascending and then descending
            // order.
            if (e.Column != mSortColumn)
            {
                mSortAscending = true;
            }
            else
            {
                mSortAscending = !mSortAscending;
            }
            mSortColumn = e.Column;
            // Sort uses FeatureSorter, which reads the column and direction just stored, so both
            // must be set before this call.
            lstLocatedFeatures.Sort();
        }

        private void lstLocatedFeatures_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Ctrl+C copies every row, not only the selected one, in the order currently shown, as
            // tab-separated text with CRLF line ends and without the headers.
            if (e.KeyData == (Keys.C | Keys.Control))
            {
                System.Text.StringBuilder output = new System.Text.StringBuilder();
                foreach (ListViewItem item in lstLocatedFeatures.Items)
                {
                    output.Append(item.SubItems[0].Text);
                    output.Append('\t');
                    output.Append(item.SubItems[1].Text);
                    output.Append('\t');
                    output.Append(item.SubItems[2].Text);
                    output.Append('\t');
                    output.Append(item.SubItems[3].Text);
                    output.Append('\t');
                    output.Append(item.SubItems[4].Text);
                    output.Append('\r');
                    output.Append('\n');
                }
                // Passing true keeps the text on the clipboard after the application exits.
                Clipboard.SetDataObject(output.ToString(), true);
            }
        }

        /// <summary>
        /// Scales every column by the same factor so that together they fill the list's display
        /// width minus 2 pixels, keeping their relative widths. For example, widths 40, 60, 60, 70
        /// and 70 (total 300) with a display width of 602 become 80, 120, 120, 140 and 140.
        /// </summary>
        private void CalibrationDataList_SizeChanged(object sender, System.EventArgs e)
        {
            if (this.lstLocatedFeatures != null && this.lstLocatedFeatures.Visible && this.lstLocatedFeatures.Columns.Count > 0)
            {
                System.Drawing.Rectangle rect = this.lstLocatedFeatures.DisplayRectangle;
                // Widths of 15 pixels or less are skipped, so a nearly collapsed control does not
                // shrink its columns to almost nothing.
                if (rect.Width > 15)
                {
                    double totalWidth = 0;
                    double[] originalWidths = new double[this.lstLocatedFeatures.Columns.Count];
                    double[] percentWidths = new double[this.lstLocatedFeatures.Columns.Count];
                    for (int i = 0; i < this.lstLocatedFeatures.Columns.Count; i++)
                    {
                        originalWidths[i] = (double)this.lstLocatedFeatures.Columns[i].Width;
                        totalWidth += originalWidths[i];
                    }

                    for (int ic = 0; ic < this.lstLocatedFeatures.Columns.Count; ic++)
                    {
                        percentWidths[ic] = (double)((double)originalWidths[ic] / (double)totalWidth);
                    }

                    for (int sc = 0; sc < this.lstLocatedFeatures.Columns.Count; sc++)
                    {
                        // Each new width is rounded to the nearest integer, so the sum can differ
                        // from the target by a pixel or two.
                        this.lstLocatedFeatures.Columns[sc].Width = Convert.ToInt32((double)(this.lstLocatedFeatures.DisplayRectangle.Width - 2) * percentWidths[sc]);
                    }
                }
            }
        }
    }
}
