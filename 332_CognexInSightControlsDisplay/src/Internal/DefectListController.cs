/*
 * Turns the defect list manager's defects into rows for an IDefectListView, sorts them by a chosen
 * column, and sends selection changes back to the manager. To ignore selected defects, it sends
 * the sensor one or more SetMaskIgnoreDefect expressions and then re-runs the last expression it
 * saw from the sensor. The view refreshes whenever the manager raises DefectsChanged. The
 * controller is also its own comparer, and ItemSorter hands it to the list control, so SortColumn
 * and SortAscending take effect on the next sort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class DefectListController : Comparer<FlawDetectDefect>
    {
        private SolmetorInSight mInSight;
        private IDefectListManager mDefectListManager;
        private readonly IDefectListView mView;
        /// <summary>
        /// Cache of localized type names used only by the Type sort, so each comparison does not go
        /// back to the resources.
        /// </summary>
        private readonly Dictionary<FlawDetectDefectType, string> mDefectTypeStrings = new Dictionary<FlawDetectDefectType, string>();
        /// <summary>
        /// Last expression reported by the sensor; OnIgnore re-sends it after the ignore
        /// expression, and it stays empty until the first Expression event arrives.
        /// </summary>
        private string mExpression = string.Empty;

        /// <summary>
        /// Sorting starts by Index, ascending, and a fresh DefectCollection is attached through the
        /// DefectManager setter so that its DefectsChanged event is hooked up straight away.
        /// </summary>
        public DefectListController(IDefectListView view)
        {
            SortAscending = true;
            SortColumn = DefectListColumns.Index;
            DefectManager = new DefectCollection();
            mView = view;
        }

        /// <summary>
        /// The enum order matches both the ColumnTitles array and each row's Data array, with
        /// Height before Width, so any change must be made in all three places.
        /// </summary>
        public enum DefectListColumns : int
        {
            Index, Type, Size, Contrast, Row, Column, Height, Width
        }

        /// <summary>
        /// One display row: Data holds the cell strings in DefectListColumns order, Tag holds the
        /// FlawDetectDefect itself, and Selected tells whether the manager currently has that
        /// defect selected.
        /// </summary>
        public struct DefectListItem
        {
            public string[] Data;
            public Object Tag;
            public bool Selected;
        }

        /// <summary>
        /// Unhooks the previous manager before hooking up the new one, so a replaced manager can no
        /// longer trigger a view refresh.
        /// </summary>
        public IDefectListManager DefectManager
        {
            set
            {
                if (mDefectListManager != null)
                {
                    mDefectListManager.DefectsChanged -= DefectsChanged;
                }
                mDefectListManager = value;
                if (mDefectListManager != null)
                {
                    mDefectListManager.DefectsChanged += DefectsChanged;
                }
            }
        }

        /// <summary>
        /// Moves the Expression subscription from the old sensor to the new one, which keeps
        /// mExpression tracking the attached sensor.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return mInSight; }

            set
            {
                if (mInSight != null)
                {
                    mInSight.GetInternalIsp().Expression -= Isp_ExpressionChanged;
                }
                mInSight = value;
                if (mInSight != null)
                {
                    mInSight.GetInternalIsp().Expression += Isp_ExpressionChanged;
                }
            }
        }

        public event EventHandler ProcessArgumentUpdatesEvent;

        /// <summary>
        /// A new array is built on every get, so callers may change the result without affecting
        /// the controller.
        /// </summary>
        public string[] ColumnTitles
        {
            get
            {
                string[] columnTitles = {
                                    Resources.InSightDisplay.FlawDetectDefectListHeaderNumber,
                                    Resources.InSightDisplay.FlawDetectDefectListHeaderType,
                                    Resources.InSightDisplay.FlawDetectDefectListHeaderSize,
                                    Resources.InSightDisplay.FlawDetectDefectListHeaderContrast,
                                    Resources.InSightDisplay.FlawDetectDefectListHeaderRow,
                                    Resources.InSightDisplay.FlawDetectDefectListHeaderCol,
                                    Resources.InSightDisplay.FlawDetectDefectListHeaderHeight,
                                    Resources.InSightDisplay.FlawDetectDefectListHeaderWidth
                                };
                return columnTitles;
            }
        }

        /// <summary>
        /// Any type other than Area, ExtraEdge or MissingEdge maps to an empty string.
        /// </summary>
        public static string DefectTypeToString(FlawDetectDefectType defectType)
        {
            string str = String.Empty;

            switch (defectType)
            {
                case FlawDetectDefectType.Area:
                    str = Resources.InSightDisplay.FlawDetectDefectTypeArea;
                    break;

                case FlawDetectDefectType.ExtraEdge:
                    str = Resources.InSightDisplay.FlawDetectDefectTypeExtraEdge;
                    break;

                case FlawDetectDefectType.MissingEdge:
                    str = Resources.InSightDisplay.FlawDetectDefectTypeMissingEdge;
                    break;

                default:
                    str = string.Empty;
                    break;
            }

            return str;
        }

        /// <summary>
        /// Fills the cache the first time each type is asked for, so later Type comparisons only
        /// need a dictionary lookup.
        /// </summary>
        public string GetDefectTypeString(FlawDetectDefectType defectType)
        {
            if (mDefectTypeStrings.ContainsKey(defectType))
            {
                return mDefectTypeStrings[defectType];
            }
            string str = DefectTypeToString(defectType);
            mDefectTypeStrings[defectType] = str;
            return str;
        }

        /// <summary>
        /// The first cell is the row's position in the manager's list, counted from 1, and not the
        /// defect's Index. For example, defects with Index 4 and 9 are shown as rows 1 and 2.
        /// </summary>
        public List<DefectListItem> GetDefectList()
        {
            List<FlawDetectDefect> defects = mDefectListManager.Defects;
            var ret = new List<DefectListItem>();
            ret.Capacity = defects.Count;
            int cnt = 1;
            foreach (FlawDetectDefect fdd in defects)
            {
                string type = DefectTypeToString(fdd.Type);
                string[] itemStr = {
                                       cnt++.ToString(), type, fdd.Size.ToString(),
                                       fdd.Contrast.ToString(), fdd.Row.ToString(),
                                       fdd.Column.ToString(), fdd.Height.ToString(), fdd.Width.ToString()
                                   };
                var item = new DefectListItem();
                item.Data = itemStr;
                item.Tag = fdd;
                // Contains compares references, because FlawDetectDefect does not override Equals,
                // so only the exact instances the manager holds are marked as selected.
                item.Selected = mDefectListManager.SelectedDefects.Contains(fdd);
                ret.Add(item);
            }
            return ret;
        }

        public DefectListColumns SortColumn { get; set; }

        public bool SortAscending { get; set; }

        /// <summary>
        /// Returns the controller itself through the non-generic IComparer, which Comparer&lt;T&gt;
        /// implements.
        /// </summary>
        public IComparer ItemSorter
        {
            get { return this; }
        }

        private int _Compare(FlawDetectDefect x, FlawDetectDefect y)
        {
            FlawDetectDefect fddx = x;
            FlawDetectDefect fddy = y;
            // Nulls sort after every defect in ascending order. Because Compare negates the
            // result, they come first in descending order.
            if (fddx == null && fddy == null)
            {
                return 0;
            }
            if (fddx == null)
            {
                return 1;
            }
            if (fddy == null)
            {
                return -1;
            }
            // If a comparison throws, the two items are treated as equal instead of letting the
            // sort fail.
            try
            {
                switch (SortColumn)
                {
                    case DefectListColumns.Size:
                        return Comparer<long>.Default.Compare(fddx.Size, fddy.Size);
                    case DefectListColumns.Type:
                        // Converting to string first converts to UI string.
                        return StringComparer.InvariantCulture.Compare(GetDefectTypeString(fddx.Type), GetDefectTypeString(fddy.Type));
                    case DefectListColumns.Row:
                        return Comparer<long>.Default.Compare(fddx.Row, fddy.Row);
                    case DefectListColumns.Column:
                        return Comparer<long>.Default.Compare(fddx.Column, fddy.Column);
                    case DefectListColumns.Contrast:
                        return Comparer<int>.Default.Compare(fddx.Contrast, fddy.Contrast);
                    case DefectListColumns.Width:
                        return Comparer<long>.Default.Compare(fddx.Width, fddy.Width);
                    case DefectListColumns.Height:
                        return Comparer<long>.Default.Compare(fddx.Height, fddy.Height);
                    // Use a default comparer
                    case DefectListColumns.Index:
                    // Index is also the fallback for any column value the switch does not name.
                    default:
                        return Comparer<int>.Default.Compare(fddx.Index, fddy.Index);
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The result is negated for descending order. For example, sizes 5 and 8 compare as -1
        /// ascending and as 1 descending.
        /// </summary>
        public override int Compare(FlawDetectDefect x, FlawDetectDefect y)
        {
            int result = _Compare(x, y);
            if (!SortAscending)
            {
                result = -result;
            }
            return result;
        }

        private List<int> GetSelectedIndices()
        {
            var indices = new List<int>();
            foreach (FlawDetectDefect defect in mDefectListManager.SelectedDefects)
            {
                indices.Add(defect.Index);
            }
            return indices;
        }

        // called in response to an event from the list control.
        public void OnSelectionChanged(object[] selectedTags)
        {
            // Tags that are not FlawDetectDefect are dropped; the manager then chooses which of
            // the rest to accept and raises its own selection event.
            var defects = new List<FlawDetectDefect>();
            foreach (object tag in selectedTags)
            {
                if (tag is FlawDetectDefect)
                {
                    defects.Add(tag as FlawDetectDefect);
                }
            }
            mDefectListManager.SelectDefects(defects);
            // The Ignore command is enabled whenever at least one tag was a defect, whether or not
            // the manager accepted it.
            mView.EnableIgnoreCommand = (defects.Count > 0);
        }

        public void OnIgnore()
        {
            // With nothing selected, no expression is sent and ProcessArgumentUpdatesEvent is not
            // raised.
            if (mDefectListManager.SelectedDefects.Count == 0)
            {
                return;
            }
            // The indices are taken from the selected defects' Index values, not their display
            // positions, so sorting the list does not change what gets ignored.
            List<int> indices = GetSelectedIndices();
            try
            {
                // SetMaskIgnoreDefect({0})
                const string ignoreExpression = "SetMaskIgnoreDefect(0";
                // Each batch begins with a leading 0 argument and adds ",index" for each defect.
                // For example, indices 3 and 7 produce SetMaskIgnoreDefect(0,3,7).
                var expression = new System.Text.StringBuilder(ignoreExpression);
                for (int i = 0; i < indices.Count; ++i)
                {
                    // name.Length not necessarily the same as bytes with unicode names.
                    // We will just be conservative.
                    if ((expression.Length + 10) > (InSight.Sensor.ProcessorConstants.MaxExpressionLength))
                    {
                        // Before adding an index that could push the text within 10 characters of
                        // the processor's maximum expression length, the current batch is closed
                        // and sent, and a new one is started with the same prefix.
                        expression.Append(')');
                        InSight.GetInternalIsp().SendRunSingleRun(expression.ToString(), false, false);
                        expression = new System.Text.StringBuilder(ignoreExpression);
                    }
                    expression.Append(',');
                    expression.Append(indices[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                // The last batch is always closed and sent, even if it was started only moments
                // earlier.
                expression.Append(')');
                // SetMaskIgnoreDefect needs to be run before the expression
                // is re-run:
                InSight.GetInternalIsp().SendRunSingleRun(expression.ToString(), false, false);
                // The stored expression is re-sent only after every ignore batch, so the re-run
                // uses the updated mask.
                InSight.GetInternalIsp().SendRunSingleRun(mExpression, false, true);
                // Passing null clears the selection, because the ignored defects are expected to
                // drop out of the list.
                mDefectListManager.SelectDefects(null);
            }
            catch (SolmetorCommunicationException)
            {
                // Setting the expression or ignoring defects will throw if
                // communications with the sensor are lost.
            }
            finally
            {
                // We need to force an expression update here, since
                // we may have sent a new expression outside the
                // normal flow.
                if (ProcessArgumentUpdatesEvent != null)
                {
                    // Raised on success and on communication failure alike, because expressions
                    // may already have reached the sensor.
                    ProcessArgumentUpdatesEvent(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Runs for every Expression event from the attached sensor and overwrites the earlier
        /// value.
        /// </summary>
        private void Isp_ExpressionChanged(object sender, ExpressionEventArgs e)
        {
            // Just keep track of the last expression
            // we saw. We need it for reprocessing the
            // image after running the "ignore" expression.
            mExpression = e.Expression.Expression;
        }

        /// <summary>
        /// Any change to the manager's defect list triggers a complete refresh of the view.
        /// </summary>
        private void DefectsChanged(object sender, EventArgs args)
        {
            mView.RefreshList();
        }
    }
}
