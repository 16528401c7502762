namespace Cognex.InSight.Controls.Display.Internal
{
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    using Cognex.InSight.Internal;

    /// <summary>
    /// What the polygon property sheet and the composite's polygon page share: the point list, the
    /// row/column spin boxes of the selected point, and inserting, deleting and moving points
    /// through the polygon editor. Each point change is sent to the sensor, the points are read
    /// back, and the derived class re-inspects and redraws.
    /// </summary>
    internal abstract class PolygonEditControllerBase
    {
        protected readonly IPolygonEditView mView;
        private readonly IPolygonEditor mEditor;
        private int[] mSelectedItems = new int[0];
        private int mFocusedItem = -1;

        protected PolygonEditControllerBase(IPolygonEditView view, IPolygonEditor editor)
        {
            mView = view;
            mEditor = editor;
        }

        protected IPolygonEditor Editor
        {
            get { return mEditor; }
        }

        /// <summary>The indexes of the selected points.</summary>
        protected int[] SelectedItems
        {
            get { return mSelectedItems; }
        }

        protected abstract void Reinspect();

        protected abstract void UpdateImage(bool ShowSelectedItems);

        private SolmetorImageLocation[] Points
        {
            get { return mEditor.Points ?? new SolmetorImageLocation[0]; }
        }

        /// <summary>
        /// Points may lie up to about twice the image size beyond either edge, as the composite's
        /// standard limits allow; a 640x480 image is assumed until one is acquired.
        /// </summary>
        protected void SetSpinEditLimits(SolmetorInSight inSight)
        {
            float width = 640, height = 480;
            if (inSight != null && inSight.Results != null && inSight.Results.Image != null)
            {
                width = inSight.Results.Image.AcquiredWidth;
                height = inSight.Results.Image.AcquiredHeight;
            }
            mView.MinRowCtrlValue = (-2 * height) + 1;
            mView.MaxRowCtrlValue = (2 * height) - 1;
            mView.MinColumnCtrlValue = (-2 * width) + 1;
            mView.MaxColumnCtrlValue = (2 * width) - 1;
        }

        protected void PopulatePointList()
        {
            var points = Points;
            mView.BeginPointListUpdate();
            try
            {
                mView.ClearPointList();
                mView.AddPointListItems(points.Select((point, index) => new ListViewItem(new[]
                {
                    (index + 1).ToString(CultureInfo.CurrentCulture),
                    point.Row.ToString("0.###", CultureInfo.CurrentCulture),
                    point.Column.ToString("0.###", CultureInfo.CurrentCulture)
                })).ToArray());
            }
            finally
            {
                mView.EndPointListUpdate();
            }

            // The selection keeps only points that still exist.
            mSelectedItems = mSelectedItems.Where(i => i < points.Length).ToArray();
            if (mFocusedItem >= points.Length)
                mFocusedItem = points.Length - 1;
            mView.SetListSelection(mSelectedItems, mFocusedItem);
        }

        /// <summary>
        /// Points are added anywhere; deleting needs a selection, and the spin boxes edit one
        /// selected point.
        /// </summary>
        protected void UpdateGUIState()
        {
            mView.EnableAddCtrl = true;
            mView.EnableRemoveCtrl = mSelectedItems.Length > 0;
            mView.EnableRowColCtrls = mSelectedItems.Length == 1;
        }

        protected void UpdateSpinEditValues()
        {
            var points = Points;
            if (mSelectedItems.Length != 1 || mSelectedItems[0] >= points.Length)
                return;
            mView.RowCtrlValue = points[mSelectedItems[0]].Row;
            mView.ColumnCtrlValue = points[mSelectedItems[0]].Column;
        }

        public void OnSelectedPointChanged(int[] selectedItems, int FocusedItemIndex)
        {
            mSelectedItems = (selectedItems ?? new int[0]).Where(i => i >= 0).ToArray();
            mFocusedItem = FocusedItemIndex;
            UpdateGUIState();
            UpdateSpinEditValues();
            UpdateImage(true);
        }

        /// <summary>
        /// Inserts a point after the focused one (at the end when none is focused), halfway to the
        /// next point, and selects it.
        /// </summary>
        public void OnInsertNewPoint()
        {
            var points = Points;
            int index = (mFocusedItem >= 0 && mFocusedItem < points.Length) ? mFocusedItem + 1 : points.Length;
            SolmetorImageLocation point = new SolmetorImageLocation(0, 0);
            if (points.Length > 0)
            {
                SolmetorImageLocation before = points[index - 1], after = points[index % points.Length];
                point = new SolmetorImageLocation((before.Row + after.Row) / 2, (before.Column + after.Column) / 2);
            }

            mEditor.InsertPoint(index, point);
            mSelectedItems = new[] { index };
            mFocusedItem = index;
            PointsChanged();
        }

        /// <summary>Deletes the selected points, the highest index first.</summary>
        public void OnDeleteSelectedPoints()
        {
            foreach (int index in mSelectedItems.OrderByDescending(i => i))
                mEditor.RemovePoint(index);
            mSelectedItems = new int[0];
            mFocusedItem = -1;
            PointsChanged();
        }

        public void OnRowValueChanged(float value)
        {
            MoveSelectedPoint(point => new SolmetorImageLocation(value, point.Column));
        }

        public void OnColumnValueChanged(float value)
        {
            MoveSelectedPoint(point => new SolmetorImageLocation(point.Row, value));
        }

        private void MoveSelectedPoint(System.Func<SolmetorImageLocation, SolmetorImageLocation> move)
        {
            var points = Points;
            if (mSelectedItems.Length != 1 || mSelectedItems[0] >= points.Length)
                return;
            int index = mSelectedItems[0];
            var moved = move(points[index]);
            if (moved.Row == points[index].Row && moved.Column == points[index].Column)
                return;
            mEditor.SetPoint(index, moved);
            mEditor.UpdatePoints();
            Reinspect();
            mView.UpdatePointListItem(index, Points.Length > index ? Points[index] : moved);
            UpdateImage(true);
        }

        private void PointsChanged()
        {
            mEditor.UpdatePoints();
            Reinspect();
            PopulatePointList();
            UpdateGUIState();
            UpdateSpinEditValues();
            UpdateImage(true);
        }
    }
}
