/*
 * Exposes the selection state of a graphic collection, stored in a tool edit control's record
 * tree, as an ID selector. The selected ID is the ID of the first CompositeShape in the collection
 * whose Selected flag is set, or -1 when none is. The constructor splits a dotted record path: its
 * first part chooses the LastRun or Current record, and the rest are sub-record keys. Change
 * handlers on each shape keep a cached ID up to date, and SelectedIDChanged is raised only when
 * that cached value actually changes. When the chosen record changes, the handlers move to the new
 * collection and the cached ID is reapplied; Dispose removes these subscriptions.
 */
using System;
using Cognex.VisionProUI.Controls.Controls;
using MivaNix;
using ArgumentException = System.ArgumentException;
using ArgumentNullException = System.ArgumentNullException;
using InvalidCastException = System.InvalidCastException;
using NotSupportedException = System.NotSupportedException;
using EventArgs = System.EventArgs;
using Cognex.VisionProUI.Implementation.Internal;
using MivaNix.Implementation;
namespace Cognex.VisionProUI.Controls.Implementation
{
    /// <summary>
    /// An IIDSelector implementation that allows a GraphicCollection to be used as one.
    /// </summary>
    /// <remarks>
    /// This implementation will not work properly unless the
    /// GraphicCollection consists of grouped CompositeShapes
    /// all having IDs unique within the collection that they
    /// belong to.
    /// </remarks>
    public class GraphicCollectionToIDSelectorAdapter : IIDSelector, IDisposable
    {
        #region Public Interface.
        /// <summary>
        /// Example: "LastRun.A.B" splits into three parts, selects the LastRun record and stores
        /// {"A","B"} as the sub-record path, while a bare "LastRun" throws ArgumentException
        /// because at least one sub-record key is required.
        /// </summary>
        public GraphicCollectionToIDSelectorAdapter(ToolEditControlBase tec, string recordPath)
        {
            if (tec == null)
            {
                throw new ArgumentNullException();
            }
            tec.AssertSafe();
            if (string.IsNullOrEmpty(recordPath))
            {
                throw new ArgumentNullException();
            }

            _mTec = tec;
            // Splitting on '.' keeps empty segments, so "Current..X" yields an empty key between
            // the dots.
            string[] parsedRecordPath = ParseRecordPath(recordPath);
            if (parsedRecordPath.Length < 2)
            {
                throw new ArgumentException();
            }
            // The base record is chosen by an exact, case-sensitive match; any other first part
            // throws NotSupportedException.
            if (parsedRecordPath[0] == "LastRun")
            {
                // The flag remembers which record event was subscribed, so Dispose can unsubscribe
                // from the same one.
                _mBaseRecordIsLastRun = true;
                _mTec.LastRunRecordChanged +=
                    mTEC_RecordChanged;
            }
            else if (parsedRecordPath[0] == "Current")
            {
                _mBaseRecordIsLastRun = false;
                _mTec.CurrentRecordChanged += mTEC_RecordChanged;
            }
            else
            {
                throw new NotSupportedException();
            }
            // Drops the first part, which named the base record, and keeps the remaining keys in
            // their original order.
            _mRecordPath = new string[parsedRecordPath.Length - 1];
            for (int n = 0; n < parsedRecordPath.Length - 1; n++)
            {
                _mRecordPath[n] = parsedRecordPath[n + 1];
            }
            // Handlers are attached before the cached ID is seeded from the shapes. No
            // SelectedIDChanged listener can exist yet, so the seeding call notifies nobody.
            RegisterSelectionHandlers();
            SetSelectedID(GetIDOfSelectedShape());
            _mTec.SubjectChanged += new EventHandler(mTEC_SubjectChanged);
        }
        #endregion
        #region IIDSelector members
        public int SelectedID
        {
            get
            {
                // If the collection in the record is no longer the one the handlers were attached
                // to, the cached ID may be stale, so the shapes are scanned directly.
                GraphicCollection col = GetGraphicCollection();
                return (!StaticUtilities.IsSameReference(_mCachedGraphicCollection, col)) ?
                    GetIDOfSelectedShape() :
                    _mCachedSelectedID;
            }
            set
            {
                // While the subject is in use, the change is queued on the property provider's
                // loop-safe delegate queue instead of touching the shapes now; otherwise it is
                // applied at once.
                if (_mTec.SubjectInUse)
                {
                    _mTec.mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new HandleSetSelectedIDDelegate(HandleSelectedIDSetter), new object[] { value }));
                }
                else
                {
                    HandleSelectedIDSetter(value);
                }
            }
        }

        public event EventHandler SelectedIDChanged;
        #endregion
        #region IDisposable Members

        /// <summary>
        /// Undoes each subscription the constructor made: the chosen record event, SubjectChanged,
        /// and the per-shape Changed handlers.
        /// </summary>
        public void Dispose()
        {
            if (_mBaseRecordIsLastRun)
            {
                _mTec.LastRunRecordChanged -= mTEC_RecordChanged;
            }
            else
            {
                _mTec.CurrentRecordChanged -= mTEC_RecordChanged;
            }
            _mTec.SubjectChanged -= mTEC_SubjectChanged;
            UnregisterSelectionHandlers();
        }

        #endregion
        #region Protected Interface
        // Gets the GraphicCollection attached to the recordKey processor property
        // of Tec.  Method returns null if there is no such graphic collection.
        protected static GraphicCollection GetGraphicCollection(Record baseRecord,
            params string[] path)
        {
            // Walks the keys one level at a time; a null record or a missing key at any step
            // returns null. A record whose content is not a GraphicCollection makes the cast throw
            // InvalidCastException.
            Record rec = baseRecord;
            foreach (string recordKey in path)
            {
                if ((rec == null) || (!rec.SubRecords.ContainsKey(recordKey)))
                {
                    return null;
                }
                rec = rec.SubRecords.GetRecord(recordKey);
            }
            return (GraphicCollection)rec.Content;
        }

        protected virtual void OnSelectedIDChanged()
        {
            EventHandler handler = SelectedIDChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region private methods.

        /// <summary>
        /// Only reacts when the state flags include LOCAL_IS_SELECTED. Deselecting the cached shape
        /// clears the ID to -1, and selecting a different shape takes over its ID. Deselecting any
        /// other shape is ignored.
        /// </summary>
        private void CompositeShape_Changed(object sender, ChangedEventArgs e)
        {
            const long LOCAL_IS_SELECTED = 0x80L;
            CompositeShape shape;
            if (((shape = sender as CompositeShape) != null) &&
                ((e.StateFlags & LOCAL_IS_SELECTED) != 0))
            {
                if (shape.ID == _mCachedSelectedID)
                {
                    if (!(shape.Selected))
                    {
                        SetSelectedID(-1);
                    }
                }
                else if (shape.Selected)
                {
                    SetSelectedID(shape.ID);
                }
            }
        }
        private GraphicCollection GetGraphicCollection()
        {
            return GetGraphicCollection(
                _mBaseRecordIsLastRun ? _mTec.LastRunRecord : _mTec.CurrentRecord,
                _mRecordPath);
        }

        private int GetIDOfSelectedShape()
        {
            // Returns the ID of the first selected shape in enumeration order, or -1 when there is
            // no collection or nothing is selected. Every item is cast to CompositeShape, so any
            // other graphic throws.
            GraphicCollection col = GetGraphicCollection();
            if (col != null)
            {
                foreach (IGraphic shape in col)
                {
                    CompositeShape compositeShape = (CompositeShape)shape;
                    if (compositeShape.Selected)
                    {
                        return compositeShape.ID;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Shapes are touched only when the requested ID differs from the current one; the ID is
        /// then re-read from the shapes. Example: setting 7 when no shape has ID 7 deselects every
        /// shape, and the cached ID becomes -1.
        /// </summary>
        private void HandleSelectedIDSetter(int id)
        {
            _mTec.AssertSafe();
            if (GetIDOfSelectedShape() != id)
            {
                SetSelectedShape(id);
            }
            SetSelectedID(GetIDOfSelectedShape());
        }
        private void mTEC_RecordChanged(object sender, EventArgs e)
        {
            // Handlers move from the old collection to the new one. The previous cached ID is then
            // reapplied, so the same ID stays selected in the new record.
            UnregisterSelectionHandlers();
            RegisterSelectionHandlers();
            SetSelectedShape(_mCachedSelectedID);
            SetSelectedID(GetIDOfSelectedShape());
        }

        private delegate void HandleSetSelectedIDDelegate(int id);

        private string[] ParseRecordPath(string recordPath)
        {
            string[] result = recordPath.Split('.');
            return result;
        }
        private void RegisterSelectionHandlers()
        {
            // The cached collection is kept so the SelectedID getter can compare identity and
            // UnregisterSelectionHandlers can detach from the same shapes.
            _mCachedGraphicCollection = GetGraphicCollection();
            if (_mCachedGraphicCollection != null)
            {
                foreach (IGraphic shape in _mCachedGraphicCollection)
                {
                    ((CompositeShape)shape).Changed += new EventHandler<ChangedEventArgs>(CompositeShape_Changed);
                }
            }
        }
        private void SetSelectedID(int id) // Raises SelectedIDChanged.
        {
            // Example: with a cached ID of 3, calling this with 3 does nothing, while calling it
            // with 5 stores 5 and raises the event once.
            if (id != _mCachedSelectedID)
            {
                _mCachedSelectedID = id;
                OnSelectedIDChanged();
            }
        }
        private void SetSelectedShape(int id)
        {
            // Sets Selected to true on at most the shapes matching the ID and false on all others.
            // These assignments can fire Changed, which re-enters CompositeShape_Changed.
            _mTec.AssertSafe();
            GraphicCollection col = GetGraphicCollection();
            if (col != null)
            {
                foreach (IGraphic shape in col)
                {
                    CompositeShape compositeShape = (CompositeShape)shape;
                    compositeShape.Selected = (compositeShape.ID == id);
                }
            }
            else
            {
                return;
            }
        }

        private void UnregisterSelectionHandlers()
        {
            if (_mCachedGraphicCollection != null)
            {
                foreach (IGraphic shape in _mCachedGraphicCollection)
                {
                    ((CompositeShape)shape).Changed -= CompositeShape_Changed;
                }
                // Clearing the cache makes the SelectedID getter rescan the shapes until handlers
                // are registered again.
                _mCachedGraphicCollection = null;
            }
        }
        #endregion
        private void mTEC_SubjectChanged(object sender, EventArgs e)
        {
            // Goes through the public setter, so the clear is queued while the subject is in use.
            SelectedID = -1;
        }
        #region private fields.
        private bool _mBaseRecordIsLastRun = true;
        /// <summary>
        /// -1 means no shape is selected.
        /// </summary>
        private int _mCachedSelectedID = -1;
        private GraphicCollection _mCachedGraphicCollection;
        private string[] _mRecordPath;
        private ToolEditControlBase _mTec;
        #endregion
    }
}
