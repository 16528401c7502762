/*
 * Holds an editable bead path: an ordered list of vertices, each with an image location and
 * caliper inspection flags, plus a scan width, a closed state and display switches. It is built
 * either from a complete transfer object, whose message type fixes which edits are allowed, or by
 * copying another instance. Every public mutator except EditData calls CheckLock first and then
 * raises a property change. The Can... methods let an editor ask beforehand whether an edit is in
 * range and would keep at least MinVertexCount vertices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic.Internal;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic {
    [ComVisible(false)]
    [Serializable]
    [Guid("646E6FB9-C9AC-4DEC-B7C6-70199C72578D")]
    public class SolmetorGraphicBeadPath : SolmetorGraphic, ISolmetorEditableGraphic {
        /// <summary>
        /// Vertex order is the path order; the first entry is where the path starts and, when
        /// closed, the last one connects back to it.
        /// </summary>
        readonly List<Vertex> mVertices = new List<Vertex>();
        /// <summary>
        /// Set only in constructors, so the allowed edits stay fixed for the life of the object.
        /// </summary>
        readonly SolmetorEditFlags mEditFlags;
        float mScanWidth;
        bool mClosed;
        bool mShowFillEdgeAreas;
        bool mShowIgnoreAreas;
        bool mShowSearchBoundary;
        Rectangle mEditBounds = Rectangle.Empty;

        internal SolmetorGraphicBeadPath(SolmetorGraphicBeadPathTransfer transfer)
            : base(transfer.Header) {

            if (transfer == null) {
                throw new ArgumentNullException();
            }
            // A transfer that has not received all its parts is rejected before any field is read.
            if (!transfer.Complete) {
                throw new ArgumentException();
            }

            // An InvalidOperationException raised while reading the transfer is rethrown as
            // ArgumentException, so callers see one exception type for a bad transfer.
            try {
                mVertices.AddRange(transfer.Vertices);
                mScanWidth = transfer.Header.ScanWidth;
                mClosed = transfer.Header.Closed;
                mShowIgnoreAreas = transfer.Header.ShowIgnoreAreas;
                mShowFillEdgeAreas = transfer.Header.ShowFillEdgeAreas;
                mShowSearchBoundary = transfer.Header.ShowSearchBoundary;

                // The message type picks the edit permissions: inspection-area edits allow only
                // mask and fill-edge changes, a plain edit message allows moving, adding, deleting
                // and editing items, and a plain bead path allows none; any other type leaves the
                // field at its default value.
                switch (transfer.Header.MsgType) {
                    case IspMsgType.BeadPathEditInspectionAreas:
                        mEditFlags = SolmetorEditFlags.MaskArea | SolmetorEditFlags.FillEdgeArea;
                        break;

                    case IspMsgType.BeadPathEdit:
                        mEditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.AddItem | SolmetorEditFlags.DeleteItem | SolmetorEditFlags.EditItem;
                        break;

                    case IspMsgType.BeadPath:
                        mEditFlags = SolmetorEditFlags.None;
                        break;
                }
            }
            catch (InvalidOperationException) {
                throw new ArgumentException();
            }
        }

        public SolmetorGraphicBeadPath(SolmetorGraphicBeadPath graphic)
            : base(graphic) {

                // Copying goes through the public setters, so each raises its own change
                // notification; the vertex list is copied, but Vertex instances are shared, and
                // their fields are readonly.
                Vertices = graphic.Vertices;
                ScanWidth = graphic.ScanWidth;
                Closed = graphic.Closed;
                ShowFillEdgeAreas = graphic.ShowFillEdgeAreas;
                ShowIgnoreAreas = graphic.ShowIgnoreAreas;
                ShowSearchBoundary = graphic.ShowSearchBoundary;
                EditBounds = graphic.EditBounds;
                // EditFlags has no setter, so the readonly field is assigned directly.
                mEditFlags = graphic.EditFlags;
                // Edit data is cloned rather than shared, so changing the copy's edit data leaves
                // the source's unchanged.
                EditData = SafeClone(graphic.EditData);
            }

        internal override object InternalClone() {
            return new SolmetorGraphicBeadPath(this);
        }



        /// <summary>How much to broaden each step if a path is found, percent of VertexCount</summary>
        public float ScanWidth {
            get { return mScanWidth; }
            set {
                CheckLock();
                mScanWidth = value;
                OnPropertyChanged("ScanWidth");
            }
        }

        /// <summary>Is this extended from last point to first point?</summary>
        public bool Closed {
            get { return mClosed; }
            set {
                CheckLock();
                mClosed = value;
                OnPropertyChanged("Closed");
            }
        }

        /// <summary>
        /// Only a closed, unlocked path can be opened, and the break point must be an existing
        /// vertex index.
        /// </summary>
        public bool CanOpenPolygon(int pointIndex) {
            if (IsLocked || pointIndex < 0 || pointIndex >= VertexCount) {
                return false;
            }
            return Closed;
        }
        public void OpenPolygon(int pointIndex) {
            CheckLock();
            if (!CanOpenPolygon(pointIndex)) {
                return;
            }
            // Opening removes the edge from vertex pointIndex to the next one, and rotating makes
            // the vertex after the break the new start: with five vertices and pointIndex 1, tail
            // is [2,3,4], head is [0,1] and the new order is [2,3,4,0,1]. When pointIndex is the
            // last vertex, the removed edge is the closing one, so the order already fits.
            if (pointIndex != VertexCount - 1) {
                // shift points so that the last one is right after the break
                var tail = Vertices.Skip(pointIndex+1);
                var head = Vertices.Take(pointIndex+1);
                this.Vertices = tail.Concat(head).ToList();
            }
            Closed = false;
        }

        public bool CanClosePolyline() {
            return !Closed && !IsLocked;
        }

        /// <summary>
        /// The Closed setter performs the lock check and raises the change notification.
        /// </summary>
        public void ClosePolyline() {
            this.Closed = true;
        }

        /// <summary>Hatch fill edge areas during start tool</summary>
        public bool ShowFillEdgeAreas {
            get { return mShowFillEdgeAreas; }
            set {
                CheckLock();
                mShowFillEdgeAreas = value;
                OnPropertyChanged("ShowFillEdgeAreas");
            }
        }

        /// <summary>Hatch mask areas during start tool</summary>
        public bool ShowIgnoreAreas {
            get { return mShowIgnoreAreas; }
            set {
                CheckLock();
                mShowIgnoreAreas = value;
                OnPropertyChanged("ShowIgnoreAreas");
            }
        }

        /// <summary>Set if this graphic should be displayed inside the search area when selected (false if in edit mode)</summary>
        public bool ShowSearchBoundary {
            get { return mShowSearchBoundary; }
            set {
                CheckLock();
                mShowSearchBoundary = value;
                OnPropertyChanged("ShowSearchBoundary");
            }
        }

        /// <summary>
        /// An open polyline needs two vertices to form a segment, a closed polygon three; the
        /// delete checks use this floor.
        /// </summary>
        public int MinVertexCount {
            get {
                if (!Closed) {
                    return 2;
                }
                else {
                    return 3;
                }
            }
        }

        /// <summary>Foreach element of Vertices, there is a path element. The first is the start of the path.</summary>
        public IEnumerable<Vertex> Vertices {
            get { return mVertices; }
            set {
                CheckLock();
                // The input is materialized before clearing because it may be a lazy query over
                // mVertices itself, which would find nothing to enumerate after Clear.
                var tmp = value.ToList();
                mVertices.Clear();
                mVertices.AddRange(tmp);
                OnPropertyChanged("Vertices");
            }
        }

        public int VertexCount {
            get { return mVertices.Count; }
        }

        public void SetVertexLocation(int index, SolmetorImageLocation location) {
            CheckLock();
            // Vertex is immutable, so moving one replaces it with a new instance that keeps the
            // old flags; an out-of-range index throws from the list indexer.
            mVertices[index] = new Vertex(location, mVertices[index].Flags);
            OnPropertyChanged("Vertices");
        }
        public bool CanInsertVertex(int index) {
            // Index may equal VertexCount, which appends after the last vertex.
            return !IsLocked && index >= 0 && index <= VertexCount;
        }
        public void InsertVertex(int index, SolmetorImageLocation location) {
            CheckLock();
            // The new vertex takes the flags of the vertex before it; at index 0, with no
            // predecessor, it gets None.
            CaliperInspectionFlags flags = CaliperInspectionFlags.None;
            if (index > 0) {
                flags = mVertices[index - 1].Flags;
            }
            mVertices.Insert(index, new Vertex(location, flags));

            OnPropertyChanged("Vertices");
        }

        public bool CanDeleteVertex(int index) {
            // Deletion is refused when it would leave fewer than MinVertexCount vertices: an open
            // path of 2 or a closed path of 3 cannot lose any.
            if (mVertices.Count <= MinVertexCount) {
                return false;
            }
            if (index < 0 || index >= mVertices.Count) {
                return false;
            }
            return !IsLocked;
        }

        public void DeleteVertex(int index) {
            CheckLock();
            // Only the vertex floor is checked here; an out-of-range index throws from RemoveAt.
            if (mVertices.Count <= MinVertexCount) {
                throw new InvalidOperationException();
            }
            mVertices.RemoveAt(index);
            OnPropertyChanged("Vertices");
        }

        public bool CanDeleteVerticesBefore(int index) {
            // Index 0 would delete nothing, and index must stay below Count so at least one vertex
            // remains.
            if (index <= 0 || index >= mVertices.Count) {
                return false;
            }
            // Vertices from index onward are kept: with 5 vertices on a closed path, index 2 keeps
            // 3 and is allowed, index 3 keeps 2 and is refused.
            var remainingVertices = mVertices.Count - index;
            if (remainingVertices < MinVertexCount) {
                return false;
            }
            return !IsLocked;
        }

        public void DeleteVerticesBefore(int index) {
            CheckLock();
            if (!CanDeleteVerticesBefore(index)) {
                throw new InvalidOperationException();
            }
            mVertices.RemoveRange(0, index);
            OnPropertyChanged("Vertices");
        }

        public bool CanDeleteVerticesAfter(int index) {
            // The last index is excluded because no vertex follows it to delete.
            if (index < 0 || index >= mVertices.Count - 1) {
                return false;
            }
            // Vertices 0 through index are kept: on an open path, index 1 keeps 2 and is allowed,
            // index 0 keeps 1 and is refused.
            var remainingVertices = index + 1;
            if (remainingVertices < MinVertexCount) {
                return false;
            }
            return !IsLocked;
        }

        public void DeleteVerticesAfter(int index) {
            CheckLock();
            if (!CanDeleteVerticesAfter(index)) {
                throw new InvalidOperationException();
            }

            // Take keeps vertices 0 through index, and ToList fixes the result before the setter
            // replaces the list.
            var clippedVertices = Vertices.Take(index+1).ToList();
            Vertices = clippedVertices;
            OnPropertyChanged("Vertices");
        }

        public SolmetorEditFlags EditFlags {
            get { return mEditFlags; }
        }

        public Rectangle EditBounds {
            get { return mEditBounds; }
            set {
                CheckLock();
                mEditBounds = value;
                OnPropertyChanged("EditBounds");
            }
        }

        /// <summary>Optional data to pass between the user edit tool and the result model editing code</summary>
        public ICloneable EditData { get; set; }

        void ISolmetorEditableGraphic.CopyFrom(ISolmetorEditableGraphic source) {
            var copy = this.CheckCopy<SolmetorGraphicBeadPath>(source);
            this.CopyFrom(source);
            // Fields are written directly, bypassing the per-property lock checks and
            // notifications, and the single OnPropertyChanged(null) at the end reports that
            // everything changed.
            this.mVertices.Clear();
            // Each vertex is copied into a new instance rather than sharing the source's objects.
            this.mVertices.AddRange(copy.Vertices.Select(v => new Vertex(v)));
            this.mScanWidth = copy.mScanWidth;
            this.mClosed = copy.mClosed;
            this.mShowFillEdgeAreas = copy.mShowFillEdgeAreas;
            this.mShowIgnoreAreas = copy.mShowIgnoreAreas;
            this.mShowSearchBoundary = copy.mShowSearchBoundary;
            this.mEditBounds = copy.mEditBounds;
            this.EditData = SafeClone(copy.EditData);
            this.OnPropertyChanged(null);
        }

        /// <summary>
        /// Returns null for a null source, and also when Clone returns an object that is not
        /// ICloneable.
        /// </summary>
        private static ICloneable SafeClone(ICloneable source) {
            if (source == null) {
                return null;
            }
            return source.Clone() as ICloneable;
        }

        /// <summary>
        /// Values are 0, 1, 2, 3 and 4: FillEither is the union of both fill edges, and Ignore,
        /// declared after it without a value, takes the next number, 4, which is a bit of its own.
        /// </summary>
        [Flags]
        [ComVisible(false)]
        public enum CaliperInspectionFlags {
            None,
            FillEdge1,
            FillEdge2,
            FillEither = FillEdge1 | FillEdge2,
            Ignore
        }

        [ComVisible(false)]
        public class Vertex {
            readonly CaliperInspectionFlags mFlags;
            readonly SolmetorImageLocation mLocation;

            public Vertex(SolmetorImageLocation location, CaliperInspectionFlags flags) {
                mLocation = location;
                mFlags = flags;
            }
            public Vertex(Vertex source) {
                mLocation = source.Location;
                mFlags = source.Flags;
            }

            public SolmetorImageLocation Location {
                get { return mLocation; }
            }

            public CaliperInspectionFlags Flags {
                get { return mFlags; }
            }

            /// <summary>
            /// Lets a Vertex be passed wherever an image location is expected, dropping its flags.
            /// </summary>
            public static implicit operator SolmetorImageLocation(Vertex v) {
                return v.Location;
            }

            public override string ToString() {
                return String.Format("Row/Col = ({0,8:F3}, {1,8:F3})  Flags = {2}",
                    this.Location.Column,
                    this.Location.Row,
                    this.Flags);
            }
        }
    }
}
