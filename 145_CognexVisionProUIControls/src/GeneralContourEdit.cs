/*
 * Provides a Windows Forms editor for a general contour made of line and elliptical-arc segments.
 * It shows the segments in a grid and the selected segment's geometry in a panel below.
 * ContourPrivate keeps one ContourSegment per contour segment, in the same order, and serves as
 * the grid's subject. Grid edits flow into the contour through mySegment_Changed. Contour events
 * forwarded by Subject_SegmentAdded, Subject_SegmentsChanged and Subject_SegmentsRemoved flow back
 * through the ContourSegments* methods and RefreshSegments. A shared InUseFlag stops either
 * direction from echoing into the other. Grid selection drives the contour's HighlightIndex, the
 * segment-type combo and the geometry panel. Contour event subscriptions are added in
 * OnSubjectChanged and removed in OnSubjectChanging and Dispose.
 */
#region Usings

using System;
using System.Collections;
using Hashtable = System.Collections.Hashtable;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Rbbt;
using MivaNix;
using EventArgs = System.EventArgs;
using MivaNix.Display;
using MivaNix.Display.Core;
using MivaNix.Implementation.Internal;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.Implementation.Internal;
using GeneralContour = MivaNix.Implementation.Internal.GeneralContour;
using ComboBox = Cognex.VisionPro.CogComboBox;

#endregion Usings

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// The editor control registered for GeneralContour; the actual editing state lives in the
	/// nested ContourPrivate, which is rebuilt each time a non-null subject is initialized.
	/// </summary>
	[ToolboxItem( true )]
	[ToolboxBitmap( typeof ( PolygonEdit ), "Bitmaps.GeneralContourEdit.bmp" )]
	[EditorForAttribute( typeof ( GeneralContour ), typeof ( GeneralContourEdit ) )]
	public class GeneralContourEdit : ShapeEditControlBase
	{
		#region Classes

		/// <summary>
		/// Adapts the contour to a collection the edit grid can bind to: entry i of _segments
		/// always stands for contour segment i, and the collection events tell the grid when rows
		/// appear or vanish.
		/// </summary>
		private class ContourPrivate : ChangedEventBase, ICollection, ICollectionEvents<ContourSegment>, IDisposable
		{
			/// <summary>
			/// The contour being edited; every change the grid makes is written here, and every
			/// refresh reads from here.
			/// </summary>
			readonly GeneralContour _mContour;
			/// <summary>
			/// Re-entry guard shared by all sync paths: each path runs only when the flag is free
			/// and holds it while working, so contour events raised by a grid-driven write (and
			/// vice versa) are ignored instead of looping back.
			/// </summary>
			readonly InUseFlag _mContourOrGridFlag;
			/// <summary>
			/// Holds ContourSegment or EllipticalContourSegment objects; while an object is in the
			/// list, mySegment_Changed is attached to it.
			/// </summary>
			readonly ArrayList _segments = new ArrayList();
			/// <summary>
			/// -1 means no selection; SetSelected keeps it either -1 or a valid index.
			/// </summary>
			int _selectedIndex = -1;
			/// <summary>
			/// Builds the mirror from the contour's current segments right away, so the grid can
			/// bind immediately after construction.
			/// </summary>
			public ContourPrivate( GeneralContour orig )
			{
				_mContourOrGridFlag = new InUseFlag();
				_mContour = orig;
				LoadSegments();
			}

			/// <summary>
			/// Detaches the change handler from every mirror entry and empties the list; the
			/// contour itself is left untouched.
			/// </summary>
			public void Dispose()
			{
				for (int i = 0; i < _segments.Count; ++i)
				{
					( (ContourSegment)_segments[i] ).Changed -= mySegment_Changed;
				}

				_segments.Clear();
			}

			public IEnumerator GetEnumerator()
			{
				return _segments.GetEnumerator();
			}

			/// <summary>
			/// Matches by reference, not by value, so two segments with equal coordinates are still
			/// told apart; returns -1 when absent.
			/// </summary>
			public int IndexOf( ContourSegment segment )
			{
				for (int i = 0; i < _segments.Count; i++)
				{
					if (_segments[i] == segment)
					{
						return i;
					}
				}
				return -1;
			}

			/// <summary>
			/// Adds a mirror entry only and raises InsertedItem so the grid adds a row; it does not
			/// write to the contour, because its caller ContourSegmentsAdded runs after the contour
			/// already holds the segment.
			/// </summary>
			public void Insert( int index, ContourSegment value )
			{
				ContourSegment item = value;
				CollectionInsertEventArgs<ContourSegment> e = new CollectionInsertEventArgs<ContourSegment>( index, value );
				_segments.Insert( index, item );
				item.Changed += mySegment_Changed;
				if (InsertedItem != null)
				{
					InsertedItem( this, e );
				}

				if (!_mContourOrGridFlag.InUse)
				{
					using (_mContourOrGridFlag.StartUsing())
					{
					}
				}
			}

			/// <summary>
			/// Moves a segment by removing it from the contour and re-adding it at an adjusted
			/// position. The mirror list is not reordered: RefreshSegments then rewrites every
			/// entry from the contour by index. All of this runs under the guard, so the contour's
			/// own remove/add events are not fed back into the mirror.
			/// </summary>
			[SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Rule violated is Unknown in Trespass MMSW; all Trespass MMSW rules are being suppressed." )]
			public void Move( int fromIndex, int toIndex )
			{
				if (!_mContourOrGridFlag.InUse)
				{
					using (_mContourOrGridFlag.StartUsing())
					{
						// 0 means moving toward the end (toIndex larger), 1 means moving toward
						// the start.
						int moveDir = toIndex > fromIndex ? 0 : 1;
						// Starts at the requested index but is moved past any run of connected
						// neighbours, so the segment never lands inside a connected chain.
						int trueWantedIndex = toIndex;

						if (moveDir != 0) // moving up
						{
							// Moving up: walks back from the segment just above and stops at the
							// first whose start is not Connected, inserting before it. Example:
							// fromIndex 3, segment 2 starts Connected, segment 1 starts None, so
							// trueWantedIndex becomes 1. If every earlier segment is connected,
							// toIndex is kept.
							for (int i = fromIndex - 1; i >= 0; i--)
							{
								if (_mContour.CreateSegmentIterator( i ).StartFlags != GeneralContourVertexConstants.Connected)
								{
									trueWantedIndex = i;
									break;
								}
							}
						}
						else // moving down
						{
							// Moving down: walks forward and stops at the first segment whose end
							// is not Connected, inserting after it. Example: fromIndex 1, segment
							// 2 ends Connected, segment 3 ends None, so trueWantedIndex becomes 4.
							for (int i = fromIndex + 1; i < _mContour.SegmentCount; i++)
							{
								if (_mContour.CreateSegmentIterator( i ).EndFlags != GeneralContourVertexConstants.Connected)
								{
									trueWantedIndex = i + 1;
									break;
								}
							}
						}

						// create local variables to store the segment being moved
						GeneralContourSegmentIterator localIt = _mContour.CreateSegmentIterator( fromIndex );
						// Endpoints are captured before RemoveSegment because localIt refers to
						// the segment being removed.
						double sx = localIt.StartX;
						double sy = localIt.StartY;
						double ex = localIt.EndX;
						double ey = localIt.EndY;
						// As in AddSegment, a null next makes the add append at the end of the
						// contour.
						GeneralContourSegmentIterator next = null;

						// next is taken before the removal and marks the segment the re-added one
						// is placed in front of.
						if (trueWantedIndex != _mContour.SegmentCount) // okay not moving to end
						{
							next = _mContour.CreateSegmentIterator( trueWantedIndex );
						}

						// delete the original segment - remove it
						if (localIt.SegmentType == GeneralContourSegmentTypeConstants.LineSegment)
						{
							// The segment is re-added with None at both ends, so a moved segment
							// always leaves any connection it had.
							_mContour.RemoveSegment( localIt );

							// add a new line segment (will insert into correct place)
							_mContour.AddLineSegment( next, GeneralContourVertexConstants.None, sx, sy, GeneralContourVertexConstants.None, ex, ey );
						}
						else
						{
							// store the ellipse specific stuff
							double mpx = localIt.OwnedEllipticalArcSegmentIterator.MidpointX;
							// Midpoint and fraction must be read before removal as well, because
							// the arc iterator belongs to the removed segment.
							double mpy = localIt.OwnedEllipticalArcSegmentIterator.MidpointY;
							double ef = localIt.OwnedEllipticalArcSegmentIterator.EllipseFraction;

							// remove the segment
							_mContour.RemoveSegment( localIt );

							// add a new ellipse (will insert into correct place)
							_mContour.AddEllipticalArcSegment( next, GeneralContourVertexConstants.None, sx, sy, mpx, mpy, GeneralContourVertexConstants.None, ex, ey, ef );
						}

						// refresh the grid segments to match the contour (view to model)
						RefreshSegments();
					}
				}
			}

			/// <summary>
			/// Out-of-range indexes are ignored. The mirror entry is removed and RemovedItem lets
			/// the grid drop its row. The contour segment is removed only when the guard is free,
			/// i.e. when the grid started the removal. When ContourSegmentsRemoved calls this, the
			/// guard is held and the contour is not touched again.
			/// </summary>
			public void RemoveAt( int index )
			{
				if (index < 0 || index > _segments.Count - 1)
				{
					return;
				}

				ContourSegment item = (ContourSegment)_segments[index];
				item.Changed -= mySegment_Changed;
				_segments.RemoveAt( index );
				CollectionRemoveEventArgs<ContourSegment> e = new CollectionRemoveEventArgs<ContourSegment>( index, item );
				RemovedItem( this, e );
				if (!_mContourOrGridFlag.InUse)
				{
					using (_mContourOrGridFlag.StartUsing())
					{
						// Grid-initiated removal: the contour segment at the same index is
						// removed, then the remaining entries are re-read.
						GeneralContourSegmentIterator localit = _mContour.CreateSegmentIterator( index );
						_mContour.RemoveSegment( localit );
						RefreshSegments();
					}
				}
			}

			/// <summary>
			/// Any index outside 0..Count-1 clears the selection to -1.
			/// </summary>
			public void SetSelected( int index )
			{
				_selectedIndex = index >= 0 && index < Count ? index : -1;
			}

			/// <summary> Gets or sets the geometry for the currently selected segment. </summary>
			public ContourSegment Selected
			{
				get
				{
					if (_selectedIndex == -1)
					{
						return null;
					}

					return (ContourSegment)_segments[_selectedIndex];
				}
				// Swaps the object at the selected index and moves the change handler from the old
				// object to the new one; callers set a valid index with SetSelected first, as
				// cbSegmentType_SelectedIndexChanged does.
				set
				{
					( _segments[_selectedIndex] as ContourSegment ).Changed -= mySegment_Changed;
					_segments[_selectedIndex] = value;
					( _segments[_selectedIndex] as ContourSegment ).Changed += mySegment_Changed;
				}
			}

			/// <summary>
			/// Runs after the contour has added a segment at e.Index. Builds a mirror object of the
			/// matching kind, so arcs get an EllipticalContourSegment with midpoint and fraction.
			/// It then inserts that object and refreshes, since neighbouring segments may have
			/// shifted.
			/// </summary>
			internal void ContourSegmentsAdded( object sender, SegmentAddedEventArgs e )
			{
				if (!_mContourOrGridFlag.InUse)
				{
					using (_mContourOrGridFlag.StartUsing())
					{
						GeneralContourSegmentIterator segmentIterator = _mContour.CreateSegmentIterator( e.Index );

						ContourSegment segment = null;

						if (segmentIterator.SegmentType == GeneralContourSegmentTypeConstants.LineSegment)
						{
							segment = new ContourSegment( segmentIterator );
						}
						else
						{
							segment = new EllipticalContourSegment( segmentIterator.OwnedEllipticalArcSegmentIterator );
						}

						Insert( e.Index, segment );

						RefreshSegments();
					}
				}
			}

			/// <summary>
			/// The event's index range is not used; RefreshSegments re-reads every segment.
			/// </summary>
			internal void ContourSegmentsChanged( object sender, SegmentsChangedEventArgs e )
			{
				// for when the SEGMENT has changed (possibly from the contour itself)
				if (!_mContourOrGridFlag.InUse)
				{
					using (_mContourOrGridFlag.StartUsing())
					{
						RefreshSegments();
					}
				}
			}

			/// <summary>
			/// Removes mirror entries from EndIndex-1 down to StartIndex, so lower indexes stay
			/// valid during the loop; e.g. StartIndex 2, EndIndex 5 removes 4, 3, 2. RemoveAt sees
			/// the guard held and leaves the contour alone.
			/// </summary>
			internal void ContourSegmentsRemoved( object sender, SegmentsRemovedEventArgs e )
			{
				if (!_mContourOrGridFlag.InUse)
				{
					using (_mContourOrGridFlag.StartUsing())
					{
						for (int i = e.EndIndex - 1; i >= e.StartIndex; --i)
						{
							RemoveAt( i );
						}
						RefreshSegments();
					}
				}
			}

			/// <summary>
			/// Rebuilds the mirror from scratch by walking one iterator until IsEnd; the
			/// SegmentCount check avoids creating an iterator on an empty contour.
			/// </summary>
			void LoadSegments()
			{
				_segments.Clear();
				if (_mContour.SegmentCount != 0)
				{
					GeneralContourSegmentIterator it = _mContour.CreateSegmentIterator( 0 );
					while (!it.IsEnd)
					{
						ContourSegment cs = null;

						// Arcs need the subclass so their midpoint and fraction can be bound;
						// every other type is copied from the raw iterator values.
						if (it.SegmentType == GeneralContourSegmentTypeConstants.EllipticalArcSegment)
						{
							cs = new EllipticalContourSegment( it.OwnedEllipticalArcSegmentIterator );
						}
						else
						{
							cs = new ContourSegment( it.SegmentType, it.StartFlags, it.StartX, it.StartY, it.EndX, it.EndY, it.EndFlags );
						}
						// The handler is attached only after construction, so the property events
						// raised inside the constructor do not reach the contour.
						cs.Changed += mySegment_Changed;
						_segments.Add( cs );
						it.MoveToNext();
					}
				}
			}

			/// <summary>
			/// Pushes a grid edit of one mirror entry into the contour. The entry's position in
			/// _segments gives the contour index.
			/// </summary>
			private void mySegment_Changed( object sender, ChangedEventArgs e )
			{
				// this is for when the grid has changed the segment, but not the contour.
				if (!_mContourOrGridFlag.InUse)
				{
					using (_mContourOrGridFlag.StartUsing())
					{
						ContourSegment seg = (ContourSegment)sender;

						// set the Iterator to the same type, and in the correct place
						GeneralContourSegmentIterator localit = _mContour.CreateSegmentIterator( _segments.IndexOf( seg ) );

						// when the start or end flags have changed, the segment is replaced.
						// Otherwise, just the points have changed.
						if ((e.StateFlags & ContourSegment.SfStartFlags) == 0 &&
						    ( e.StateFlags & ContourSegment.SfEndFlags ) == 0)
						{
							localit.StartX = seg.StartX;
							localit.StartY = seg.StartY;
							localit.EndX = seg.EndX;
							localit.EndY = seg.EndY;

							// do the ellipse stuff
							if (seg.SegmentType == GeneralContourSegmentTypeConstants.EllipticalArcSegment)
							{
								if (( e.StateFlags & EllipticalContourSegment.SfMidpointX ) != 0 || ( e.StateFlags & EllipticalContourSegment.SfMidpointY ) != 0 || ( e.StateFlags & EllipticalContourSegment.SfEllipseFraction ) != 0)
								// ellipse fraction or midpoint values changed - must be ellipse
								{
									EllipticalContourSegment ecs = seg as EllipticalContourSegment;
									if (ecs != null)
									{
										localit.OwnedEllipticalArcSegmentIterator.MidpointX = ecs.MidpointX;
										localit.OwnedEllipticalArcSegmentIterator.MidpointY = ecs.MidpointY;
										localit.OwnedEllipticalArcSegmentIterator.EllipseFraction = ecs.EllipseFraction;
									}
								}
							}
						}
						else if (seg.SegmentType == GeneralContourSegmentTypeConstants.LineSegment)
						{
							// flags changed - line segment
							_mContour.ReplaceSegmentWithLineSegment( localit, seg.StartFlags, seg.StartX, seg.StartY, seg.EndFlags, seg.EndX, seg.EndY );
						}
						else // flags changed - EllipticalArcSegment
						{
							// A flag change on an arc keeps the contour's current midpoint and
							// fraction and takes only flags and endpoints from the mirror entry.
							_mContour.ReplaceSegmentWithEllipticalArcSegment( localit, seg.StartFlags, seg.StartX, seg.StartY, localit.OwnedEllipticalArcSegmentIterator.MidpointX, localit.OwnedEllipticalArcSegmentIterator.MidpointY, seg.EndFlags, seg.EndX, seg.EndY, localit.OwnedEllipticalArcSegmentIterator.EllipseFraction );
						}
						// Re-reads the contour afterwards so the mirror shows what the contour
						// actually holds after the write.
						RefreshSegments();
					}
				}
			}

			/// <summary>
			/// Copies each contour segment into the mirror entry with the same index. The handler
			/// is detached during the copy so the property setters' Changed events do not write
			/// back into the contour; other listeners still get them. Contour segments beyond the
			/// mirror's length are skipped. Arc data is copied only when the entry is an
			/// EllipticalContourSegment and the contour segment is an arc; a plain ContourSegment
			/// whose type turns elliptical only has SegmentType updated.
			/// </summary>
			void RefreshSegments()
			{
				for (int i = 0; i < _mContour.SegmentCount; i++)
				{
					GeneralContourSegmentIterator fromContour = _mContour.CreateSegmentIterator( i );
					if (i < _segments.Count)
					{
						ContourSegment seg = (ContourSegment)_segments[i];
						seg.Changed -= mySegment_Changed;
						seg.StartX = fromContour.StartX;
						seg.EndX = fromContour.EndX;
						seg.StartY = fromContour.StartY;
						seg.EndY = fromContour.EndY;
						seg.StartFlags = fromContour.StartFlags;
						seg.EndFlags = fromContour.EndFlags;
						seg.SegmentType = fromContour.SegmentType;

						if (seg.SegmentType == GeneralContourSegmentTypeConstants.EllipticalArcSegment)
						{
							EllipticalContourSegment etls = seg as EllipticalContourSegment;
							if (etls != null && fromContour.SegmentType == GeneralContourSegmentTypeConstants.EllipticalArcSegment)
							{
								etls.MidpointX = fromContour.OwnedEllipticalArcSegmentIterator.MidpointX;
								etls.MidpointY = fromContour.OwnedEllipticalArcSegmentIterator.MidpointY;
								etls.EllipseFraction = fromContour.OwnedEllipticalArcSegmentIterator.EllipseFraction;
							}
						}
						seg.Changed += mySegment_Changed;
					}
				}
			}


			public void CopyTo( Array array, int index )
			{
				throw new Exception( "The method or operation is not implemented." );
			}

			/// <summary>
			/// Counts mirror entries; LoadSegments and the sync paths keep this equal to the
			/// contour's SegmentCount.
			/// </summary>
			public int Count
			{
				get { return _segments.Count; }
			}

			public bool IsSynchronized
			{
				get { throw new Exception( "The method or operation is not implemented." ); }
			}

			public new object SyncRoot
			{
				get { throw new Exception( "The method or operation is not implemented." ); }
			}

			#region ICollectionEvents<ContourSegment> Members

			/// <summary>
			/// Declared to satisfy ICollectionEvents; within this class only InsertedItem and
			/// RemovedItem are raised.
			/// </summary>
			public event EventHandler<EventArgs> Clearing;
			public event EventHandler<EventArgs> Cleared;
			public event EventHandler<CollectionInsertEventArgs<ContourSegment>> InsertingItem;
			public event EventHandler<CollectionInsertEventArgs<ContourSegment>> InsertedItem;
			public event EventHandler<CollectionMoveEventArgs> MovingItem;
			public event EventHandler<CollectionMoveEventArgs> MovedItem;
			public event EventHandler<CollectionRemoveEventArgs<ContourSegment>> RemovingItem;
			public event EventHandler<CollectionRemoveEventArgs<ContourSegment>> RemovedItem;
			public event EventHandler<CollectionReplaceEventArgs<ContourSegment>> ReplacingItem;
			public event EventHandler<CollectionReplaceEventArgs<ContourSegment>> ReplacedItem;

			#endregion
		}

		/// <summary>
		/// Change-notifying holder for one segment's endpoints, vertex flags and type. Each setter
		/// ignores an equal value and otherwise raises Changed carrying its own bit.
		/// mySegment_Changed can therefore test which field moved.
		/// </summary>
		private class ContourSegment : ChangedEventBase
		{
			/// <summary>
			/// One distinct bit per property (StartX 2, StartY 4, EndX 8, EndY 0x10, StartFlags
			/// 0x20, EndFlags 0x40, SegmentType 0x80); EllipticalContourSegment uses 0x100 to
			/// 0x400, so none overlap.
			/// </summary>
			public const long SfEndFlags = 0x40;
			public const long SfEndX = 8;
			public const long SfEndY = 0x10;
			public const long SfSegmentType = 0x80;
			public const long SfStartFlags = 0x20;
			public const long SfStartX = 2;
			public const long SfStartY = 4;
			protected const long Sf0 = 0x01;
			GeneralContourVertexConstants _mEndFlags;
			double _mEndX;
			double _mEndY;
			GeneralContourSegmentTypeConstants _mSegmentType;
			GeneralContourVertexConstants _mStartFlags;
			double _mStartX;
			double _mStartY;

			/// <summary>
			/// Both iterator overloads copy the same seven fields; the arc-iterator form lets
			/// EllipticalContourSegment chain to the base.
			/// </summary>
			public ContourSegment( GeneralContourSegmentIterator it ) : this( it.SegmentType, it.StartFlags, it.StartX, it.StartY, it.EndX, it.EndY, it.EndFlags )
			{
			}

			public ContourSegment( GeneralContourEllipticalArcSegmentIterator it ) : this( it.SegmentType, it.StartFlags, it.StartX, it.StartY, it.EndX, it.EndY, it.EndFlags )
			{
			}

			/// <summary>
			/// Assigns through the setters, so each non-default value raises Changed; no handler is
			/// attached yet at this point.
			/// </summary>
			public ContourSegment(
				GeneralContourSegmentTypeConstants segmentType,
				GeneralContourVertexConstants startFlags,
				double startX,
				double startY,
				double endX,
				double endY,
				GeneralContourVertexConstants endFlags )
			{
				StartX = startX;
				StartY = startY;
				EndX = endX;
				EndY = endY;
				StartFlags = startFlags;
				EndFlags = endFlags;
				SegmentType = segmentType;
			}

			public GeneralContourVertexConstants EndFlags
			{
				get
				{
					return _mEndFlags;
				}
				set
				{
					// All setters compare before assigning, which keeps RefreshSegments from
					// raising events for fields that did not change; the comparison is exact, so
					// any double difference counts.
					if (value == _mEndFlags)
						return;
					_mEndFlags = value;
					ChangedEventArgs e = new ChangedEventArgs( SfEndFlags );
					OnChanged( e );
				}
			}

			public double EndX
			{
				get
				{
					return _mEndX;
				}
				set
				{
					if (value == _mEndX)
						return;
					_mEndX = value;
					ChangedEventArgs e = new ChangedEventArgs( SfEndX );
					OnChanged( e );
				}
			}

			public double EndY
			{
				get
				{
					return _mEndY;
				}
				set
				{
					if (value == _mEndY)
						return;
					_mEndY = value;
					ChangedEventArgs e = new ChangedEventArgs( SfEndY );
					OnChanged( e );
				}
			}

			public GeneralContourSegmentTypeConstants SegmentType
			{
				get
				{
					return _mSegmentType;
				}
				set
				{
					if (value == _mSegmentType)
						return;
					_mSegmentType = value;
					ChangedEventArgs e = new ChangedEventArgs( SfSegmentType );
					OnChanged( e );
				}
			}

			public GeneralContourVertexConstants StartFlags
			{
				get
				{
					return _mStartFlags;
				}
				set
				{
					if (value == _mStartFlags)
						return;
					_mStartFlags = value;
					ChangedEventArgs e = new ChangedEventArgs( SfStartFlags );
					OnChanged( e );
				}
			}

			public double StartX
			{
				get
				{
					return _mStartX;
				}
				set
				{
					if (value == _mStartX)
						return;
					_mStartX = value;
					ChangedEventArgs e = new ChangedEventArgs( SfStartX );
					OnChanged( e );
				}
			}

			public double StartY
			{
				get
				{
					return _mStartY;
				}
				set
				{
					if (value == _mStartY)
						return;
					_mStartY = value;
					ChangedEventArgs e = new ChangedEventArgs( SfStartY );
					OnChanged( e );
				}
			}
		}

		/// <summary>
		/// Adds the arc midpoint and ellipse fraction, each with its own change bit, on top of the
		/// endpoint data.
		/// </summary>
		private class EllipticalContourSegment : ContourSegment
		{
			public const long SfEllipseFraction = 0x400;
			public const long SfMidpointX = 0x100;
			public const long SfMidpointY = 0x200;
			double _mEllipseFraction;
			double _mMidpointX;
			double _mMidpointY;

			/// <summary>
			/// The base constructor copies endpoints, flags and type; the arc-only values are then
			/// read from the same iterator.
			/// </summary>
			public EllipticalContourSegment( GeneralContourEllipticalArcSegmentIterator it ) : base( it )
			{
				MidpointX = it.MidpointX;
				MidpointY = it.MidpointY;
				EllipseFraction = it.EllipseFraction;
			}

			public double EllipseFraction
			{
				get
				{
					return _mEllipseFraction;
				}
				set
				{
					if (value == _mEllipseFraction)
						return;
					_mEllipseFraction = value;
					ChangedEventArgs e = new ChangedEventArgs( SfEllipseFraction );
					OnChanged( e );
				}
			}

			public double MidpointX
			{
				get
				{
					return _mMidpointX;
				}
				set
				{
					if (value == _mMidpointX)
						return;
					_mMidpointX = value;
					ChangedEventArgs e = new ChangedEventArgs( SfMidpointX );
					OnChanged( e );
				}
			}

			public double MidpointY
			{
				get
				{
					return _mMidpointY;
				}
				set
				{
					if (value == _mMidpointY)
						return;
					_mMidpointY = value;
					ChangedEventArgs e = new ChangedEventArgs( SfMidpointY );
					OnChanged( e );
				}
			}
		}

		/// <summary>
		/// The edit grid typed to ContourSegment rows.
		/// </summary>
		private class GeneralContourEditGrid : EditGrid<ContourSegment>
		{
			public GeneralContourEditGrid() : this( false, false )
			{
			}

			/// <summary>
			/// The base always receives false for its first argument; subjectInUse and queuing are
			/// applied through the properties after base construction.
			/// </summary>
			public GeneralContourEditGrid( bool subjectInUse, bool enableDelegateQueuing ) :
				base( false, enableDelegateQueuing, true )
			{
				EnableDelegateQueuing = enableDelegateQueuing;
				SubjectInUse = subjectInUse;
			}
		}

		#endregion Classes

        #region Instance Delegates

        /// <summary>
        /// Used to queue highlight release and request on the property provider's loop-safe queue
        /// when the subject is in use.
        /// </summary>
        private delegate void HighlightRelinquishDelegate( IGraphicHighlight highlightProvider );
        private delegate void HighlightRequestDelegate( IGraphicHighlight highlightProvider );
        /// <summary>
        /// Signature of SegmentSelectionChanged, raised at the end of every grid selection change.
        /// </summary>
        public delegate void SelectionChangedEventHandler();

        #endregion Instance Delegates

        #region Instance Fields

        /// <summary>
        /// Mask tested in SubjectValuesChanged; when any of its bits is set, Interactive and
        /// GraphicDOFEnable are re-read and enablement is recomputed.
        /// </summary>
        private const long SfEnablementStateFlags = 0x88020;
        /// <summary>
        /// Bit tested in SubjectValuesChanged to mirror the subject's HighlightIndex into the grid
        /// selection.
        /// </summary>
        private const long SfHighlightIndex = 0x80000000;

        /// <summary>
        /// Held while RefreshSegmentTypeEditor sets the combo, so that programmatic change does not
        /// run the segment-replacement logic.
        /// </summary>
        private readonly InUseFlag _segmentTypeComboInUse = new InUseFlag();

        /// <summary>
        /// True during construction and InitializeFromSubject; while set, mCGV_SelectionChanged
        /// does not touch the mirror selection or the geometry panel.
        /// </summary>
        private bool _initializing;
		private readonly DataGridView _mCgv;
		private Color _mDfltBackColor;
		private Color _mDfltForColor;
		private readonly GridViewComboBoxColumn _mEndFlags;
		private readonly GridViewNumericUpDownColumn _mEndX;
		private readonly GridViewNumericUpDownColumn _mEndY;
		/// <summary>
		/// Cached from the subject and used by SetupEnablement; refreshed in InitializeFromSubject
		/// and on matching subject changes.
		/// </summary>
		private GeneralContourDOFConstants _mGraphicDofEnable;
		private bool _mInteractive;
		private readonly GridViewComboBoxColumn _mStartFlags;
		private readonly GridViewNumericUpDownColumn _mStartX;
		private readonly GridViewNumericUpDownColumn _mStartY;
		private readonly DataGridViewTextBoxColumn _mTxtN;
		/// <summary>
		/// The current mirror; null until the first non-null subject, and replaced on each later
		/// one.
		/// </summary>
		private ContourPrivate _oPrivate;
		private ContourSegment _selectedSegment;

		#endregion Instance Fields

		#region Instance Constructors

		public GeneralContourEdit(): this( false, false )
		{}

		/// <summary>
		/// InitializeComponent must run first because everything below uses its controls. The seven
		/// grid columns are created here and inserted at fixed positions 0 to 6.
		/// mCGV_CurrentCellChanged relies on the start flags being at index 1 and the end flags at
		/// index 6.
		/// </summary>
		public GeneralContourEdit( bool subjectInUse, bool enableDelegateQueuing )
            :
			base( subjectInUse, enableDelegateQueuing, true )
		{
			_initializing = true;

			InitializeComponent();

			// The grid and the space-name child share this control's queuing and in-use settings
			// and are registered with it.
			cogContourEditGrid.EnableDelegateQueuing = EnableDelegateQueuing;
			cogContourEditGrid.SubjectInUse = SubjectInUse;
			RegisterComponent( cogContourEditGrid );

			ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = EnableDelegateQueuing;
			ctrlSelectedSpaceNameEdit.SubjectInUse = SubjectInUse;
			RegisterComponent( ctrlSelectedSpaceNameEdit );

			_mTxtN = new DataGridViewTextBoxColumn();
			_mStartX = new GridViewNumericUpDownColumn();
			_mStartY = new GridViewNumericUpDownColumn();
			_mEndX = new GridViewNumericUpDownColumn();
			_mEndY = new GridViewNumericUpDownColumn();
			_mStartFlags = new GridViewComboBoxColumn();
			_mEndFlags = new GridViewComboBoxColumn();

			// do not allow add or remove since graph overhead is not handled:
			cogContourEditGrid.ForceDisableToolStrip = true;
			_mCgv = cogContourEditGrid.DataGridView;

			//	Initialize the DataGridView.
			_mCgv.RowHeadersVisible = false; //don't need it, as row-resizing is disabled now
			_mCgv.RowTemplate.MinimumHeight = 20; //get grid rows to accept any custom height, including height=20
			_mCgv.RowTemplate.Resizable = DataGridViewTriState.False; //disable row resizing
			// Columns are defined by hand and bound by their Path to ContourSegment properties.
			_mCgv.AutoGenerateColumns = false;
			_mCgv.MultiSelect = false; //disables row multi-select
			_mCgv.ShowCellToolTips = false;
			_mCgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect; //hides the current cell selection since we see the full row selection
			_mCgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			_mCgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			_mCgv.ColumnHeadersHeight = 16; //reduce height because of minimum-bound issues with column header text height

			_mCgv.Columns.Insert( 0, _mTxtN );
			_mCgv.Columns.Insert( 1, _mStartFlags );
			_mCgv.Columns.Insert( 2, _mStartX );
			_mCgv.Columns.Insert( 3, _mStartY );
			_mCgv.Columns.Insert( 4, _mEndX );
			_mCgv.Columns.Insert( 5, _mEndY );
			_mCgv.Columns.Insert( 6, _mEndFlags );
			// Row and selection handlers keep row numbers, the selected row, and the subject's
			// HighlightIndex in step.
			_mCgv.RowsAdded += mCGV_RowsAdded;
			_mCgv.RowsRemoved += mCGV_RowsRemoved;
			_mCgv.SelectionChanged += mCGV_SelectionChanged;
			_mCgv.EnabledChanged += mCGV_EnabledChanged;

			_mTxtN.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			_mTxtN.Resizable = DataGridViewTriState.False;
			_mTxtN.SortMode = DataGridViewColumnSortMode.NotSortable;
			_mTxtN.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			_mTxtN.ReadOnly = true;
			// The number column borrows the row-header style, so it looks like a header rather
			// than an editable cell.
			_mTxtN.DefaultCellStyle = _mCgv.RowHeadersDefaultCellStyle;
			_mTxtN.CellTemplate.Style.ForeColor = SystemColors.ControlText;
			_mTxtN.CellTemplate.Style.BackColor = SystemColors.Control;
			_mTxtN.CellTemplate.Style.SelectionBackColor = SystemColors.Control;
			_mTxtN.CellTemplate.Style.SelectionForeColor = SystemColors.ControlText;
			_mTxtN.HeaderText = Properties.Resources.RkSegmentNumHeader;
			_mTxtN.HeaderCell.ToolTipText = Properties.Resources.RkSegmentNumToolTip;

			_mStartX.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			_mStartX.ValueType = typeof ( double );
			// The numeric columns accept the full double range; no clamping is done here.
			_mStartX.Minimum = double.MinValue;
			_mStartX.Maximum = double.MaxValue;
			_mStartX.Width = 80;
			_mStartX.Resizable = DataGridViewTriState.True;
			_mStartX.Electric = true;
			_mStartX.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
			_mStartX.ElectricIconHidden = false;
			_mStartX.ElectricIconPadding = 0;
			_mStartX.HeaderText = Properties.Resources.RkContourGridStartXHeader;
			// Path names the ContourSegment property this column reads and writes.
			_mStartX.Path = "StartX";
			// Queue mode defers edits made while the subject is in use rather than dropping them.
			_mStartX.SubjectInUseMode = SubjectInUseModeConstants.Queue;
			_mStartX.ToolTipText = Properties.Resources.RkContourGridStartXToolTip;

			// get these colors now that the View has assigned colors to this CellTemplate
			// Get the user's settings
			_mDfltForColor = _mStartX.CellTemplate.Style.ForeColor;
			_mDfltBackColor = _mStartX.CellTemplate.Style.BackColor;

			_mStartY.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			_mStartY.ValueType = typeof ( double );
			_mStartY.Minimum = double.MinValue;
			_mStartY.Maximum = double.MaxValue;
			_mStartY.Width = 80;
			_mStartY.Resizable = DataGridViewTriState.True;
			_mStartY.Electric = true;
			_mStartY.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
			_mStartY.ElectricIconHidden = false;
			_mStartY.ElectricIconPadding = 0;
			_mStartY.HeaderText = Properties.Resources.RkContourGridStartYHeader;
			_mStartY.Path = "StartY";
			_mStartY.SubjectInUseMode = SubjectInUseModeConstants.Queue;
			_mStartY.ToolTipText = Properties.Resources.RkContourGridStartYToolTip;

			_mEndX.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			_mEndX.ValueType = typeof ( double );
			_mEndX.Minimum = double.MinValue;
			_mEndX.Maximum = double.MaxValue;
			_mEndX.Width = 80;
			_mEndX.Resizable = DataGridViewTriState.True;
			_mEndX.Electric = true;
			_mEndX.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
			_mEndX.ElectricIconHidden = false;
			_mEndX.ElectricIconPadding = 0;
			_mEndX.HeaderText = Properties.Resources.RkContourGridEndXHeader;
			_mEndX.Path = "EndX";
			_mEndX.SubjectInUseMode = SubjectInUseModeConstants.Queue;
			_mEndX.ToolTipText = Properties.Resources.RkContourGridEndXToolTip;

			_mEndY.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			_mEndY.ValueType = typeof ( double );
			_mEndY.Minimum = double.MinValue;
			_mEndY.Maximum = double.MaxValue;
			_mEndY.Width = 80;
			_mEndY.Resizable = DataGridViewTriState.True;
			_mEndY.Electric = true;
			_mEndY.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
			_mEndY.ElectricIconHidden = false;
			_mEndY.ElectricIconPadding = 0;
			_mEndY.HeaderText = Properties.Resources.RkContourGridEndYHeader;
			_mEndY.Path = "EndY";
			_mEndY.SubjectInUseMode = SubjectInUseModeConstants.Queue;
			_mEndY.ToolTipText = Properties.Resources.RkContourGridEndYToolTip;

			_mStartFlags.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			// Flag columns are string-typed combos; their Tag holds a Hashtable mapping vertex
			// flag values to display text.
			_mStartFlags.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			_mStartFlags.ValueType = typeof ( string );
			_mStartFlags.Width = 80;
			_mStartFlags.Resizable = DataGridViewTriState.True;
			_mStartFlags.Electric = true;
			_mStartFlags.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
			_mStartFlags.ElectricIconHidden = false;
			_mStartFlags.ElectricIconPadding = 0;
			_mStartFlags.HeaderText = Properties.Resources.RkContourGridStartFlagsHeader;
			_mStartFlags.Path = "StartFlags";
			_mStartFlags.SubjectInUseMode = SubjectInUseModeConstants.Queue;
			_mStartFlags.ToolTipText = Properties.Resources.RkContourGridStartFlagsToolTip;
			_mStartFlags.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

			// Starts with the full option table; mCGV_CurrentCellChanged replaces it per cell with
			// a filtered table.
			_mStartFlags.CellTemplate.Tag = GenerateLocalizedEnumHashTable_Start();

			_mEndFlags.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			_mEndFlags.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			_mEndFlags.ValueType = typeof ( string );
			_mEndFlags.Width = 80;
			_mEndFlags.Resizable = DataGridViewTriState.True;
			_mEndFlags.Electric = true;
			_mEndFlags.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
			_mEndFlags.ElectricIconHidden = false;
			_mEndFlags.ElectricIconPadding = 0;
			_mEndFlags.HeaderText = Properties.Resources.RkContourGridEndFlagsHeader;
			_mEndFlags.Path = "EndFlags";
			_mEndFlags.SubjectInUseMode = SubjectInUseModeConstants.Queue;
			_mEndFlags.ToolTipText = Properties.Resources.RkContourGridEndFlagsToolTip;
			_mEndFlags.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			_mEndFlags.CellTemplate.Tag = GenerateLocalizedEnumHashTable_End();
			_mCgv.CurrentCellChanged += mCGV_CurrentCellChanged;

			SetUpAddMenu();

			BtnFitInImage.Text = Properties.Resources.RkConContourFitInImage;
			mToolTips.SetToolTip( BtnFitInImage, Properties.Resources.RkConContourTipFitInImage );

			InitializeSegmentTypeCombo();
			LoadLocalizedCaptions();

			// Set last so the in-use state applies to the fully built control.
			SubjectInUse = subjectInUse;

			_initializing = false;
		}

		#endregion Instance Constructors

		#region Instance Events

		/// <summary>
		/// Raised after the grid selection has been pushed to HighlightIndex and the geometry
		/// panel.
		/// </summary>
		public event SelectionChangedEventHandler SegmentSelectionChanged;

		#endregion Instance Events

		#region Instance Properties

		/// <summary>
		/// Typed view of the base subject; setting it runs the base subject-change sequence,
		/// including OnSubjectChanging and OnSubjectChanged below.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public GeneralContour Subject
		{
			get
			{
				return (GeneralContour)GetSubject();
			}
			set
			{
				SetSubject( value );
			}
		}

		#endregion Instance Properties

        #region Instance Methods

        /// <summary>
        /// With no subject, the grid's mirror is disposed and detached. Otherwise a fresh
        /// ContourPrivate is built and bound, and the current cell is cleared. Interactive and DOF
        /// settings are cached. _initializing is held around this so selection events raised during
        /// binding do not update the panel.
        /// </summary>
        protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			_initializing = true;

			if (Subject == null)
			{
				if (cogContourEditGrid.Subject != null)
				{
					( (IDisposable)cogContourEditGrid.Subject ).Dispose();
					cogContourEditGrid.Subject = null;
				}
			}
			else
			{
				_oPrivate = new ContourPrivate( Subject );
				cogContourEditGrid.SetSubjectAndInitialize( _oPrivate );
				cogContourEditGrid.DataGridView.CurrentCell = null;
				_mInteractive = ( Subject as GraphicInteractiveBase ).Interactive;
				_mGraphicDofEnable = Subject.GraphicDOFEnable;
			}

			SetupControl();
			_initializing = false;
		}

		/// <summary>
		/// Does nothing without both a subject and an image.
		/// </summary>
		protected override void OnFitToImage()
		{
			if (Subject == null)
			{
				return;
			}
			if (Image == null)
			{
				return;
			}
			Subject.FitToImage( Image, .5, .5 );
		}

		protected override void OnHideFitInImageChanged()
		{
			SetupControl();
		}

		protected override void OnHideSelectedSpaceNameChanged()
		{
			SetupControl();
		}

		/// <summary>
		/// The image is passed to the space-name child and may change whether Fit In Image is
		/// enabled.
		/// </summary>
		protected override void OnImageChanged()
		{
			ctrlSelectedSpaceNameEdit.Image = Image;
			SetupEnablement();
		}

		protected override void OnReadOnlyChanged()
		{
			SetupEnablement();
		}

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			SetupEnablement();
		}

		protected override void SubjectValuesChanged( object sender, ChangedEventArgs e )
		{
			base.SubjectValuesChanged( sender, e );

			if (( e.StateFlags & SfEnablementStateFlags ) != 0)
			{
				_mInteractive = ( Subject as GraphicInteractiveBase ).Interactive;
				_mGraphicDofEnable = Subject.GraphicDOFEnable;
				SetupEnablement();
			}

			//CV - Tool is highlighting, we're in its process so highlight the same item
			if ( ( e.StateFlags & SfHighlightIndex ) != 0)
			{
				// FindRow returns null for -1 or an index beyond the rows, in which case all
				// selection is cleared.
				DataGridViewRow row = FindRow( Subject.HighlightIndex );
				if (row != null)
				{
					row.Selected = true;
				}
				else
				{
					_mCgv.ClearSelection();
				}
			}
		}

        #endregion Instance Methods

        #region Event Handling

        /// <summary>
        /// Insert places the new segment before the highlighted one; append uses SegmentCount with
        /// a null next. An insert with no highlight (-1) also ends with a null next and appends.
        /// The mirror row appears through the contour's SegmentAdded event, not here.
        /// </summary>
        private void AddSegment( GeneralContourSegmentTypeConstants segmentType, bool insert )
		{
			int i = insert ? Subject.HighlightIndex : Subject.SegmentCount;


			// Inserting before a segment whose start is Connected would split a connected chain,
			// so it is refused with a message.
			if (insert && i != -1 && Subject.CreateSegmentIterator( i ).StartFlags == GeneralContourVertexConstants.Connected)
			{
				MessageBox.Show( Properties.Resources.RkCannotInsertBetweenTwoConnectedSegments );
				return;
			}

			// i == 0 is an insert that will insert at the beginning of the contour
			GeneralContourSegmentIterator next = null;

			// Placeholder geometry: a line from (20.5, 20.5) to (40.5, 40.5), or an arc with the
			// same ends, midpoint (20.5, 40.5) and fraction 0.5.
			const double x = 20.5;
			const double y = 40.5;

			if (insert && i != -1)
			{
				next = Subject.CreateSegmentIterator( i );
			}

			switch (segmentType)
			{
				case GeneralContourSegmentTypeConstants.LineSegment:
					Subject.AddLineSegment( next, GeneralContourVertexConstants.None, x, x, GeneralContourVertexConstants.None, y, y );
					break;
				default: //GeneralContourSegmentTypeConstants.EllipticalArcSegment
					Subject.AddEllipticalArcSegment( next, GeneralContourVertexConstants.None, x, x, x, y, GeneralContourVertexConstants.None, y, y, .5 );
					break;
			}
		}

		private void AppendEllipticalArc( object sender, EventArgs e )
		{
			AddSegment( GeneralContourSegmentTypeConstants.EllipticalArcSegment, false );
		}

		private void AppendLineSegment( object sender, EventArgs e )
		{
			AddSegment( GeneralContourSegmentTypeConstants.LineSegment, false );
		}

		/// <summary>
		/// Replaces the highlighted contour segment with one of the chosen type, keeping its
		/// endpoints and flags. Index 1 means arc and anything else means line, matching
		/// InitializeSegmentTypeCombo. Ignored while RefreshSegmentTypeEditor sets the combo.
		/// </summary>
		private void cbSegmentType_SelectedIndexChanged( object sender, EventArgs e )
		{
			if (!_segmentTypeComboInUse.InUse)
			{
				GeneralContourSegmentTypeConstants newSegmentType = GeneralContourSegmentTypeConstants.LineSegment;
				if (cbSegmentType.SelectedIndex == 1)
				{
					newSegmentType = GeneralContourSegmentTypeConstants.EllipticalArcSegment;
				}

				GeneralContourSegmentIterator localit = Subject.CreateSegmentIterator( Subject.HighlightIndex );

				if (newSegmentType == GeneralContourSegmentTypeConstants.EllipticalArcSegment)
				{
					double sx = localit.StartX;
					double sy = localit.StartY;
					double ex = localit.EndX;
					double ey = localit.EndY;
					// The new arc's midpoint is the chord midpoint shifted by the half-chord
					// rotated a quarter turn. Example: start (0, 0), end (10, 0) gives mx 5, my 0,
					// x 5, y 0, so the midpoint is (5, 5).
					double mx = ( sx + ex ) / 2;
					double my = ( sy + ey ) / 2;

					double x = mx - sx;
					double y = -1 * ( my - sy );

					double x2 = x;
					double x3 = mx + y;
					double y3 = my + x2;

					Subject.ReplaceSegmentWithEllipticalArcSegment( localit, localit.StartFlags, sx, sy, x3, y3, localit.EndFlags, ex, ey, .5 );
				}
				else
				{
					Subject.ReplaceSegmentWithLineSegment( localit, localit.StartFlags, localit.StartX, localit.StartY, localit.EndFlags, localit.EndX, localit.EndY );
				}

				// After the replace, the mirror entry may be of the wrong class, for instance a
				// ContourSegment for an arc. So when the contour now holds the requested type, the
				// entry is swapped for a matching object and refreshed.
				GeneralContourSegmentIterator it = Subject.CreateSegmentIterator( Subject.HighlightIndex );
				if (newSegmentType == GeneralContourSegmentTypeConstants.LineSegment
				    && it.SegmentType == GeneralContourSegmentTypeConstants.LineSegment)
				{
					_oPrivate.SetSelected( Subject.HighlightIndex );
					_oPrivate.Selected = new ContourSegment( it );
					_oPrivate.ContourSegmentsChanged( _oPrivate.Selected, new SegmentsChangedEventArgs( Subject.HighlightIndex, Subject.HighlightIndex ) );
				}

				if (newSegmentType == GeneralContourSegmentTypeConstants.EllipticalArcSegment
				    && it.SegmentType == GeneralContourSegmentTypeConstants.EllipticalArcSegment)
				{
					_oPrivate.SetSelected( Subject.HighlightIndex );
					_oPrivate.Selected = new EllipticalContourSegment( it.OwnedEllipticalArcSegmentIterator );
					_oPrivate.ContourSegmentsChanged( _oPrivate.Selected, new SegmentsChangedEventArgs( Subject.HighlightIndex, Subject.HighlightIndex ) );
				}

				// Re-runs the selection logic so the panel binds to the new mirror object and
				// shows or hides the arc fields.
				mCGV_SelectionChanged( sender, e );
			}
		}

		/// <summary>
		/// Row index equals segment index; out of range gives null.
		/// </summary>
		private DataGridViewRow FindRow( int segment )
		{
			return segment >= 0 && segment < _mCgv.Rows.Count ? _mCgv.Rows[segment] : null;
		}

		/// <summary>
		/// Offers Connected only when a next row exists and its start is not Closed. Offers Closed
		/// only when this is not the first row, this segment starts Connected, and the previous
		/// segment's start is not None. None is always offered. The table is empty with no current
		/// cell.
		/// </summary>
		private Hashtable GenerateFilteredEnumHashTable_End()
		{
			Hashtable enumValues = new Hashtable();

			if (_mCgv.CurrentCell != null)
			{
				GeneralContourSegmentIterator it = Subject.CreateSegmentIterator( _mCgv.CurrentCell.RowIndex );
				//check to see if we should have the connect option
				if (_mCgv.CurrentCell.RowIndex < _mCgv.RowCount - 1)
				{
					if (Subject.CreateSegmentIterator( _mCgv.CurrentCell.RowIndex + 1 ).StartFlags != GeneralContourVertexConstants.Closed)
					//if the next segment is the last start flag, we can't add more to it
					{
						enumValues.Add( GeneralContourVertexConstants.Connected, Properties.Resources.RkEndConnected );
					}
				}

				//check to see if we should have the close option
				if (_mCgv.CurrentCell.RowIndex > 0)
				{
					if (it.StartFlags == GeneralContourVertexConstants.Connected)
					{
						if (Subject.CreateSegmentIterator( _mCgv.CurrentCell.RowIndex - 1 ).StartFlags != GeneralContourVertexConstants.None)
						//if the previous segment is the first segment, we can't add anymore to it
						{
							enumValues.Add( GeneralContourVertexConstants.Closed, Properties.Resources.RkEndClosed );
						}
					}
				}

				enumValues.Add( GeneralContourVertexConstants.None, Properties.Resources.RkFlagNone );
			}

			return enumValues;
		}

		/// <summary>
		/// Mirror of the end-flag filter: Connected needs a previous row whose end is not Closed;
		/// Closed needs a next row, this segment ending Connected, and the next segment's end not
		/// None.
		/// </summary>
		private Hashtable GenerateFilteredEnumHashTable_Start()
		{
			Hashtable enumValues = new Hashtable();

			if (_mCgv.CurrentCell != null)
			{
				GeneralContourSegmentIterator it = Subject.CreateSegmentIterator( _mCgv.CurrentCell.RowIndex );
				//check to see if we should have the connect option
				if (_mCgv.CurrentCell.RowIndex > 0)
				{
					if (Subject.CreateSegmentIterator( _mCgv.CurrentCell.RowIndex - 1 ).EndFlags != GeneralContourVertexConstants.Closed)
					//if the previous segment is the last end flag, we can't add more to it
					{
						enumValues.Add( GeneralContourVertexConstants.Connected, Properties.Resources.RkStartConnected );
					}
				}

				//check to see if we should have the close option
				if (_mCgv.CurrentCell.RowIndex < _mCgv.RowCount - 1)
				{
					if (it.EndFlags == GeneralContourVertexConstants.Connected)
					{
						if (Subject.CreateSegmentIterator( _mCgv.CurrentCell.RowIndex + 1 ).EndFlags != GeneralContourVertexConstants.None)
						//if the next segment is the last segment, we can't add anymore to it
						{
							enumValues.Add( GeneralContourVertexConstants.Closed, Properties.Resources.RkStartClosed );
						}
					}
				}
				enumValues.Add( GeneralContourVertexConstants.None, Properties.Resources.RkFlagNone );
			}
			return enumValues;
		}

		/// <summary>
		/// The unfiltered option tables used as the flag columns' templates.
		/// </summary>
		private object GenerateLocalizedEnumHashTable_End()
		{
			Hashtable enumValues = new Hashtable();
			enumValues.Add( GeneralContourVertexConstants.Connected, Properties.Resources.RkEndConnected );
			enumValues.Add( GeneralContourVertexConstants.Closed, Properties.Resources.RkEndClosed );
			enumValues.Add( GeneralContourVertexConstants.None, Properties.Resources.RkFlagNone );
			return enumValues;
		}

		private Hashtable GenerateLocalizedEnumHashTable_Start()
		{
			Hashtable enumValues = new Hashtable();
			enumValues.Add( GeneralContourVertexConstants.Connected, Properties.Resources.RkStartConnected );
			enumValues.Add( GeneralContourVertexConstants.Closed, Properties.Resources.RkStartClosed );
			enumValues.Add( GeneralContourVertexConstants.None, Properties.Resources.RkFlagNone );
			return enumValues;
		}

		/// <summary>
		/// Item order sets the indexes tested elsewhere: 0 is line and 1 is arc. The handler is
		/// attached only after the items are added.
		/// </summary>
		private void InitializeSegmentTypeCombo()
		{
			cbSegmentType.AddItems( Properties.Resources.RkLineSegment, (int)GeneralContourSegmentTypeConstants.LineSegment );
			cbSegmentType.AddItems( Properties.Resources.RkEllipticalArc, (int)GeneralContourSegmentTypeConstants.EllipticalArcSegment );
			cbSegmentType.SelectedIndexChanged += cbSegmentType_SelectedIndexChanged;
		}

		private void InsertEllipticalArc( object sender, EventArgs e )
		{
			AddSegment( GeneralContourSegmentTypeConstants.EllipticalArcSegment, true );
		}

		private void InsertLineSegment( object sender, EventArgs e )
		{
			AddSegment( GeneralContourSegmentTypeConstants.LineSegment, true );
		}

		private void LoadLocalizedCaptions()
		{
			// start stuff
			lblStartX.Text = Properties.Resources.RkStartX;
			lblStartY.Text = Properties.Resources.RkStartY;
			lblEndX.Text = Properties.Resources.RkEndX;
			lblEndY.Text = Properties.Resources.RkEndY;
			lblMidX.Text = Properties.Resources.RkMidX;
			lblMidY.Text = Properties.Resources.RkMidY;
			lblEllipFrac.Text = Properties.Resources.RkEllipseFraction;
			lblSegmentType.Text = Properties.Resources.RkSegmentType;
            gbSegmentGeometry.Text = Properties.Resources.RkSegmentGeometry;
        }
        private void mCGV_CurrentCellChanged( object sender, EventArgs e )
		{
			// ElectricProvider asks for the enum display string while still checking for validation of the string,
			// so we create a new hashtable everytime we change rows such that we don't get conflicting options.
			// i.e. User selects "End Connected", CV checks to see the text for the new selected value - if it only reads
			// "End Connected", then if it already has that text for another cell it will revert to the old text and will not
			// allow the change.

			if (_mCgv.CurrentCell != null)
			{
				// Column 1 is start flags and column 6 is end flags, per the insertion order in
				// the constructor.
				if (_mCgv.CurrentCell.ColumnIndex == 1)
				{
					GridViewComboBoxCell column = _mCgv.CurrentCell as GridViewComboBoxCell;
					if (column != null)
					{
						column.Tag = GenerateFilteredEnumHashTable_Start();
					}
				}

				if (_mCgv.CurrentCell.ColumnIndex == 6)
				{
					GridViewComboBoxCell column = _mCgv.CurrentCell as GridViewComboBoxCell;
					if (column != null)
					{
						column.Tag = GenerateFilteredEnumHashTable_End();
					}
				}
			}
		}

		private void mCGV_EnabledChanged( object sender, EventArgs e )
		{
			// Probably unnecessary, but called to remove possible Disabling artifacts from mCGV.
			if (_mCgv.Enabled)
			{
				_mCgv.Invalidate();
			}
		}

		/// <summary>
		/// Renumbers all rows, then selects the new row and makes it current, so a newly added
		/// segment becomes the highlighted one.
		/// </summary>
		private void mCGV_RowsAdded( object sender, DataGridViewRowsAddedEventArgs e )
		{
			PopulateRowNumbers();
			_mCgv.Rows[e.RowIndex].Resizable = DataGridViewTriState.False;
			_mCgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

			if (!_mCgv.Rows[e.RowIndex].Selected)
			{
				_mCgv.Rows[e.RowIndex].Selected = true;
			}

			_mCgv.CurrentCell = _mCgv[0, e.RowIndex];
		}

		/// <summary>
		/// Selects the row now at the removed index, or the one before it when the last row was
		/// removed; e.g. removing row 3 of 4 leaves RowCount 3, so row 2 is selected.
		/// </summary>
		private void mCGV_RowsRemoved( object sender, DataGridViewRowsRemovedEventArgs e )
		{
			PopulateRowNumbers();
			_mCgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

			if (_mCgv.RowCount > 0)
			{
				int row = e.RowIndex == _mCgv.RowCount ? e.RowIndex - 1 : e.RowIndex;
				if (!_mCgv.Rows[row].Selected)
				{
					_mCgv.Rows[row].Selected = true;
				}
				_mCgv.CurrentCell = _mCgv[0, row];
			}
		}

		/// <summary>
		/// The first selected row, or -1, becomes HighlightIndex. It is written only when it
		/// differs.
		/// </summary>
		private void mCGV_SelectionChanged( object sender, EventArgs e )
		{
			if (Subject == null)
			{
				return;
			}

			// Changing HighlightIndex during a selection change seems to cause problems at shut-down, perhaps due to its interaction with GeometricGraphic.Finalize()
			// This addresses Bug Report 4463.
			int i = _mCgv.SelectedRows.Count > 0 ? _mCgv.SelectedRows[0].Index : -1;
			if (Subject.HighlightIndex != i)
			{
				Subject.HighlightIndex = i;
			}

			// set the selected geometry.
			SetupMoveUpDownEnablement();

			if (!_initializing)
			{
				_oPrivate.SetSelected( Subject.HighlightIndex );

				RefreshSegmentTypeEditor();
			}

			if (SegmentSelectionChanged != null)
			{
				SegmentSelectionChanged();
			}
		}

		// Numbers the rows of the contour grid.
		private void PopulateRowNumbers()
		{
			// Row labels are zero-based, matching segment indexes.
			int rows = _mCgv.RowCount;
			for (int n = 0; n < rows; n++)
			{
				_mCgv.Rows[n].Cells[0].Value = n.ToString();
			}
		}

		/// <summary>
		/// Skipped while the property provider's subject is in use. With a highlight, the combo is
		/// set under its guard and the panel binds to the selected mirror entry, with arc-only
		/// fields shown for non-line segments. Without a highlight, both subjects are cleared.
		/// </summary>
		private void RefreshSegmentTypeEditor()
		{
			if (!mPropertyProvider.SubjectInUse)
			{
				if (Subject.HighlightIndex != -1)
				{
					GeneralContourSegmentIterator it = Subject.CreateSegmentIterator( Subject.HighlightIndex );
					if (it != null && !it.IsEnd)
					{
						using (_segmentTypeComboInUse.StartUsing())
						{
							cbSegmentType.Subject = _oPrivate.Selected;
							if (it.SegmentType == GeneralContourSegmentTypeConstants.LineSegment)
							{
								cbSegmentType.SelectedIndex = 0;
							}
							else
							{
								cbSegmentType.SelectedIndex = 1;
							}
						}
						if (it.SegmentType == GeneralContourSegmentTypeConstants.LineSegment)
						{
							mPropertyProvider.Subject = _oPrivate.Selected;
							ShowElliptcalArcOnlyControls( false );
						}
						else
						{
							mPropertyProvider.Subject = _oPrivate.Selected;
							ShowElliptcalArcOnlyControls( true );
						}
					}
				}
				else
				{
					mPropertyProvider.Subject = null;
					cbSegmentType.Subject = null;
				}
			}
		}

		/// <summary>
		/// Builds the grid's add menu: insert or append, each for a line or an arc, all routed
		/// through AddSegment.
		/// </summary>
		private void SetUpAddMenu()
		{
			ContextMenuStrip addMenu = new ContextMenuStrip();
			addMenu.ShowImageMargin = false;
			addMenu.Items.Add( Properties.Resources.RkMnuInsertLineSegment, null, InsertLineSegment );
			addMenu.Items.Add( Properties.Resources.RkMnuAppendLineSegment, null, AppendLineSegment );
			addMenu.Items.Add( Properties.Resources.RkMnuInsertEllipticalArc, null, InsertEllipticalArc );
			addMenu.Items.Add( Properties.Resources.RkMnuAppendEllipticalArc, null, AppendEllipticalArc );
			cogContourEditGrid.AdditionMenu = addMenu;
		}

		private void SetupControl()
		{
			SetupLayout();
			SetupEnablement();
		}

		/// <summary>
		/// Editing counts as enabled only when the control is not read-only, the subject is
		/// interactive, it is not in use without queuing, and CanMove is set. The tool strip is
		/// disabled when the subject is in use or CanMove is missing.
		/// </summary>
		private void SetupEnablement()
		{
			if (Subject == null)
			{
				BtnFitInImage.Enabled = false;
			}

			bool subjectInUse = SubjectInUse && !EnableDelegateQueuing;
			// enabled? default color does not look "Disabled" unless the Contourness is off (nonedit).
			bool enabled = !( ReadOnly || !_mInteractive || subjectInUse || ( _mGraphicDofEnable & GeneralContourDOFConstants.CanMove ) == 0 );

			cogContourEditGrid.DataGridView.EditMode = DataGridViewEditMode.EditOnEnter;

			// Setting this ToolStrip.Visible causes problems displaying the broken ErrorProvider icon
			cogContourEditGrid.ForceDisableToolStrip = SubjectInUse || ( _mGraphicDofEnable & GeneralContourDOFConstants.CanMove ) == 0;

			SetupMoveUpDownEnablement();
			BtnFitInImage.Enabled = Subject != null && !SubjectInUse && Image != null && enabled;
		}

		/// <summary>
		/// Rows 0 and 3 collapse to zero when their parts are hidden, shrinking the 495 height by
		/// 40 and 30; hiding both gives 425.
		/// </summary>
		private void SetupLayout()
		{
			ctrlSelectedSpaceNameEdit.Visible = !HideSelectedSpaceName;
			int heightIncrement = 0;
			if (HideSelectedSpaceName)
			{
				tableLayoutPanel1.RowStyles[0] = new RowStyle( SizeType.Absolute, 0 );
				heightIncrement -= 5 + 35;
			}
			else
			{
				tableLayoutPanel1.RowStyles[0] = new RowStyle( SizeType.Absolute, 40 );
			}

			BtnFitInImage.Visible = !HideFitInImage;
			if (HideFitInImage)
			{
				tableLayoutPanel1.RowStyles[3] = new RowStyle( SizeType.Absolute, 0 );
				heightIncrement -= 30;
			}
			else
			{
				tableLayoutPanel1.RowStyles[3] = new RowStyle( SizeType.Absolute, 30 );
			}

			Height = 495 + heightIncrement;
		}

		/// <summary>
		/// Up and down are enabled only when the highlighted segment has None at both ends, since
		/// Move resets flags and connected segments must stay in place.
		/// </summary>
		private void SetupMoveUpDownEnablement()
		{
			bool enable = false;

			if (Subject != null)
			{
				if (Subject.SegmentCount > 0 && Subject.HighlightIndex != -1)
				{
					GeneralContourSegmentIterator it = Subject.CreateSegmentIterator( Subject.HighlightIndex );
					if (it != null && !it.IsEnd)
					{
						enable = it.StartFlags == GeneralContourVertexConstants.None && it.EndFlags == GeneralContourVertexConstants.None;
					}
				}
			}

			cogContourEditGrid.ForceDisableUp = !enable;
			cogContourEditGrid.ForceDisableDown = !enable;
		}

		/// <summary>
		/// Shows or hides the midpoint and fraction fields and moves the end fields to fill the
		/// gap. Heights are 375 for a line and 425 for an arc. OnSizeChanged is raised so
		/// containers lay out again.
		/// </summary>
		private void ShowElliptcalArcOnlyControls( bool show )
		{
			numMidX.Visible = show;
			numMidY.Visible = show;
			numEllipFrac.Visible = show;
			lblEllipFrac.Visible = show;
			lblMidX.Visible = show;
			lblMidY.Visible = show;

			if (!show)
			{
				// setting it.visible = false does not cause the End X and End Y to move up, this will.
				lblEndX.Top = 99;
				lblEndY.Top = 124;
				numEndX.Top = 95;
				numEndY.Top = 120;
				gbSegmentGeometry.Height = 150;
				tableLayoutPanel1.RowStyles[2] = new RowStyle( SizeType.Absolute, 160 );

				Height = 375;
			}
			else
			{
				lblEndX.Top = 149;
				lblEndY.Top = 174;
				numEndX.Top = 145;
				numEndY.Top = 170;
				gbSegmentGeometry.Height = 325;
				tableLayoutPanel1.RowStyles[2] = new RowStyle( SizeType.Absolute, 335 );

				Height = 425;
			}
			OnSizeChanged( new EventArgs() );
		}

		/// <summary>
		/// The three Subject_* handlers forward contour changes to the mirror when one exists, then
		/// update up/down enablement.
		/// </summary>
		private void Subject_SegmentAdded( object sender, SegmentAddedEventArgs e )
		{
			if (_oPrivate != null)
			{
				_oPrivate.ContourSegmentsAdded( sender, e );
			}

			SetupMoveUpDownEnablement();
		}

		private void Subject_SegmentsChanged( object sender, SegmentsChangedEventArgs e )
		{
			// this is for when the contour has changed the segment - we are only interested in the grid.

			if (_oPrivate != null)
			{
				_oPrivate.ContourSegmentsChanged( sender, e );
			}

			SetupMoveUpDownEnablement();
			// The change may have altered the highlighted segment's type, so the combo and panel
			// are rebound.
			RefreshSegmentTypeEditor();
		}

		private void Subject_SegmentsRemoved( object sender, SegmentsRemovedEventArgs e )
		{
			if (_oPrivate != null)
			{
				_oPrivate.ContourSegmentsRemoved( sender, e );
			}

			SetupMoveUpDownEnablement();
		}

		#region Dispose Methods

		/// <summary>
		/// Detaches from the outgoing subject and releases its highlight, directly or through the
		/// queue when the subject is in use.
		/// </summary>
		protected override void OnSubjectChanging( EventArgs e )
		{
			// this relinquishes tool from highlight in case user states that, but may remain in highlighted state
			base.OnSubjectChanging( e );

			if (Subject != null)
			{
				Subject.SegmentsChanged -= Subject_SegmentsChanged;
				Subject.SegmentsRemoved -= Subject_SegmentsRemoved;
				Subject.SegmentAdded -= Subject_SegmentAdded;

				if (!SubjectInUse)
				{
					HighlightRelinquish( Subject );
				}
				else
				{
					mPropertyProvider.LoopSafeDelegateQueue.Enqueue( new DelegateQueueItem( new HighlightRelinquishDelegate( HighlightRelinquish ), Subject ) );
				}
			}
		}

		private static void HighlightRelinquish( IGraphicHighlight highlightProvider )
		{
			highlightProvider.HighlightRelinquish();
		}

		/// <summary>
		/// Requests the highlight on the new subject the same way, then subscribes to its segment
		/// events.
		/// </summary>
		protected override void OnSubjectChanged( EventArgs e )
		{
			base.OnSubjectChanged( e );

			if (Subject != null)
			{
				if (!SubjectInUse)
				{
					HighlightRequest( Subject );
				}
				else
				{
					mPropertyProvider.LoopSafeDelegateQueue.Enqueue( new DelegateQueueItem( new HighlightRequestDelegate( HighlightRequest ), Subject ) );
				}
                
                Subject.SegmentsChanged += Subject_SegmentsChanged;
				Subject.SegmentsRemoved += Subject_SegmentsRemoved;
				Subject.SegmentAdded += Subject_SegmentAdded;
			}
		}

		private static void HighlightRequest( IGraphicHighlight highlightProvider )
		{
			highlightProvider.HighlightRequest();
		}

		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose( bool disposing )
		{
			// Keeps the subject's Changed events suspended during teardown. The finally block
			// resumes and raises them even if a step throws. The mirror is disposed before the
			// handlers are detached.
			IChangedEvent localChangedEvent = null;
			try
			{
				if (disposing)
				{
					localChangedEvent = Subject;
					if (localChangedEvent != null)
					{
						localChangedEvent.SuspendChangedEvent();
					}

					if (cogContourEditGrid.Subject != null)
					{
						( (IDisposable)cogContourEditGrid.Subject ).Dispose();
					}

					if (Subject != null)
					{
						if (!SubjectInUse)
						{
							HighlightRelinquish( Subject );
						}
						else
						{
							mPropertyProvider.LoopSafeDelegateQueue.Enqueue( new DelegateQueueItem( new HighlightRelinquishDelegate( HighlightRelinquish ), Subject ) );
						}

						Subject.SegmentsChanged -= Subject_SegmentsChanged;
						Subject.SegmentsRemoved -= Subject_SegmentsRemoved;
						Subject.SegmentAdded -= Subject_SegmentAdded;
					}

					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			finally
			{
				if (localChangedEvent != null)
				{
					localChangedEvent.ResumeAndRaiseChangedEvent();
				}
			}
		}

		#endregion Dispose Methods

		#endregion Event Handling

		#region Component Designer generated code

		/// <summary> Required method for Designer support - do not modify the contents of this method with the code editor. </summary>
		[SuppressMessage( "Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Window.Forms.DataGridViewCheckBoxColumn.set_HeaderText(System.String)", Justification = "HeaderText is purposely literal" )]
		private void InitializeComponent()
        {
			this.cogContourEditGrid = new GeneralContourEditGrid();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.gbSegmentGeometry = new System.Windows.Forms.GroupBox();
			this.lblSegmentType = new System.Windows.Forms.Label();
			this.numEllipFrac = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.cbSegmentType = new ComboBox();
			this.numEndY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.lblStartX = new System.Windows.Forms.Label();
			this.numEndX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.lblStartY = new System.Windows.Forms.Label();
			this.numMidY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.lblMidX = new System.Windows.Forms.Label();
			this.numMidX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.lblMidY = new System.Windows.Forms.Label();
			this.numStartY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.lblEndX = new System.Windows.Forms.Label();
			this.numStartX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.lblEndY = new System.Windows.Forms.Label();
			this.lblEllipFrac = new System.Windows.Forms.Label();
			this.ctrlSelectedSpaceNameEdit = new Cognex.VisionProUI.Controls.SelectedSpaceNameEdit();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.gbSegmentGeometry.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnFitInImage
			// 
			this.BtnFitInImage.Anchor = ( (System.Windows.Forms.AnchorStyles)( System.Windows.Forms.AnchorStyles.Top ) );
			this.MElectricProvider.SetElectric( this.BtnFitInImage, true );
			this.BtnFitInImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnFitInImage.Location = new System.Drawing.Point( 57, 475 );
			this.BtnFitInImage.UseCompatibleTextRendering = true;
			this.BtnFitInImage.UseVisualStyleBackColor = false;
			// 
			// cogContourEditGrid
			// 
			this.cogContourEditGrid.AdditionMenu = null;
			this.cogContourEditGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.cogContourEditGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cogContourEditGrid.ForceDisableAdd = false;
			this.cogContourEditGrid.ForceDisableDown = false;
			this.cogContourEditGrid.ForceDisableRemove = false;
			this.cogContourEditGrid.ForceDisableToolStrip = false;
			this.cogContourEditGrid.ForceDisableUp = false;
			this.cogContourEditGrid.ItemWrapper = null;
			this.cogContourEditGrid.Location = new System.Drawing.Point( 3, 40 );
			this.cogContourEditGrid.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
			this.cogContourEditGrid.Name = "cogContourEditGrid";
			this.cogContourEditGrid.SingleThreadedMode = false;
			this.cogContourEditGrid.Size = new System.Drawing.Size( 209, 200 );
			this.cogContourEditGrid.TabIndex = 0;
			this.cogContourEditGrid.ToolStripVisible = true;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.tableLayoutPanel1.Controls.Add( this.panel1, 0, 2 );
			this.tableLayoutPanel1.Controls.Add( this.cogContourEditGrid, 0, 1 );
			this.tableLayoutPanel1.Controls.Add( this.BtnFitInImage, 0, 3 );
			this.tableLayoutPanel1.Controls.Add( this.ctrlSelectedSpaceNameEdit, 0, 0 );
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point( 0, 0 );
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 40F ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 200F ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 235F ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 30F ) );
			this.tableLayoutPanel1.Size = new System.Drawing.Size( 215, 495 );
			this.tableLayoutPanel1.TabIndex = 3;
			this.tableLayoutPanel1.Controls.SetChildIndex( this.ctrlSelectedSpaceNameEdit, 0 );
			this.tableLayoutPanel1.Controls.SetChildIndex( this.BtnFitInImage, 0 );
			this.tableLayoutPanel1.Controls.SetChildIndex( this.cogContourEditGrid, 0 );
			this.tableLayoutPanel1.Controls.SetChildIndex( this.panel1, 0 );
			// 
			// panel1
			// 
			this.panel1.Controls.Add( this.gbSegmentGeometry );
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point( 3, 243 );
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size( 209, 229 );
			this.panel1.TabIndex = 1;
			// 
			// gbSegmentGeometry
			// 
			this.gbSegmentGeometry.Controls.Add( this.lblSegmentType );
			this.gbSegmentGeometry.Controls.Add( this.numEllipFrac );
			this.gbSegmentGeometry.Controls.Add( this.cbSegmentType );
			this.gbSegmentGeometry.Controls.Add( this.numEndY );
			this.gbSegmentGeometry.Controls.Add( this.lblStartX );
			this.gbSegmentGeometry.Controls.Add( this.numEndX );
			this.gbSegmentGeometry.Controls.Add( this.lblStartY );
			this.gbSegmentGeometry.Controls.Add( this.numMidY );
			this.gbSegmentGeometry.Controls.Add( this.lblMidX );
			this.gbSegmentGeometry.Controls.Add( this.numMidX );
			this.gbSegmentGeometry.Controls.Add( this.lblMidY );
			this.gbSegmentGeometry.Controls.Add( this.numStartY );
			this.gbSegmentGeometry.Controls.Add( this.lblEndX );
			this.gbSegmentGeometry.Controls.Add( this.numStartX );
			this.gbSegmentGeometry.Controls.Add( this.lblEndY );
			this.gbSegmentGeometry.Controls.Add( this.lblEllipFrac );
			this.gbSegmentGeometry.Location = new System.Drawing.Point( 0, 3 );
			this.gbSegmentGeometry.Name = "gbSegmentGeometry";
			this.gbSegmentGeometry.Size = new System.Drawing.Size( 224, 225 );
			this.gbSegmentGeometry.TabIndex = 17;
			this.gbSegmentGeometry.TabStop = false;
			this.gbSegmentGeometry.Text = "~SegmentGeometry";
			// 
			// lblSegmentType
			// 
			this.lblSegmentType.AutoSize = true;
			this.lblSegmentType.Location = new System.Drawing.Point( 6, 16 );
			this.lblSegmentType.Name = "lblSegmentType";
			this.lblSegmentType.Size = new System.Drawing.Size( 83, 13 );
			this.lblSegmentType.TabIndex = 0;
			this.lblSegmentType.Text = "~SegmentType:";
			// 
			// numEllipFrac
			// 
			this.numEllipFrac.HideSpinnersWhenReadOnly = true;
			this.numEllipFrac.Increment = 0.05;
			this.numEllipFrac.Location = new System.Drawing.Point( 111, 195 );
			this.numEllipFrac.Maximum = 0.999999;
			this.numEllipFrac.Minimum = 1E-06;
			this.numEllipFrac.Name = "numEllipFrac";
			this.mPropertyProvider.SetPath( this.numEllipFrac, "EllipseFraction" );
			this.numEllipFrac.Size = new System.Drawing.Size( 100, 20 );
			this.numEllipFrac.TabIndex = 16;
			this.numEllipFrac.Value = 0.5;
			// 
			// cbSegmentType
			// 
			this.cbSegmentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSegmentType.Electric = false;
			this.cbSegmentType.FormattingEnabled = true;
			this.cbSegmentType.Location = new System.Drawing.Point( 111, 13 );
			this.cbSegmentType.Name = "cbSegmentType";
			this.cbSegmentType.Path = null;
			this.cbSegmentType.ShowToolTips = false;
			this.cbSegmentType.Size = new System.Drawing.Size( 100, 21 );
			this.cbSegmentType.Subject = null;
			this.cbSegmentType.TabIndex = 1;
			this.cbSegmentType.ToolTipText = null;
			// 
			// numEndY
			// 
			this.numEndY.HideSpinnersWhenReadOnly = true;
			this.numEndY.Location = new System.Drawing.Point( 111, 170 );
			this.numEndY.Name = "numEndY";
			this.mPropertyProvider.SetPath( this.numEndY, "EndY" );
			this.numEndY.Size = new System.Drawing.Size( 100, 20 );
			this.mPropertyProvider.SetSubjectInUseMode( this.numEndY, ( (SubjectInUseModeConstants)( SubjectInUseModeConstants.Queue ) ) );
			this.numEndY.TabIndex = 15;
			this.numEndY.Value = 1D;
			// 
			// lblStartX
			// 
			this.lblStartX.AutoSize = true;
			this.lblStartX.Location = new System.Drawing.Point( 6, 49 );
			this.lblStartX.Name = "lblStartX";
			this.lblStartX.Size = new System.Drawing.Size( 49, 13 );
			this.lblStartX.TabIndex = 2;
			this.lblStartX.Text = "~Start X:";
			// 
			// numEndX
			// 
			this.numEndX.HideSpinnersWhenReadOnly = true;
			this.numEndX.Location = new System.Drawing.Point( 111, 145 );
			this.numEndX.Name = "numEndX";
			this.mPropertyProvider.SetPath( this.numEndX, "EndX" );
			this.numEndX.Size = new System.Drawing.Size( 100, 20 );
			this.mPropertyProvider.SetSubjectInUseMode( this.numEndX, ( (SubjectInUseModeConstants)( SubjectInUseModeConstants.Queue ) ) );
			this.numEndX.TabIndex = 14;
			this.numEndX.Value = 1D;
			// 
			// lblStartY
			// 
			this.lblStartY.AutoSize = true;
			this.lblStartY.Location = new System.Drawing.Point( 6, 74 );
			this.lblStartY.Name = "lblStartY";
			this.lblStartY.Size = new System.Drawing.Size( 46, 13 );
			this.lblStartY.TabIndex = 4;
			this.lblStartY.Text = "~StartY:";
			// 
			// numMidY
			// 
			this.numMidY.HideSpinnersWhenReadOnly = true;
			this.numMidY.Location = new System.Drawing.Point( 111, 120 );
			this.numMidY.Name = "numMidY";
			this.mPropertyProvider.SetPath( this.numMidY, "MidpointY" );
			this.numMidY.Size = new System.Drawing.Size( 100, 20 );
			this.mPropertyProvider.SetSubjectInUseMode( this.numMidY, ( (SubjectInUseModeConstants)( SubjectInUseModeConstants.Queue ) ) );
			this.numMidY.TabIndex = 13;
			this.numMidY.Value = 1D;
			// 
			// lblMidX
			// 
			this.lblMidX.AutoSize = true;
			this.lblMidX.Location = new System.Drawing.Point( 6, 99 );
			this.lblMidX.Name = "lblMidX";
			this.lblMidX.Size = new System.Drawing.Size( 68, 13 );
			this.lblMidX.TabIndex = 5;
			this.lblMidX.Text = "~MidPoint X:";
			// 
			// numMidX
			// 
			this.numMidX.HideSpinnersWhenReadOnly = true;
			this.numMidX.Location = new System.Drawing.Point( 111, 95 );
			this.numMidX.Name = "numMidX";
			this.mPropertyProvider.SetPath( this.numMidX, "MidpointX" );
			this.numMidX.Size = new System.Drawing.Size( 100, 20 );
			this.mPropertyProvider.SetSubjectInUseMode( this.numMidX, ( (SubjectInUseModeConstants)( SubjectInUseModeConstants.Queue ) ) );
			this.numMidX.TabIndex = 12;
			this.numMidX.Value = 1D;
			// 
			// lblMidY
			// 
			this.lblMidY.AutoSize = true;
			this.lblMidY.Location = new System.Drawing.Point( 6, 124 );
			this.lblMidY.Name = "lblMidY";
			this.lblMidY.Size = new System.Drawing.Size( 68, 13 );
			this.lblMidY.TabIndex = 6;
			this.lblMidY.Text = "~MidPoint Y:";
			// 
			// numStartY
			// 
			this.numStartY.HideSpinnersWhenReadOnly = true;
			this.numStartY.Location = new System.Drawing.Point( 111, 70 );
			this.numStartY.Name = "numStartY";
			this.mPropertyProvider.SetPath( this.numStartY, "StartY" );
			this.numStartY.Size = new System.Drawing.Size( 100, 20 );
			this.mPropertyProvider.SetSubjectInUseMode( this.numStartY, ( (SubjectInUseModeConstants)( SubjectInUseModeConstants.Queue ) ) );
			this.numStartY.TabIndex = 11;
			this.numStartY.Value = 1D;
			// 
			// lblEndX
			// 
			this.lblEndX.AutoSize = true;
			this.lblEndX.Location = new System.Drawing.Point( 6, 149 );
			this.lblEndX.Name = "lblEndX";
			this.lblEndX.Size = new System.Drawing.Size( 46, 13 );
			this.lblEndX.TabIndex = 7;
			this.lblEndX.Text = "~End X:";
			// 
			// numStartX
			// 
			this.numStartX.HideSpinnersWhenReadOnly = true;
			this.numStartX.Location = new System.Drawing.Point( 111, 45 );
			this.numStartX.Name = "numStartX";
			this.mPropertyProvider.SetPath( this.numStartX, "StartX" );
			this.numStartX.Size = new System.Drawing.Size( 100, 20 );
			this.mPropertyProvider.SetSubjectInUseMode( this.numStartX, ( (SubjectInUseModeConstants)( SubjectInUseModeConstants.Queue ) ) );
			this.numStartX.TabIndex = 10;
			this.numStartX.Value = 1D;
			// 
			// lblEndY
			// 
			this.lblEndY.AutoSize = true;
			this.lblEndY.Location = new System.Drawing.Point( 6, 174 );
			this.lblEndY.Name = "lblEndY";
			this.lblEndY.Size = new System.Drawing.Size( 46, 13 );
			this.lblEndY.TabIndex = 8;
			this.lblEndY.Text = "~End Y:";
			// 
			// lblEllipFrac
			// 
			this.lblEllipFrac.AutoSize = true;
			this.lblEllipFrac.Location = new System.Drawing.Point( 6, 199 );
			this.lblEllipFrac.Name = "lblEllipFrac";
			this.lblEllipFrac.Size = new System.Drawing.Size( 60, 13 );
			this.lblEllipFrac.TabIndex = 9;
			this.lblEllipFrac.Text = "~Ellip Frac:";
			// 
			// ctrlSelectedSpaceNameEdit
			// 
			this.ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point( 3, 3 );
			this.ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
			this.ctrlSelectedSpaceNameEdit.ReadOnly = false;
			this.ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size( 209, 34 );
			this.ctrlSelectedSpaceNameEdit.TabIndex = 2;
			// 
			// GeneralContourEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.tableLayoutPanel1 );
			this.Name = "GeneralContourEdit";
			this.Size = new System.Drawing.Size( 215, 495 );
			this.tableLayoutPanel1.ResumeLayout( false );
			this.panel1.ResumeLayout( false );
			this.gbSegmentGeometry.ResumeLayout( false );
			this.gbSegmentGeometry.PerformLayout();
			this.ResumeLayout( false );
        }
		#endregion Component Designer generated code

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The segment grid; its Subject is the ContourPrivate built in InitializeFromSubject.
		/// </summary>
		private GeneralContourEditGrid cogContourEditGrid;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblStartY;
		private System.Windows.Forms.Label lblStartX;
		private ComboBox cbSegmentType;
		private System.Windows.Forms.Label lblSegmentType;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numEllipFrac;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numEndY;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numEndX;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numMidY;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numMidX;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numStartY;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numStartX;
		private System.Windows.Forms.Label lblEllipFrac;
		private System.Windows.Forms.Label lblEndY;
		private System.Windows.Forms.Label lblEndX;
		private System.Windows.Forms.Label lblMidY;
		private System.Windows.Forms.Label lblMidX;
		private System.Windows.Forms.GroupBox gbSegmentGeometry;
		private SelectedSpaceNameEdit ctrlSelectedSpaceNameEdit;
	}
}
