/*
 * Provides a base Windows Forms editor for point-fitting tools: a grid of input points, a count of
 * points to ignore, graphics and diagnostic toggles, and a status label. Nested adapter types
 * present the run-parameter points as index-bound point wrappers, gathered in a list that raises
 * insert, remove, replace and clear events and writes its own edits back to the adapter. Data
 * moves both ways: grid toolbar actions write straight to the run parameters, while adapter
 * Changed events carrying count, X or Y flags resize the wrapper list or refresh wrappers. Gates
 * watching the point count and ignore count recompute the status label. Subclasses supply the run
 * parameters and the shape settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Rbbt;
using MivaNix;
using ArgumentOutOfRangeException = System.ArgumentOutOfRangeException;
using NotSupportedException = System.NotSupportedException;
using ArgumentNullException = System.ArgumentNullException;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using EventArgs = System.EventArgs;
using MivaNix.Geometry;
using MivaNix.Geometry.Implementation;
using Cognex.VisionProUI.Controls;
using Cognex.VisionProUI.Controls.Controls;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// Abstract editor control that subclasses finish by returning their run parameters from
	/// GetRunParams and, through the protected constructor, giving the minimum point count and
	/// shape name used in labels and tooltips.
	/// </summary>
	public abstract class FitShapeEditBase : ToolEditControlBase
	{
		/// <summary>
		/// Per-shape values the editor reads. MinPoints is the lowest number of points that must
		/// remain after the ignored ones are removed, and ShapeDisplayName is formatted into the
		/// fitted-shape check box text and its tooltip.
		/// </summary>
		protected internal abstract class FitShapeEditSettings
		{
			public abstract int MinPoints { get; }

			public abstract string ShapeDisplayName { get; }
		}

		/// <summary>
		/// Fallback settings used by the public parameterless constructor. With MinPoints at 0, the
		/// too-few-points status only appears when NumToIgnore exceeds NumPoints.
		/// </summary>
		internal class DefaultFitShapeEditSettings : FitShapeEditSettings
		{
			public override int MinPoints => 0;

			public override string ShapeDisplayName => "UNDEFINED";
		}

		/// <summary>
		/// Bit values for CurrentRecordEnable; InputPoints (2) is the mask bound to the
		/// show-input-points check box.
		/// </summary>
		protected enum FitShapeCurrentRecordConstants
		{
			InputPoints = 2
		}

		/// <summary>
		/// Bit values for LastRunRecordDiagEnable. The three input-image radio buttons set one of
		/// these bits and clear the other, or clear both (mask 5).
		/// </summary>
		protected enum FitShapeLastRunRecordDiagConstants
		{
			InputImageByReference = 1,
			InputImageDeepCopy = 4
		}

		/// <summary>
		/// Bit values for LastRunRecordEnable, bound to the used-points (1), ignored-points (2) and
		/// fitted-shape (4) check boxes.
		/// </summary>
		protected enum FitShapeLastRunRecordConstants
		{
			UsedPoints = 1,
			IgnoredPoints = 2,
			Shape = 4
		}

		/// <summary>
		/// Grid of input points that sizes its columns automatically and locks its toolbar while
		/// the subject is in use.
		/// </summary>
		private class InputPointsGrid : EditGrid<FitShapePoint>
		{
			/// <summary>
			/// Becomes true once the columns have been auto-sized with at least one row on a
			/// created grid; after that, added rows no longer trigger resizing.
			/// </summary>
			private bool _mColumnsInitiallySized;

			public InputPointsGrid()
				: this(false, false)
			{
			}

			/// <summary>
			/// The base is always built with subject-in-use off, and the requested value is applied
			/// afterwards through the property, once the RowsAdded handler is attached.
			/// </summary>
			public InputPointsGrid(bool subjectInUse, bool enableDelegateQueuing)
				: base(false, enableDelegateQueuing, true)
			{
				DataGridView.RowsAdded += GridView_RowsAdded;
				EnableDelegateQueuing = enableDelegateQueuing;
				SubjectInUse = subjectInUse;
			}

			/// <summary>
			/// Ties the toolbar's forced-disable state to SubjectInUse, so add, remove, up and down
			/// cannot be used while the subject is in use.
			/// </summary>
			protected override void SubjectInUseChanged()
			{
				base.SubjectInUseChanged();
				ForceDisableToolStrip = SubjectInUse;
			}

			private void GridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
			{
				GridView gridView = (GridView)sender;
				// Rows added before the grid is created, or an empty add, still resize the
				// columns, but they do not count as the first sizing, so a later add resizes
				// again.
				if (!_mColumnsInitiallySized)
				{
					gridView.AutoResizeColumns();
					if (gridView.RowCount > 0 && gridView.Created)
					{
						_mColumnsInitiallySized = true;
					}
				}
			}
		}

		/// <summary>
		/// Wraps an ITool and forwards its running events, name, run status, record creation and
		/// Run to it. Derived classes supply the record-enable bit fields, the result and the run
		/// parameters.
		/// </summary>
		protected abstract class FitShapeTool : ChangedEventBase
		{
			/// <summary>
			/// Bit flags that identify which property changed in Changed events raised for this
			/// tool.
			/// </summary>
			public const long SfCreateCurrentRecord = 4L;

			public const long SfCreateLastRunRecord = 8L;

			public const long SfFailOnInvalidDataBinding = 64L;

			public const long SfName = 1L;

			public const long SfRunStatus = 16L;

			private const long Sf0 = 1L;

			public static long SfInputImage = 128L;

			public static long SfLastRunRecordEnable = 128L;

			public static long SfResult = 256L;

			public static long SfLastRunRecordDiagEnable = 256L;

			public static long SfCurrentRecordEnable = 512L;

			public static long SfRunParams = 1024L;

			protected static long SfNextSf = 512L;

			/// <summary>
			/// Never null once constructed; the constructor rejects a null tool.
			/// </summary>
			private readonly ITool _mWrappedTool;

			private event EventHandler<EventArgs> Running
			{
				add
				{
					_mWrappedTool.Running += value;
				}
				remove
				{
					_mWrappedTool.Running -= value;
				}
			}

			private event EventHandler<EventArgs> Ran
			{
				add
				{
					_mWrappedTool.Ran += value;
				}
				remove
				{
					_mWrappedTool.Ran -= value;
				}
			}

			private string Name
			{
				get
				{
					// The name is read and written through the tracked-item interface, so the
					// wrapped tool must implement it or the cast throws InvalidCastException.
					return ((MivaNix.Implementation.ITrackingCollectionTrackedItem)_mWrappedTool).Name;
				}
				set
				{
					((MivaNix.Implementation.ITrackingCollectionTrackedItem)_mWrappedTool).Name = value;
				}
			}

			public abstract FitShapeCurrentRecordConstants CurrentRecordEnable { get; set; }

			public abstract FitShapeLastRunRecordDiagConstants LastRunRecordDiagEnable { get; set; }

			public abstract FitShapeLastRunRecordConstants LastRunRecordEnable { get; set; }

			private IRunStatus RunStatus => _mWrappedTool.RunStatus;

			public abstract FitShapeResult Result { get; }

			public abstract FitShapeRunParams RunParams { get; }

			protected FitShapeTool(ITool wrappedTool)
			{
				if (wrappedTool == null)
				{
					throw new ArgumentNullException("wrappedTool");
				}
				_mWrappedTool = wrappedTool;
			}

			private Record CreateCurrentRecord()
			{
				return _mWrappedTool.CreateCurrentRecord();
			}

			private Record CreateLastRunRecord()
			{
				return _mWrappedTool.CreateLastRunRecord();
			}

			private void Run()
			{
				_mWrappedTool.Run();
			}

			protected virtual void Dispose(bool disposing)
			{
			}

			public void Dispose()
			{
				Dispose(disposing: true);
			}
		}

		/// <summary>
		/// Fit outcome: one entry per input point, together with the root-mean-square error of the
		/// fit.
		/// </summary>
		public abstract class FitShapeResult : ChangedEventBase
		{
			public abstract IList<FitShapeResultPoint> Points { get; }

			public abstract double RmsError { get; }
		}

		/// <summary>
		/// Immutable record of one input point after a fit: its coordinates, whether the fit used
		/// it, and its distance value. All four values are fixed in the constructor.
		/// </summary>
		public abstract class FitShapeResultPoint
		{
			public double Distance { get; }

			public bool IsUsed { get; }

			public double XCoordinate { get; }

			public double YCoordinate { get; }

			protected FitShapeResultPoint(bool isUsed, double distance, double xCoord, double yCoord)
			{
				IsUsed = isUsed;
				Distance = distance;
				XCoordinate = xCoord;
				YCoordinate = yCoord;
			}
		}

		/// <summary>
		/// Run parameters common to fitting tools: how many points to ignore and the editable point
		/// collection.
		/// </summary>
		public abstract class FitShapeRunParams : ChangedEventBase, IDisposable
		{
			/// <summary>
			/// Change flags for NumToIgnore (1) and Points (2). SfNextSf (4) is the first bit free
			/// for derived classes.
			/// </summary>
			public const long SfNumToIgnore = 1L;

			public const long SfPoints = 2L;

			private const long Sf0 = 1L;

			protected const long SfNextSf = 4L;

			public abstract int NumToIgnore { get; set; }

			public abstract FitShapePointCollection Points { get; }

			protected virtual void Dispose(bool disposing)
			{
			}

			public void Dispose()
			{
				Dispose(disposing: true);
			}
		}

		/// <summary>
		/// Index-based access to the run-parameter points that derived classes implement. Its
		/// Changed flags are NumPoints (1), X values (2) and Y values (4), which the point wrappers
		/// and the collection react to.
		/// </summary>
		public abstract class FitShapeRunParamsPointsAdapter : ChangedEventBase, IDisposable
		{
			private const long Sf0 = 1L;

			public const long SfNumPoints = 1L;

			public const long SfGetX = 2L;

			public const long SfGetY = 4L;

			protected const long SfNextSf = 8L;

			/// <summary>
			/// Cache of wrapper objects keyed by point index, so repeated GetPoint calls for the
			/// same index return the same wrapper while it is alive.
			/// </summary>
			private Dictionary<int, FitShapePoint> _mPointsCreated = new Dictionary<int, FitShapePoint>();

			public abstract int NumPoints { get; set; }

			public abstract double GetX(int index);

			public abstract void SetX(int index, double x);

			public abstract double GetY(int index);

			public abstract void SetY(int index, double y);

			public abstract void SetPoint(int index, double x, double y);

			public abstract void AddPoint(double x, double y);

			public abstract void DeletePoint(int index);

			public void Dispose()
			{
				Dispose(disposing: true);
			}

			/// <summary>
			/// Returns the cached wrapper for the index and creates a new one if none exists or the
			/// old one has disposed itself. For example, the wrapper for index 5 disposes itself
			/// when the count drops to 5, and growing back to 6 points yields a fresh wrapper for
			/// index 5.
			/// </summary>
			public virtual FitShapePoint GetPoint(int index)
			{
				if (!_mPointsCreated.ContainsKey(index) || _mPointsCreated[index].IsDisposed)
				{
					_mPointsCreated[index] = CreateFitShapePoint(index);
				}
				return _mPointsCreated[index];
			}

			/// <summary>
			/// Override to return a derived wrapper type. The FitShapePoint constructor throws if
			/// the index is not below NumPoints.
			/// </summary>
			protected virtual FitShapePoint CreateFitShapePoint(int index)
			{
				return new FitShapePoint(this, index);
			}

			/// <summary>
			/// Disposes every cached wrapper, which unhooks each from this adapter's Changed event,
			/// then empties the cache.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
				if (disposing)
				{
					foreach (FitShapePoint value in _mPointsCreated.Values)
					{
						value.Dispose();
					}
					_mPointsCreated.Clear();
				}
			}
		}

		/// <summary>
		/// Live view of one point, bound to a fixed index in an adapter. X and Y read and write the
		/// adapter directly, and the cached copies exist only to detect real coordinate changes.
		/// </summary>
		public class FitShapePoint : ChangedEventBase, IDisposable
		{
			public const long SfX = 1L;

			public const long SfY = 2L;

			protected const long SfNextSf = 4L;

			private const long Sf0 = 1L;

			/// <summary>
			/// The index never changes, so after a deletion this wrapper refers to whichever point
			/// now sits at that position.
			/// </summary>
			private readonly int _mIndex;

			private readonly FitShapeRunParamsPointsAdapter _mSubject;

			/// <summary>
			/// Last seen coordinates; the Changed handler compares against these so it raises SfX
			/// or SfY only when a value really differs.
			/// </summary>
			private double _mCachedX;

			private double _mCachedY;

			public bool IsDisposed { get; private set; }

			public double X
			{
				get
				{
					return _mSubject.GetX(_mIndex);
				}
				set
				{
					_mSubject.SetX(_mIndex, value);
				}
			}

			public double Y
			{
				get
				{
					return _mSubject.GetY(_mIndex);
				}
				set
				{
					_mSubject.SetY(_mIndex, value);
				}
			}

			public FitShapePoint(FitShapeRunParamsPointsAdapter subject, int index)
			{
				if (subject == null)
				{
					throw new ArgumentNullException("subject");
				}
				_mSubject = subject;
				// The index must lie in [0, NumPoints). The subject is stored before this check,
				// so the range can be read from it.
				if (index < 0 || index >= subject.NumPoints)
				{
					throw new ArgumentOutOfRangeException();
				}
				_mIndex = index;
				_mCachedX = _mSubject.GetX(_mIndex);
				_mCachedY = _mSubject.GetY(_mIndex);
				// Subscribes to the adapter so this wrapper can follow coordinate edits and
				// dispose itself when its index is removed.
				_mSubject.Changed += mSubject_Changed;
			}

			/// <summary>
			/// Idempotent: the first call unhooks from the adapter and marks the wrapper disposed,
			/// and later calls do nothing.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
				if (!IsDisposed)
				{
					_mSubject.Changed -= mSubject_Changed;
					IsDisposed = true;
				}
			}

			public void Dispose()
			{
				Dispose(disposing: true);
			}

			private void mSubject_Changed(object sender, ChangedEventArgs e)
			{
				// A count change that leaves this index outside the points disposes the wrapper
				// and skips the coordinate checks. For example, index 3 disposes itself when
				// NumPoints drops to 3.
				if ((e.StateFlags & 1) != 0 && _mIndex >= _mSubject.NumPoints)
				{
					Dispose();
					return;
				}
				// The X check runs only when the adapter flags an X change, and re-raises it as
				// this wrapper's SfX (1) only if the value differs from the cache. Y works the
				// same way with SfY (2).
				if ((e.StateFlags & 2) != 0 && _mSubject.GetX(_mIndex) != _mCachedX)
				{
					_mCachedX = _mSubject.GetX(_mIndex);
					OnChanged(1L);
				}
				if ((e.StateFlags & 4) != 0 && _mSubject.GetY(_mIndex) != _mCachedY)
				{
					_mCachedY = _mSubject.GetY(_mIndex);
					OnChanged(2L);
				}
			}
		}

		/// <summary>
		/// List of point wrappers that mirrors an adapter. Edits made through the list are written
		/// to the adapter, adapter changes made elsewhere are reflected back into the list, and
		/// listeners get before and after events for each change.
		/// </summary>
		public class FitShapePointCollection : ChangedEventBase, ICollectionEvents<FitShapePoint>, IList, ICollection, IEnumerable, IList<FitShapePoint>, System.Collections.Generic.ICollection<FitShapePoint>, IEnumerable<FitShapePoint>, IDisposable
		{
			private const long Sf0 = 1L;

			public const long SfCount = 1L;

			protected const long SfNextSf = 2L;

			/// <summary>
			/// Raised while this collection is itself writing to the adapter, so the adapter's
			/// resulting Changed event is ignored and does not add or remove wrappers a second
			/// time.
			/// </summary>
			private readonly InUseFlag _mInternallyModifyingRunParamsPoints = new InUseFlag();

			/// <summary>
			/// Holds one wrapper per adapter point, in index order; Count is its count.
			/// </summary>
			private readonly IList<FitShapePoint> _mInnerList = new List<FitShapePoint>();

			/// <summary>
			/// Backing delegates for the explicitly implemented collection events, combined and
			/// removed by hand in the accessors below.
			/// </summary>
			private EventHandler<EventArgs> _mClearing;

			private EventHandler<EventArgs> _mCleared;

			private EventHandler<CollectionInsertEventArgs<FitShapePoint>> _mInserting;

			private EventHandler<CollectionInsertEventArgs<FitShapePoint>> _mInserted;

			private EventHandler<CollectionRemoveEventArgs<FitShapePoint>> _mRemoving;

			private EventHandler<CollectionRemoveEventArgs<FitShapePoint>> _mRemoved;

			private EventHandler<CollectionReplaceEventArgs<FitShapePoint>> _mReplacing;

			private EventHandler<CollectionReplaceEventArgs<FitShapePoint>> _mReplaced;

			private EventHandler<CollectionMoveEventArgs> _mMoving;

			private EventHandler<CollectionMoveEventArgs> _mMoved;

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			public FitShapeRunParamsPointsAdapter Subject { get; }

			event EventHandler<EventArgs> ICollectionEvents<FitShapePoint>.Clearing
			{
				add
				{
					_mClearing = (EventHandler<EventArgs>)Delegate.Combine(_mClearing, value);
				}
				remove
				{
					_mClearing = (EventHandler<EventArgs>)Delegate.Remove(_mClearing, value);
				}
			}

			event EventHandler<EventArgs> ICollectionEvents<FitShapePoint>.Cleared
			{
				add
				{
					_mCleared = (EventHandler<EventArgs>)Delegate.Combine(_mCleared, value);
				}
				remove
				{
					_mCleared = (EventHandler<EventArgs>)Delegate.Remove(_mCleared, value);
				}
			}

			event EventHandler<CollectionInsertEventArgs<FitShapePoint>> ICollectionEvents<FitShapePoint>.InsertingItem
			{
				add
				{
					_mInserting = (EventHandler<CollectionInsertEventArgs<FitShapePoint>>)Delegate.Combine(_mInserting, value);
				}
				remove
				{
					_mInserting = (EventHandler<CollectionInsertEventArgs<FitShapePoint>>)Delegate.Remove(_mInserting, value);
				}
			}

			event EventHandler<CollectionInsertEventArgs<FitShapePoint>> ICollectionEvents<FitShapePoint>.InsertedItem
			{
				add
				{
					_mInserted = (EventHandler<CollectionInsertEventArgs<FitShapePoint>>)Delegate.Combine(_mInserted, value);
				}
				remove
				{
					_mInserted = (EventHandler<CollectionInsertEventArgs<FitShapePoint>>)Delegate.Remove(_mInserted, value);
				}
			}

			event EventHandler<CollectionRemoveEventArgs<FitShapePoint>> ICollectionEvents<FitShapePoint>.RemovingItem
			{
				add
				{
					_mRemoving = (EventHandler<CollectionRemoveEventArgs<FitShapePoint>>)Delegate.Combine(_mRemoving, value);
				}
				remove
				{
					_mRemoving = (EventHandler<CollectionRemoveEventArgs<FitShapePoint>>)Delegate.Remove(_mRemoving, value);
				}
			}

			event EventHandler<CollectionRemoveEventArgs<FitShapePoint>> ICollectionEvents<FitShapePoint>.RemovedItem
			{
				add
				{
					_mRemoved = (EventHandler<CollectionRemoveEventArgs<FitShapePoint>>)Delegate.Combine(_mRemoved, value);
				}
				remove
				{
					_mRemoved = (EventHandler<CollectionRemoveEventArgs<FitShapePoint>>)Delegate.Remove(_mRemoved, value);
				}
			}

			event EventHandler<CollectionReplaceEventArgs<FitShapePoint>> ICollectionEvents<FitShapePoint>.ReplacingItem
			{
				add
				{
					_mReplacing = (EventHandler<CollectionReplaceEventArgs<FitShapePoint>>)Delegate.Combine(_mReplacing, value);
				}
				remove
				{
					_mReplacing = (EventHandler<CollectionReplaceEventArgs<FitShapePoint>>)Delegate.Remove(_mReplacing, value);
				}
			}

			event EventHandler<CollectionReplaceEventArgs<FitShapePoint>> ICollectionEvents<FitShapePoint>.ReplacedItem
			{
				add
				{
					_mReplaced = (EventHandler<CollectionReplaceEventArgs<FitShapePoint>>)Delegate.Combine(_mReplaced, value);
				}
				remove
				{
					_mReplaced = (EventHandler<CollectionReplaceEventArgs<FitShapePoint>>)Delegate.Remove(_mReplaced, value);
				}
			}

			event EventHandler<CollectionMoveEventArgs> ICollectionEvents<FitShapePoint>.MovingItem
			{
				add
				{
					_mMoving = (EventHandler<CollectionMoveEventArgs>)Delegate.Combine(_mMoving, value);
				}
				remove
				{
					_mMoving = (EventHandler<CollectionMoveEventArgs>)Delegate.Remove(_mMoving, value);
				}
			}

			event EventHandler<CollectionMoveEventArgs> ICollectionEvents<FitShapePoint>.MovedItem
			{
				add
				{
					_mMoved = (EventHandler<CollectionMoveEventArgs>)Delegate.Combine(_mMoved, value);
				}
				remove
				{
					_mMoved = (EventHandler<CollectionMoveEventArgs>)Delegate.Remove(_mMoved, value);
				}
			}

			/// <summary>
			/// Returns the position of the value after appending it, looked up with IndexOf.
			/// </summary>
			int IList.Add(object value)
			{
				Add((FitShapePoint)value);
				return IndexOf((FitShapePoint)value);
			}

			void IList.Clear()
			{
				Clear();
			}

			bool IList.Contains(object value)
			{
				return Contains((FitShapePoint)value);
			}

			int IList.IndexOf(object value)
			{
				return IndexOf((FitShapePoint)value);
			}

			void IList.Insert(int index, object value)
			{
				Insert(index, (FitShapePoint)value);
			}

			bool IList.IsFixedSize => false;

			bool IList.IsReadOnly => IsReadOnly;

			void IList.Remove(object value)
			{
				Remove((FitShapePoint)value);
			}

			void IList.RemoveAt(int index)
			{
				RemoveAt(index);
			}

			object IList.this[int index]
			{
				get
				{
					return this[index];
				}
				set
				{
					this[index] = (FitShapePoint)value;
				}
			}

			/// <summary>
			/// Only a FitShapePoint[] array works here; any other array type fails at the cast.
			/// </summary>
			void ICollection.CopyTo(Array array, int index)
			{
				CopyTo((FitShapePoint[])array, index);
			}

			int ICollection.Count => Count;

			bool ICollection.IsSynchronized => false;

			/// <summary>
			/// The inner list serves as the synchronization object; the collection reports itself
			/// as not synchronized.
			/// </summary>
			object ICollection.SyncRoot => _mInnerList;

			/// <summary>
			/// Builds the initial list by taking the adapter's wrapper for each existing index,
			/// then listens for adapter changes. Ownership of the adapter passes to this
			/// collection, which disposes it.
			/// </summary>
			public FitShapePointCollection(FitShapeRunParamsPointsAdapter pointsAdapter)
			{
				if (pointsAdapter == null)
				{
					throw new ArgumentNullException("pointsAdapter");
				}
				Subject = pointsAdapter;
				for (int i = 0; i < Subject.NumPoints; i++)
				{
					_mInnerList.Add(Subject.GetPoint(i));
				}
				// The subscription is removed in Dispose, which also disposes the adapter.
				Subject.Changed += mRunParamsPointsAdapter_Changed;
			}

			public void Dispose()
			{
				Subject.Changed -= mRunParamsPointsAdapter_Changed;
				Subject.Dispose();
			}

			/// <summary>
			/// Brings the list back in line with the adapter after a change made outside this
			/// collection, raising the same insert and remove events as direct edits.
			/// </summary>
			private void mRunParamsPointsAdapter_Changed(object sender, ChangedEventArgs e)
			{
				// Skips echoes of this collection's own writes to the adapter.
				if (_mInternallyModifyingRunParamsPoints.InUse)
				{
					return;
				}
				if ((e.StateFlags & 1) != 0)
				{
					// Growing case: appends wrappers for the new indices. For example, 3 entries
					// against 5 points inserts indices 3 and 4, each between Inserting and
					// Inserted.
					for (int i = _mInnerList.Count; i < Subject.NumPoints; i++)
					{
						CollectionInsertEventArgs<FitShapePoint> collectionInsertEventArgs = new CollectionInsertEventArgs<FitShapePoint>(i, Subject.GetPoint(i));
						OnInserting(collectionInsertEventArgs);
						_mInnerList.Add(collectionInsertEventArgs.Value);
						OnInserted(collectionInsertEventArgs);
					}
					// Shrinking case: removes from the end downwards. For example, 5 entries
					// against 2 points removes indices 4, 3 and 2 in that order, so each removal
					// index is still valid.
					for (int num = _mInnerList.Count - 1; num > Subject.NumPoints - 1; num--)
					{
						CollectionRemoveEventArgs<FitShapePoint> collectionRemoveEventArgs = new CollectionRemoveEventArgs<FitShapePoint>(num, _mInnerList[num]);
						OnRemoving(collectionRemoveEventArgs);
						_mInnerList.RemoveAt(num);
						OnRemoved(collectionRemoveEventArgs);
					}
					// The count flag is re-raised once per count change, whichever direction it
					// went.
					OnChanged(1L);
				}
				if ((e.StateFlags & 2) != 0)
				{
					// For each position whose wrapper reports an X different from the adapter's X
					// at that position, the adapter value is assigned through the wrapper's
					// setter; Y is handled the same way below.
					for (int j = 0; j < Count; j++)
					{
						if (_mInnerList[j].X != Subject.GetX(j))
						{
							_mInnerList[j].X = Subject.GetX(j);
						}
					}
				}
				if ((e.StateFlags & 4) != 0)
				{
					for (int k = 0; k < Count; k++)
					{
						if (_mInnerList[k].Y != Subject.GetY(k))
						{
							_mInnerList[k].Y = Subject.GetY(k);
						}
					}
				}
			}

			protected virtual void OnClearing()
			{
				// Each raiser copies the delegate to a local before the null check, so an
				// unsubscribe between the check and the call cannot leave a null delegate to
				// invoke. The other raisers below use the same pattern.
				EventHandler<EventArgs> mClearing = _mClearing;
				if (mClearing != null)
				{
					mClearing(this, EventArgs.Empty);
				}
			}

			protected virtual void OnCleared()
			{
				EventHandler<EventArgs> mCleared = _mCleared;
				if (mCleared != null)
				{
					mCleared(this, EventArgs.Empty);
				}
			}

			protected virtual void OnInserting(CollectionInsertEventArgs<FitShapePoint> e)
			{
				EventHandler<CollectionInsertEventArgs<FitShapePoint>> mInserting = _mInserting;
				if (mInserting != null)
				{
					mInserting(this, e);
				}
			}

			protected virtual void OnInserted(CollectionInsertEventArgs<FitShapePoint> e)
			{
				EventHandler<CollectionInsertEventArgs<FitShapePoint>> mInserted = _mInserted;
				if (mInserted != null)
				{
					mInserted(this, e);
				}
			}

			protected virtual void OnRemoving(CollectionRemoveEventArgs<FitShapePoint> e)
			{
				EventHandler<CollectionRemoveEventArgs<FitShapePoint>> mRemoving = _mRemoving;
				if (mRemoving != null)
				{
					mRemoving(this, e);
				}
			}

			protected virtual void OnRemoved(CollectionRemoveEventArgs<FitShapePoint> e)
			{
				EventHandler<CollectionRemoveEventArgs<FitShapePoint>> mRemoved = _mRemoved;
				if (mRemoved != null)
				{
					mRemoved(this, e);
				}
			}

			protected virtual void OnReplacing(CollectionReplaceEventArgs<FitShapePoint> e)
			{
				EventHandler<CollectionReplaceEventArgs<FitShapePoint>> mReplacing = _mReplacing;
				if (mReplacing != null)
				{
					mReplacing(this, e);
				}
			}

			protected virtual void OnReplaced(CollectionReplaceEventArgs<FitShapePoint> e)
			{
				EventHandler<CollectionReplaceEventArgs<FitShapePoint>> mReplaced = _mReplaced;
				if (mReplaced != null)
				{
					mReplaced(this, e);
				}
			}

			protected virtual void OnMoving(CollectionMoveEventArgs e)
			{
				EventHandler<CollectionMoveEventArgs> mMoving = _mMoving;
				if (mMoving != null)
				{
					mMoving(this, e);
				}
			}

			protected virtual void OnMoved(CollectionMoveEventArgs e)
			{
				EventHandler<CollectionMoveEventArgs> mMoved = _mMoved;
				if (mMoved != null)
				{
					mMoved(this, e);
				}
			}

			public IEnumerator<FitShapePoint> GetEnumerator()
			{
				return _mInnerList.GetEnumerator();
			}

			public int IndexOf(FitShapePoint item)
			{
				return _mInnerList.IndexOf(item);
			}

			public void Insert(int index, FitShapePoint item)
			{
				// Only appending is supported: any index other than Count throws
				// NotSupportedException, because the adapter can only add points at the end.
				if (index != Count)
				{
					throw new NotSupportedException();
				}
				CollectionInsertEventArgs<FitShapePoint> collectionInsertEventArgs = new CollectionInsertEventArgs<FitShapePoint>(index, item);
				OnInserting(collectionInsertEventArgs);
				_mInnerList.Insert(index, item);
				// The item is stored in the list, and its X and Y are added to the adapter as a
				// new last point while the in-use flag is held.
				using (_mInternallyModifyingRunParamsPoints.StartUsing())
				{
					Subject.AddPoint(item.X, item.Y);
				}
				OnInserted(collectionInsertEventArgs);
				OnChanged(1L);
			}

			/// <summary>
			/// Throws through the indexer if the index is out of range, before any event is raised.
			/// </summary>
			public void RemoveAt(int index)
			{
				CollectionRemoveEventArgs<FitShapePoint> collectionRemoveEventArgs = new CollectionRemoveEventArgs<FitShapePoint>(index, _mInnerList[index]);
				OnRemoving(collectionRemoveEventArgs);
				_mInnerList.RemoveAt(index);
				using (_mInternallyModifyingRunParamsPoints.StartUsing())
				{
					Subject.DeletePoint(index);
				}
				// Wrappers are index-bound, so every entry from the removed position onward is
				// swapped for the adapter's wrapper at its new index. For example, removing 1 of 4
				// refreshes positions 1 and 2.
				RefreshPointsFrom(index);
				OnRemoved(collectionRemoveEventArgs);
				OnChanged(1L);
			}

			public FitShapePoint this[int index]
			{
				get
				{
					return _mInnerList[index];
				}
				// Replaces the entry and writes the new item's coordinates into the adapter at the
				// same index. No count change is raised because the number of points stays the
				// same.
				set
				{
					CollectionReplaceEventArgs<FitShapePoint> collectionReplaceEventArgs = new CollectionReplaceEventArgs<FitShapePoint>(index, _mInnerList[index], value);
					OnReplacing(collectionReplaceEventArgs);
					_mInnerList[index] = value;
					using (_mInternallyModifyingRunParamsPoints.StartUsing())
					{
						Subject.SetPoint(index, value.X, value.Y);
					}
					OnReplaced(collectionReplaceEventArgs);
				}
			}

			/// <summary>
			/// Same sequence as Insert at Count: the event arguments carry the old count as the new
			/// item's index.
			/// </summary>
			public void Add(FitShapePoint item)
			{
				CollectionInsertEventArgs<FitShapePoint> collectionInsertEventArgs = new CollectionInsertEventArgs<FitShapePoint>(_mInnerList.Count, item);
				OnInserting(collectionInsertEventArgs);
				_mInnerList.Add(item);
				using (_mInternallyModifyingRunParamsPoints.StartUsing())
				{
					Subject.AddPoint(item.X, item.Y);
				}
				OnInserted(collectionInsertEventArgs);
				OnChanged(1L);
			}

			/// <summary>
			/// Clearing and Cleared are always raised, but Changed is raised only when the list
			/// held items. The adapter is emptied by setting NumPoints to 0.
			/// </summary>
			public void Clear()
			{
				bool flag = _mInnerList.Count > 0;
				OnClearing();
				_mInnerList.Clear();
				using (_mInternallyModifyingRunParamsPoints.StartUsing())
				{
					Subject.NumPoints = 0;
				}
				OnCleared();
				if (flag)
				{
					OnChanged(1L);
				}
			}

			public bool Contains(FitShapePoint item)
			{
				return _mInnerList.Contains(item);
			}

			public void CopyTo(FitShapePoint[] array, int arrayIndex)
			{
				_mInnerList.CopyTo(array, arrayIndex);
			}

			public int Count => _mInnerList.Count;

			public bool IsReadOnly => _mInnerList.IsReadOnly;

			public bool Remove(FitShapePoint item)
			{
				// The index is taken before removal, because the adapter deletion and the wrapper
				// refresh both need the position the item had.
				CollectionRemoveEventArgs<FitShapePoint> collectionRemoveEventArgs = new CollectionRemoveEventArgs<FitShapePoint>(_mInnerList.IndexOf(item), item);
				OnRemoving(collectionRemoveEventArgs);
				if (_mInnerList.Remove(item))
				{
					using (_mInternallyModifyingRunParamsPoints.StartUsing())
					{
						Subject.DeletePoint(collectionRemoveEventArgs.Index);
					}
					RefreshPointsFrom(collectionRemoveEventArgs.Index);
					OnRemoved(collectionRemoveEventArgs);
					OnChanged(1L);
					return true;
				}
				return false;
			}

			/// <summary>
			/// Point wrappers are bound to an index, so after a removal the entries from that index
			/// on are replaced with the wrappers of their new indices.
			/// </summary>
			private void RefreshPointsFrom(int index)
			{
				for (int i = index; i < _mInnerList.Count; i++)
				{
					_mInnerList[i] = Subject.GetPoint(i);
				}
			}
		}

		/// <summary>
		/// Shape-specific settings fixed at construction; LocalizeStrings and the status check read
		/// them.
		/// </summary>
		internal readonly FitShapeEditSettings MFitShapeEditSettings;

		/// <summary>
		/// Invoked at the end of InitializeFromSubject with ChangedEventArgs(-1), meaning every
		/// flag.
		/// </summary>
		private EventHandler<ChangedEventArgs> _mInitializeFromSubjectDelegate;

		/// <summary>
		/// The current subject, kept when it is disposable. The editor disposes it when another
		/// subject is initialized and when the control is disposed.
		/// </summary>
		private IDisposable _mCachedSubject;

		/// <summary>
		/// Every gate made by CreateGate. Each gets the new subject in InitializeFromSubject and is
		/// disposed with the control.
		/// </summary>
		private readonly List<Implementation.Internal.IGate> _mGates = new List<Implementation.Internal.IGate>();

		/// <summary>
		/// Links selection between input-point graphics at "Current.InputImage.InputPoints" and
		/// rows of the points grid.
		/// </summary>
		private SelectorBinding _mInputPointsSelectorBinding;

		/// <summary>
		/// Same value as the combination limit written inline in ExcessiveIterationsToCalculateFit.
		/// </summary>
		private const long McIterationThreshold = 50000L;

		private IContainer components;

		private GroupBox grpInputPoints;

		private TabPage tpgGraphics;

		private GroupBox grpInputs;

		private CheckBox chkShowInputPoints;

		private GroupBox grpResults;

		private CheckBox chkShowFittedShape;

		private CheckBox chkShowIgnoredInputPoints;

		private CheckBox chkShowUsedInputPoints;

		private GroupBox grpDiagnosticGraphics;

		private Label lblShowInputImg;

		private RadioButton radShowInputImage2;

		private RadioButton radShowInputImage1;

		private RadioButton radShowInputImage;

		private InputPointsGrid grdInputPoints;

		private Implementation.NumericUpDown numNumPointsToIgnore;

		private Label lblNumPointsToIgnore;

		protected Panel pnlConstraint;

		protected TabPage tpgResults;

		protected Panel pnlSettingsStackPanel;

		protected Panel pnlNumPointsToIgnore;

		/// <summary>
		/// The subject cast to FitToolBase; the cast throws if the subject is another type.
		/// </summary>
		private FitToolBase Subject => (FitToolBase)GetSubject();

		/// <summary>
		/// Subclass run parameters, read only after AssertSafe has passed.
		/// </summary>
		private FitBase RunParams
		{
			get
			{
				AssertSafe();
				return GetRunParams();
			}
		}

		protected abstract FitBase GetRunParams();

		/// <summary>
		/// Parameterless constructor that uses the default settings, with MinPoints 0 and a
		/// placeholder shape name.
		/// </summary>
		public FitShapeEditBase()
			: this(new DefaultFitShapeEditSettings())
		{
		}

		/// <summary>
		/// Order matters here. Settings are stored before LocalizeStrings formats the shape name,
		/// and InitializeComponent creates the grid and labels before the grid setup and status
		/// gates use them.
		/// </summary>
		protected FitShapeEditBase(FitShapeEditSettings fitShapeEditSettings)
			: base(true)
		{
			MFitShapeEditSettings = fitShapeEditSettings;
			InitializeComponent();
			InitializeGrdInputPoints();
			InitializeLblControlState();
			LocalizeStrings();
		}

		/// <summary>
		/// Makes a gate on the given property path of the current subject and records it, so the
		/// gate follows later subject changes and is disposed with the control.
		/// </summary>
		protected Implementation.Internal.IGate CreateGate(params string[] path)
		{
			AssertSafe();
			Implementation.Internal.IGate iGate = new Implementation.Internal.Gate(this, GetSubject(), path);
			_mGates.Add(iGate);
			return iGate;
		}

		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			// The previous subject is disposed before the new one replaces it, so only the current
			// subject is held.
			if (_mCachedSubject != null)
			{
				_mCachedSubject.Dispose();
			}
			_mCachedSubject = Subject as IDisposable;
			foreach (Implementation.Internal.IGate mGate in _mGates)
			{
				mGate.Subject = GetSubject();
			}
			EventHandler<ChangedEventArgs> mInitializeFromSubjectDelegate = _mInitializeFromSubjectDelegate;
			if (mInitializeFromSubjectDelegate != null)
			{
				mInitializeFromSubjectDelegate(this, new ChangedEventArgs(-1L));
			}
		}

		/// <summary>
		/// Marks the point list and the result as handled by this editor's own controls rather than
		/// the generic handling of the base class.
		/// </summary>
		protected override bool IsCustomSubControlUiObjectEditor(string path)
		{
			if (path == "RunParams.Points" || path == "Result")
			{
				return true;
			}
			return base.IsCustomSubControlUiObjectEditor(path);
		}

		/// <summary>
		/// Sets up the points grid with three columns: a frozen, read-only index column, and
		/// electric X and Y numeric columns bound by path that queue edits while the subject is in
		/// use. It then hooks the toolbar buttons, links graphic selection, and binds the grid to
		/// "RunParams.Points".
		/// </summary>
		private void InitializeGrdInputPoints()
		{
			AssertSafe();
			grdInputPoints.DataGridView.ShowCellToolTips = false;
			grdInputPoints.ToolStripItemAddClicked += grdInputPoints_ToolStripItemAddClicked;
			grdInputPoints.ToolStripItemRemoveClicked += grdInputPoints_ToolStripItemRemoveClicked;
			grdInputPoints.ToolStripItemUpClicked += grdInputPoints_ToolStripItemUpClicked;
			grdInputPoints.ToolStripItemDownClicked += grdInputPoints_ToolStripItemDownClicked;
			// The index column holds no bound data; grdInputPoints_RowsAdded fills it with row
			// numbers.
			DataGridViewColumn dataGridViewColumn = new DataGridViewTextBoxColumn
			{
				HeaderText = Resources.Rk3003,
				ToolTipText = "",
				ReadOnly = true,
				ValueType = typeof(int),
				SortMode = DataGridViewColumnSortMode.NotSortable
			};
			dataGridViewColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewColumn.CellTemplate.Style.BackColor = SystemColors.Control;
			dataGridViewColumn.CellTemplate.Style.SelectionBackColor = SystemColors.Control;
			dataGridViewColumn.CellTemplate.Style.SelectionForeColor = SystemColors.ControlText;
			dataGridViewColumn.Frozen = true;
			// Edits to these cells are queued rather than applied while the subject is in use, and
			// electric mode can run the tool after a change.
			GridViewNumericUpDownColumn gridViewNumericUpDownColumn = new GridViewNumericUpDownColumn
			{
				HeaderText = Resources.Rk3004,
				Path = "X",
				ToolTipText = "",
				Electric = true,
				SubjectInUseMode = SubjectInUseModeConstants.Queue,
				SortMode = DataGridViewColumnSortMode.NotSortable
			};
			gridViewNumericUpDownColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			gridViewNumericUpDownColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			GridViewNumericUpDownColumn gridViewNumericUpDownColumn2 = new GridViewNumericUpDownColumn
			{
				HeaderText = Resources.Rk3005,
				Path = "Y",
				ToolTipText = "",
				Electric = true,
				SubjectInUseMode = SubjectInUseModeConstants.Queue,
				SortMode = DataGridViewColumnSortMode.NotSortable
			};
			gridViewNumericUpDownColumn2.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			gridViewNumericUpDownColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			DataGridView dataGridView = grdInputPoints.DataGridView;
			dataGridView.RowHeadersVisible = false;
			dataGridView.MultiSelect = false;
			dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridView.ShowCellToolTips = false;
			dataGridView.RowTemplate.Resizable = DataGridViewTriState.False;
			dataGridView.Columns.Add(dataGridViewColumn);
			dataGridView.Columns.Add(gridViewNumericUpDownColumn);
			dataGridView.Columns.Add(gridViewNumericUpDownColumn2);
			dataGridView.RowTemplate.Height = 18;
			dataGridView.VisibleChanged += gridView_VisibleChanged;
			dataGridView.RowsAdded += grdInputPoints_RowsAdded;
			// Selecting a point graphic selects its grid row and the reverse, with both sides
			// matched by ID.
			_mInputPointsSelectorBinding = new SelectorBinding(new GraphicCollectionToIDSelectorAdapter(this, "Current.InputImage.InputPoints"), new DataGridViewToIDSelectorAdapter(dataGridView));
			RegisterComponent(grdInputPoints);
			RegisterSubcontrolPath(grdInputPoints, "RunParams.Points");
		}

		/// <summary>
		/// Auto-sizes the columns the first time the grid becomes visible, then unsubscribes so
		/// this happens only once.
		/// </summary>
		private void gridView_VisibleChanged(object sender, EventArgs e)
		{
			GridView gridView = (GridView)sender;
			if (gridView.Visible)
			{
				gridView.AutoResizeColumns();
				gridView.VisibleChanged -= gridView_VisibleChanged;
			}
		}

		/// <summary>
		/// Appends a point at (0, 0) to the run parameters, runs the tool if electric mode is on,
		/// and selects the new last row. Cancel is set on the event once the edit has been made
		/// here.
		/// </summary>
		private void grdInputPoints_ToolStripItemAddClicked(object sender, CancelEventArgs e)
		{
			AssertSafe();
			DataGridView dataGridView = ((EditGrid<FitShapePoint>)sender).DataGridView;
			RunParams.AddPoint(0.0, 0.0);
			RunIfElectric();
			ConcludeToolStripHandler(dataGridView.Rows[dataGridView.Rows.Count - 1]);
			e.Cancel = true;
		}

		private void grdInputPoints_ToolStripItemRemoveClicked(object sender, CancelEventArgs e)
		{
			AssertSafe();
			DataGridView dataGridView = ((EditGrid<FitShapePoint>)sender).DataGridView;
			// Needs a selected row, because SelectedRows[0] is read without a count check.
			RunParams.DeletePoint(dataGridView.SelectedRows[0].Index);
			RunIfElectric();
			// The last row is selected only when the deletion left nothing selected and rows
			// remain; an empty grid gets no selection.
			if (dataGridView.SelectedRows.Count == 0 && dataGridView.Rows.Count > 0)
			{
				ConcludeToolStripHandler(dataGridView.Rows[dataGridView.Rows.Count - 1]);
			}
			e.Cancel = true;
		}

		/// <summary>
		/// Moves the selected point up by swapping its coordinates with the previous point's. The
		/// selected row must have index 1 or more, because index num - 1 is read.
		/// </summary>
		private void grdInputPoints_ToolStripItemUpClicked(object sender, CancelEventArgs e)
		{
			AssertSafe();
			DataGridView dataGridView = ((EditGrid<FitShapePoint>)sender).DataGridView;
			int num = dataGridView.SelectedRows[0].Index;
			// Validation runs before the coordinates are read, so the swap uses the values from
			// any control being edited.
			Validate(false);
			RunParams.GetPoint(num, out var x, out var y);
			RunParams.GetPoint(num - 1, out var x2, out var y2);
			// Both coordinates are read before either is written. For rows 2 and 1, point 2 takes
			// point 1's values and point 1 takes point 2's.
			RunParams.SetPoint(num, x2, y2);
			RunParams.SetPoint(num - 1, x, y);
			RunIfElectric();
			// Selection follows the moved point to its new row.
			ConcludeToolStripHandler(dataGridView.Rows[num - 1]);
			e.Cancel = true;
		}

		/// <summary>
		/// Mirror of the up handler: swaps with the next point, so the selected row must not be the
		/// last.
		/// </summary>
		private void grdInputPoints_ToolStripItemDownClicked(object sender, CancelEventArgs e)
		{
			AssertSafe();
			DataGridView dataGridView = ((EditGrid<FitShapePoint>)sender).DataGridView;
			int num = dataGridView.SelectedRows[0].Index;
			Validate(false);
			RunParams.GetPoint(num, out var x, out var y);
			RunParams.GetPoint(num + 1, out var x2, out var y2);
			RunParams.SetPoint(num, x2, y2);
			RunParams.SetPoint(num + 1, x, y);
			RunIfElectric();
			ConcludeToolStripHandler(dataGridView.Rows[num + 1]);
			e.Cancel = true;
		}

		/// <summary>
		/// Runs the tool only when electric mode is active and an execute delegate exists;
		/// otherwise edits wait for a manual run.
		/// </summary>
		private void RunIfElectric()
		{
			if (MElectricProvider.Active && mPropertyProvider.ExecuteElectricDelegate != null)
			{
				mPropertyProvider.ExecuteElectricDelegate();
			}
		}

		/// <summary>
		/// Selects only this row and moves the current cell into it, keeping the current column.
		/// Does nothing if the row has left its grid or the grid is disposed.
		/// </summary>
		private void ConcludeToolStripHandler(DataGridViewRow row)
		{
			if (row.DataGridView != null && !row.DataGridView.IsDisposed)
			{
				row.DataGridView.ClearSelection();
				row.Selected = true;
				Point currentCellAddress = row.DataGridView.CurrentCellAddress;
				row.DataGridView.CurrentCell = row.Cells[currentCellAddress.X];
			}
		}

		/// <summary>
		/// Numbers each newly added row in the index column. For example, RowIndex 3 with RowCount
		/// 2 writes 3 and 4.
		/// </summary>
		private void grdInputPoints_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			GridView gridView = (GridView)sender;
			for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
			{
				gridView.Rows[i].Cells[0].Value = i;
			}
		}

		/// <summary>
		/// Watches the point count and the ignore count through two gates, then calls the handler
		/// once with all flags so the label is correct before any change occurs.
		/// </summary>
		private void InitializeLblControlState()
		{
			AssertSafe();
			Implementation.Internal.IGate iGate = CreateGate("RunParams.NumPoints");
			Implementation.Internal.IGate iGate2 = CreateGate("RunParams.NumToIgnore");
			iGate.Changed += lblControlStateWatcher_Changed;
			iGate2.Changed += lblControlStateWatcher_Changed;
			lblControlStateWatcher_Changed(iGate, new ChangedEventArgs(-1L));
		}

		/// <summary>
		/// Picks the status label text in priority order: no connected value, too few usable
		/// points, too many combinations, or empty. The handler returns early when there is no
		/// subject.
		/// </summary>
		private void lblControlStateWatcher_Changed(object sender, ChangedEventArgs e)
		{
			AssertSafe();
			if (GetSubject() == null)
			{
				return;
			}
			// Only the gate that raised the event is tested for a connection. Next, usable points
			// are NumPoints minus NumToIgnore; for example, 5 points with 3 ignored and MinPoints
			// 3 leaves 2, which selects the second text.
			if (!((Implementation.Internal.IGate)sender).ValueProxy.IsConnected)
			{
				LblControlState.Text = Resources.RkFitShape1046;
			}
			else if (RunParams.NumPoints - RunParams.NumToIgnore < MFitShapeEditSettings.MinPoints)
			{
				LblControlState.Text = Resources.RkFitShape1047;
			}
			else if (ExcessiveIterationsToCalculateFit())
			{
				LblControlState.Text = Resources.RkFitShape1048;
			}
			else
			{
				LblControlState.Text = "";
			}
		}

		/// <summary>
		/// Returns whether C(NumPoints, NumToIgnore), the number of ways to choose which points to
		/// ignore, exceeds 50000. The loops cancel factorials so the numbers stay small, and an
		/// early check keeps the product from overflowing.
		/// </summary>
		private bool ExcessiveIterationsToCalculateFit()
		{
			long numPoints = RunParams.NumPoints;
			long numToIgnore = RunParams.NumToIgnore;
			// Nothing to choose when there are no points, nothing is ignored, or every point is
			// ignored.
			if (numPoints <= 0 || numToIgnore <= 0 || numPoints <= numToIgnore)
			{
				return false;
			}
			// Divisor: the product 2..min(k, n-k), which is the smaller of k! and (n-k)!. For
			// n=20, k=3 it is 3! = 6.
			long num = 1L;
			for (long num2 = numToIgnore; num2 >= 2; num2--)
			{
				if (num2 <= numPoints - numToIgnore)
				{
					num *= num2;
				}
			}
			// Numerator: the product of the values from max(k, n-k)+1 up to n. For n=20, k=3 it is
			// 20·19·18 = 6840, and 6840/6 gives C = 1140, which is not excessive.
			long num3 = 1L;
			for (long num2 = numPoints; num2 >= numPoints - numToIgnore + 1; num2--)
			{
				if (num2 > numToIgnore)
				{
					// Stops as soon as the next multiplication would pass the limit, before num3
					// can overflow. For n=100, k=5, num3 reaches 970200 after 98, and 970200/120 =
					// 8085 is above 50000/97 = 515, so the method returns true. Integer division
					// makes this test approximate.
					if (num3 / num > 50000 / num2)
					{
						return true;
					}
					num3 *= num2;
				}
			}
			return num3 / num > 50000;
		}

		/// <summary>
		/// Replaces the designer's placeholder texts, which start with "~", with resource strings.
		/// The fitted-shape text and its tooltip take the shape display name as format argument
		/// {0}.
		/// </summary>
		private void LocalizeStrings()
		{
			TpgSettings.Text = Resources.RktabPageSettingsCogToolEditControlBase;
			tpgGraphics.Text = Resources.RkFitShape1003;
			tpgResults.Text = Resources.RkResultLimitEdit1002;
			grpInputPoints.Text = Resources.RkFitShape1027;
			lblNumPointsToIgnore.Text = Resources.RkFitShape1028;
			grpInputs.Text = Resources.RkFitShape1025;
			chkShowInputPoints.Text = Resources.RkFitShape1026;
			grpResults.Text = Resources.RkResultLimitEdit1002;
			chkShowUsedInputPoints.Text = Resources.RkFitShape1024;
			chkShowIgnoredInputPoints.Text = Resources.RkFitShape1023;
			chkShowFittedShape.Text = string.Format(Resources.RkFitShape1031, MFitShapeEditSettings.ShapeDisplayName);
			grpDiagnosticGraphics.Text = Resources.RkFitShape1016;
			lblShowInputImg.Text = Resources.RkFitShape1020;
			radShowInputImage.Text = Resources.RkFitShape1017;
			radShowInputImage1.Text = Resources.RkFitShape1018;
			radShowInputImage2.Text = Resources.RkautoExpandNoneCogFloatingPropertyBrowser;
			mToolTips.SetToolTip(grdInputPoints, Resources.RkFitShape1034);
			mToolTips.SetToolTip(lblNumPointsToIgnore, Resources.RkFitShape1035);
			mToolTips.SetToolTip(numNumPointsToIgnore, Resources.RkFitShape1035);
			mToolTips.SetToolTip(chkShowInputPoints, Resources.RkFitShape1036);
			mToolTips.SetToolTip(chkShowUsedInputPoints, Resources.RkFitShape1037);
			mToolTips.SetToolTip(chkShowIgnoredInputPoints, Resources.RkFitShape1038);
			mToolTips.SetToolTip(chkShowFittedShape, string.Format(Resources.RkFitShape1039, MFitShapeEditSettings.ShapeDisplayName));
			mToolTips.SetToolTip(lblShowInputImg, Resources.RkTipShowInputImage);
			mToolTips.SetToolTip(radShowInputImage, Resources.RkFitShape1041);
			mToolTips.SetToolTip(radShowInputImage1, Resources.RkFitShape1040);
			mToolTips.SetToolTip(radShowInputImage2, Resources.RkFitShape1042);
		}

		/// <summary>
		/// Releases the gates, the selection binding, the cached subject and the designer
		/// components before the base disposal. The binding and the subject are set to null so a
		/// repeated call skips them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (Implementation.Internal.IGate mGate in _mGates)
				{
					mGate.Dispose();
				}
				if (_mInputPointsSelectorBinding != null)
				{
					_mInputPointsSelectorBinding.Dispose();
					_mInputPointsSelectorBinding = null;
				}
				if (_mCachedSubject != null)
				{
					_mCachedSubject.Dispose();
					_mCachedSubject = null;
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The input-image radio buttons set bit 1 and clear 4, set 4 and clear 1,
		/// or clear both on LastRunRecordDiagEnable. The result check boxes use masks 1, 2 and 4 on
		/// LastRunRecordEnable, and the input-points check box uses mask 2 on CurrentRecordEnable.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager cri = new ComponentResourceManager(typeof(FitShapeEditBase));
			grpInputPoints = new GroupBox();
			grdInputPoints = new InputPointsGrid();
			tpgGraphics = new TabPage();
			grpDiagnosticGraphics = new GroupBox();
			lblShowInputImg = new Label();
			radShowInputImage2 = new RadioButton();
			radShowInputImage1 = new RadioButton();
			radShowInputImage = new RadioButton();
			grpResults = new GroupBox();
			chkShowFittedShape = new CheckBox();
			chkShowIgnoredInputPoints = new CheckBox();
			chkShowUsedInputPoints = new CheckBox();
			grpInputs = new GroupBox();
			chkShowInputPoints = new CheckBox();
			tpgResults = new TabPage();
			pnlSettingsStackPanel = new Panel();
			pnlNumPointsToIgnore = new Panel();
			numNumPointsToIgnore = new Implementation.NumericUpDown();
			lblNumPointsToIgnore = new Label();
			pnlConstraint = new Panel();
			TabControl.SuspendLayout();
			TpgSettings.SuspendLayout();
			grpInputPoints.SuspendLayout();
			tpgGraphics.SuspendLayout();
			grpDiagnosticGraphics.SuspendLayout();
			grpResults.SuspendLayout();
			grpInputs.SuspendLayout();
			pnlSettingsStackPanel.SuspendLayout();
			pnlNumPointsToIgnore.SuspendLayout();
			((ISupportInitialize)this).BeginInit();
			SuspendLayout();
			TbbSave.Enabled = true;
			TbbSaveAs.Enabled = true;
			SbpProcessingTime.Text = "";
			SbpTotalTime.Text = "";
			MRecordCollectionDisplay.Size = new Size(259, 357);
			TabControl.Controls.Add(tpgGraphics);
			TabControl.Controls.Add(tpgResults);
			TabControl.Size = new Size(489, 357);
			TabControl.Controls.SetChildIndex(tpgResults, 0);
			TabControl.Controls.SetChildIndex(tpgGraphics, 0);
			TabControl.Controls.SetChildIndex(TpgSettings, 0);
			TpgSettings.Controls.Add(pnlSettingsStackPanel);
			TpgSettings.Controls.Add(grpInputPoints);
			TpgSettings.Size = new Size(481, 331);
			TpgSettings.Text = "~Settings";
			grpInputPoints.Controls.Add(grdInputPoints);
			grpInputPoints.Location = new Point(9, 11);
			grpInputPoints.Name = "grpInputPoints";
			grpInputPoints.Size = new Size(217, 292);
			grpInputPoints.TabIndex = 0;
			grpInputPoints.TabStop = false;
			grpInputPoints.Text = "~Input Points";
			grdInputPoints.AdditionMenu = null;
			grdInputPoints.ForceDisableAdd = false;
			grdInputPoints.ForceDisableDown = false;
			grdInputPoints.ForceDisableRemove = false;
			grdInputPoints.ForceDisableToolStrip = false;
			grdInputPoints.ForceDisableUp = false;
			grdInputPoints.ItemWrapper = null;
			grdInputPoints.Location = new Point(6, 19);
			grdInputPoints.Name = "grdInputPoints";
			grdInputPoints.ShowElectricIndicators = true;
			grdInputPoints.Size = new Size(205, 267);
			grdInputPoints.TabIndex = 0;
			grdInputPoints.ToolStripVisible = true;
			tpgGraphics.Controls.Add(grpDiagnosticGraphics);
			tpgGraphics.Controls.Add(grpResults);
			tpgGraphics.Controls.Add(grpInputs);
			tpgGraphics.Location = new Point(4, 22);
			tpgGraphics.Name = "tpgGraphics";
			tpgGraphics.Padding = new Padding(3);
			tpgGraphics.Size = new Size(481, 458);
			tpgGraphics.TabIndex = 1;
			tpgGraphics.Text = "~Graphics";
			grpDiagnosticGraphics.Controls.Add(lblShowInputImg);
			grpDiagnosticGraphics.Controls.Add(radShowInputImage2);
			grpDiagnosticGraphics.Controls.Add(radShowInputImage1);
			grpDiagnosticGraphics.Controls.Add(radShowInputImage);
			grpDiagnosticGraphics.Location = new Point(13, 146);
			grpDiagnosticGraphics.Name = "grpDiagnosticGraphics";
			grpDiagnosticGraphics.Size = new Size(451, 56);
			grpDiagnosticGraphics.TabIndex = 2;
			grpDiagnosticGraphics.TabStop = false;
			grpDiagnosticGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
			lblShowInputImg.AutoSize = true;
			lblShowInputImg.Location = new Point(27, 25);
			lblShowInputImg.Name = "lblShowInputImg";
			lblShowInputImg.Size = new Size(103, 13);
			lblShowInputImg.TabIndex = 0;
			lblShowInputImg.Text = "~Show Input Image:";
			radShowInputImage2.AutoSize = true;
			mPropertyProvider.SetBitsToClearMask(radShowInputImage2, 5L);
			MElectricProvider.SetElectric(radShowInputImage2, value: true);
			MElectricProvider.SetElectricIconHidden(radShowInputImage2, value: true);
			radShowInputImage2.Location = new Point(372, 25);
			radShowInputImage2.Name = "radShowInputImage2";
			mPropertyProvider.SetPath(radShowInputImage2, "LastRunRecordDiagEnable");
			radShowInputImage2.Size = new Size(58, 17);
			mPropertyProvider.SetSubjectInUseMode(radShowInputImage2, SubjectInUseModeConstants.Queue);
			radShowInputImage2.TabIndex = 0;
			radShowInputImage2.Text = "~None";
			radShowInputImage2.UseVisualStyleBackColor = true;
			radShowInputImage1.AutoSize = true;
			mPropertyProvider.SetBitsToClearMask(radShowInputImage1, 4L);
			mPropertyProvider.SetBitsToSetMask(radShowInputImage1, 1L);
			MElectricProvider.SetElectric(radShowInputImage1, value: true);
			radShowInputImage1.Location = new Point(151, 25);
			radShowInputImage1.Name = "radShowInputImage1";
			mPropertyProvider.SetPath(radShowInputImage1, "LastRunRecordDiagEnable");
			radShowInputImage1.Size = new Size(96, 17);
			mPropertyProvider.SetSubjectInUseMode(radShowInputImage1, SubjectInUseModeConstants.Queue);
			radShowInputImage1.TabIndex = 0;
			radShowInputImage1.Text = "~Without Copy";
			radShowInputImage1.UseVisualStyleBackColor = true;
			radShowInputImage.AutoSize = true;
			mPropertyProvider.SetBitsToClearMask(radShowInputImage, 1L);
			mPropertyProvider.SetBitsToSetMask(radShowInputImage, 4L);
			MElectricProvider.SetElectric(radShowInputImage, value: true);
			MElectricProvider.SetElectricIconHidden(radShowInputImage, value: true);
			radShowInputImage.Location = new Point(270, 25);
			radShowInputImage.Name = "radShowInputImage";
			mPropertyProvider.SetPath(radShowInputImage, "LastRunRecordDiagEnable");
			radShowInputImage.Size = new Size(81, 17);
			mPropertyProvider.SetSubjectInUseMode(radShowInputImage, SubjectInUseModeConstants.Queue);
			radShowInputImage.TabIndex = 0;
			radShowInputImage.Text = "~With Copy";
			radShowInputImage.UseVisualStyleBackColor = true;
			grpResults.Controls.Add(chkShowFittedShape);
			grpResults.Controls.Add(chkShowIgnoredInputPoints);
			grpResults.Controls.Add(chkShowUsedInputPoints);
			grpResults.Location = new Point(13, 69);
			grpResults.Name = "grpResults";
			grpResults.Size = new Size(450, 71);
			grpResults.TabIndex = 1;
			grpResults.TabStop = false;
			grpResults.Text = "~Results";
			chkShowFittedShape.AutoSize = true;
			chkShowFittedShape.Location = new Point(227, 19);
			mPropertyProvider.SetMask(chkShowFittedShape, 4u);
			mPropertyProvider.SetMaskEnabled(chkShowFittedShape, true);
			chkShowFittedShape.Name = "chkShowFittedShape";
			mPropertyProvider.SetPath(chkShowFittedShape, "LastRunRecordEnable");
			chkShowFittedShape.Size = new Size(106, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowFittedShape, SubjectInUseModeConstants.Queue);
			chkShowFittedShape.TabIndex = 3;
			chkShowFittedShape.Text = "~Show Fitted {0}";
			chkShowFittedShape.UseVisualStyleBackColor = true;
			chkShowIgnoredInputPoints.AutoSize = true;
			chkShowIgnoredInputPoints.Location = new Point(19, 42);
			mPropertyProvider.SetMask(chkShowIgnoredInputPoints, 2u);
			mPropertyProvider.SetMaskEnabled(chkShowIgnoredInputPoints, true);
			chkShowIgnoredInputPoints.Name = "chkShowIgnoredInputPoints";
			mPropertyProvider.SetPath(chkShowIgnoredInputPoints, "LastRunRecordEnable");
			chkShowIgnoredInputPoints.Size = new Size(158, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowIgnoredInputPoints, SubjectInUseModeConstants.Queue);
			chkShowIgnoredInputPoints.TabIndex = 2;
			chkShowIgnoredInputPoints.Text = "~Show Ignored Input Points";
			chkShowIgnoredInputPoints.UseVisualStyleBackColor = true;
			chkShowUsedInputPoints.AutoSize = true;
			chkShowUsedInputPoints.Location = new Point(19, 19);
			mPropertyProvider.SetMask(chkShowUsedInputPoints, 1u);
			mPropertyProvider.SetMaskEnabled(chkShowUsedInputPoints, true);
			chkShowUsedInputPoints.Name = "chkShowUsedInputPoints";
			mPropertyProvider.SetPath(chkShowUsedInputPoints, "LastRunRecordEnable");
			chkShowUsedInputPoints.Size = new Size(147, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowUsedInputPoints, SubjectInUseModeConstants.Queue);
			chkShowUsedInputPoints.TabIndex = 1;
			chkShowUsedInputPoints.Text = "~Show Used Input Points";
			chkShowUsedInputPoints.UseVisualStyleBackColor = true;
			grpInputs.Controls.Add(chkShowInputPoints);
			grpInputs.Location = new Point(13, 11);
			grpInputs.Name = "grpInputs";
			grpInputs.Size = new Size(451, 52);
			grpInputs.TabIndex = 0;
			grpInputs.TabStop = false;
			grpInputs.Text = "~Inputs";
			chkShowInputPoints.AutoSize = true;
			chkShowInputPoints.Location = new Point(19, 23);
			mPropertyProvider.SetMask(chkShowInputPoints, 2u);
			mPropertyProvider.SetMaskEnabled(chkShowInputPoints, true);
			chkShowInputPoints.Name = "chkShowInputPoints";
			mPropertyProvider.SetPath(chkShowInputPoints, "CurrentRecordEnable");
			chkShowInputPoints.Size = new Size(119, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowInputPoints, SubjectInUseModeConstants.Queue);
			chkShowInputPoints.TabIndex = 0;
			chkShowInputPoints.Text = "~Show Input Points";
			chkShowInputPoints.UseVisualStyleBackColor = true;
			tpgResults.Location = new Point(4, 22);
			tpgResults.Name = "tpgResults";
			tpgResults.Padding = new Padding(3);
			tpgResults.Size = new Size(481, 458);
			tpgResults.TabIndex = 2;
			tpgResults.Text = "~Results";
			pnlSettingsStackPanel.Controls.Add(pnlNumPointsToIgnore);
			pnlSettingsStackPanel.Controls.Add(pnlConstraint);
			pnlSettingsStackPanel.Location = new Point(229, 11);
			pnlSettingsStackPanel.Name = "pnlSettingsStackPanel";
			pnlSettingsStackPanel.Size = new Size(246, 290);
			pnlSettingsStackPanel.TabIndex = 3;
			pnlNumPointsToIgnore.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			pnlNumPointsToIgnore.Controls.Add(numNumPointsToIgnore);
			pnlNumPointsToIgnore.Controls.Add(lblNumPointsToIgnore);
			pnlNumPointsToIgnore.Dock = DockStyle.Top;
			pnlNumPointsToIgnore.Location = new Point(0, 0);
			pnlNumPointsToIgnore.Name = "pnlNumPointsToIgnore";
			pnlNumPointsToIgnore.Padding = new Padding(0, 0, 5, 0);
			pnlNumPointsToIgnore.Size = new Size(246, 23);
			pnlNumPointsToIgnore.TabIndex = 4;
			numNumPointsToIgnore.Dock = DockStyle.Right;
			MElectricProvider.SetElectric(numNumPointsToIgnore, value: true);
			numNumPointsToIgnore.Location = new Point(156, 0);
			numNumPointsToIgnore.Minimum = 0.0;
			numNumPointsToIgnore.MinimumSize = new Size(85, 20);
			numNumPointsToIgnore.Name = "numNumPointsToIgnore";
			mPropertyProvider.SetPath(numNumPointsToIgnore, "RunParams.NumToIgnore");
			numNumPointsToIgnore.Size = new Size(85, 20);
			mPropertyProvider.SetSubjectInUseMode(numNumPointsToIgnore, SubjectInUseModeConstants.Queue);
			numNumPointsToIgnore.TabIndex = 1;
			lblNumPointsToIgnore.AutoSize = true;
			lblNumPointsToIgnore.Dock = DockStyle.Left;
			lblNumPointsToIgnore.Location = new Point(0, 0);
			lblNumPointsToIgnore.Name = "lblNumPointsToIgnore";
			lblNumPointsToIgnore.Padding = new Padding(0, 4, 0, 0);
			lblNumPointsToIgnore.Size = new Size(116, 17);
			lblNumPointsToIgnore.TabIndex = 0;
			lblNumPointsToIgnore.Text = "~Num Points to Ignore:";
			pnlConstraint.AutoSize = true;
			pnlConstraint.Dock = DockStyle.Top;
			pnlConstraint.Location = new Point(0, 0);
			pnlConstraint.Name = "pnlConstraint";
			pnlConstraint.Size = new Size(246, 0);
			pnlConstraint.TabIndex = 3;
			Name = "FitShapeEditBase";
			Size = new Size(748, 402);
			TabControl.ResumeLayout(performLayout: false);
			TpgSettings.ResumeLayout(performLayout: false);
			grpInputPoints.ResumeLayout(performLayout: false);
			tpgGraphics.ResumeLayout(performLayout: false);
			grpDiagnosticGraphics.ResumeLayout(performLayout: false);
			grpDiagnosticGraphics.PerformLayout();
			grpResults.ResumeLayout(performLayout: false);
			grpResults.PerformLayout();
			grpInputs.ResumeLayout(performLayout: false);
			grpInputs.PerformLayout();
			pnlSettingsStackPanel.ResumeLayout(performLayout: false);
			pnlSettingsStackPanel.PerformLayout();
			pnlNumPointsToIgnore.ResumeLayout(performLayout: false);
			pnlNumPointsToIgnore.PerformLayout();
			((ISupportInitialize)this).EndInit();
			ResumeLayout(performLayout: false);
			PerformLayout();
		}
	}
}
