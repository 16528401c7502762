using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Cognex.Rbbt;
using Cognex.VisionProUI.Implementation.Internal;
using MivaNix.Display;
using Cognex.VisionProUI.Controls.Implementation;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// A window of its own that shows a tool's records, as the tool edit control's floating display button opens it:
	/// a RecordCollectionDisplay filling the window, whose shape clicks and drags it passes on (the sender is this window).
	/// </summary>
	public class FloatingRecordCollectionDisplay : Form, IMultiThreadedComponent
	{
		private Queue _delegateQueue = new Queue();
		private Queue _loopSafeDelegateQueue = new Queue();
		private InUseFlag _safeFlag = new InUseFlag();

		public FloatingRecordCollectionDisplay()
		{
			RecordCollectionDisplay = new RecordCollectionDisplay();
			RecordCollectionDisplay.Dock = DockStyle.Fill;
			RecordCollectionDisplay.ShapeClick += (sender, e) => ShapeClick?.Invoke(this, e);
			RecordCollectionDisplay.ShapeDragStop += (sender, e) => ShapeDragStop?.Invoke(this, e);
			Controls.Add(RecordCollectionDisplay);
			ClientSize = new System.Drawing.Size(480, 400);
			ShowInTaskbar = false;
		}

		/// <summary> The display that fills the window. </summary>
		public RecordCollectionDisplay RecordCollectionDisplay { get; private set; }

		/// <summary> The record whose sub records are shown. </summary>
		public MivaNix.Record Subject
		{
			get { return RecordCollectionDisplay.Subject; }
			set { RecordCollectionDisplay.Subject = value; }
		}

		public event EventHandler<ShapeEventArgs> ShapeClick;
		public event EventHandler<ShapeEventArgs> ShapeDragStop;

		public bool SubjectInUse { get; set; }
		public bool EnableDelegateQueuing { get; set; }
		Queue IMultiThreadedComponent.DelegateQueue { get { return _delegateQueue; } set { _delegateQueue = value; } }
		Queue IMultiThreadedComponent.LoopSafeDelegateQueue { get { return _loopSafeDelegateQueue; } set { _loopSafeDelegateQueue = value; } }
		InUseFlag IMultiThreadedComponent.SafeFlag { get { return _safeFlag; } set { _safeFlag = value; } }
	}

	/// <summary>
	/// The floating displays of a tool edit control; raises the Rbbt collection events before and after each change
	/// (the index given is the item's position when the event is raised).
	/// </summary>
	public class FloatingRecordsDisplayCollection : Collection<FloatingRecordCollectionDisplay>
	{
		public event EventHandler<EventArgs> Clearing;
		public event EventHandler<EventArgs> Cleared;
		public event EventHandler<CollectionInsertEventArgs<FloatingRecordCollectionDisplay>> InsertingItem;
		public event EventHandler<CollectionInsertEventArgs<FloatingRecordCollectionDisplay>> InsertedItem;
		public event EventHandler<CollectionRemoveEventArgs<FloatingRecordCollectionDisplay>> RemovingItem;
		public event EventHandler<CollectionRemoveEventArgs<FloatingRecordCollectionDisplay>> RemovedItem;
		public event EventHandler<CollectionReplaceEventArgs<FloatingRecordCollectionDisplay>> ReplacingItem;
		public event EventHandler<CollectionReplaceEventArgs<FloatingRecordCollectionDisplay>> ReplacedItem;

		protected override void InsertItem(int index, FloatingRecordCollectionDisplay item)
		{
			InsertingItem?.Invoke(this, new CollectionInsertEventArgs<FloatingRecordCollectionDisplay>(index, item));
			base.InsertItem(index, item);
			InsertedItem?.Invoke(this, new CollectionInsertEventArgs<FloatingRecordCollectionDisplay>(index, item));
		}

		protected override void RemoveItem(int index)
		{
			FloatingRecordCollectionDisplay item = this[index];
			RemovingItem?.Invoke(this, new CollectionRemoveEventArgs<FloatingRecordCollectionDisplay>(index, item));
			base.RemoveItem(index);
			RemovedItem?.Invoke(this, new CollectionRemoveEventArgs<FloatingRecordCollectionDisplay>(index, item));
		}

		protected override void SetItem(int index, FloatingRecordCollectionDisplay item)
		{
			FloatingRecordCollectionDisplay old = this[index];
			ReplacingItem?.Invoke(this, new CollectionReplaceEventArgs<FloatingRecordCollectionDisplay>(index, old, item));
			base.SetItem(index, item);
			ReplacedItem?.Invoke(this, new CollectionReplaceEventArgs<FloatingRecordCollectionDisplay>(index, old, item));
		}

		protected override void ClearItems()
		{
			Clearing?.Invoke(this, EventArgs.Empty);
			base.ClearItems();
			Cleared?.Invoke(this, EventArgs.Empty);
		}
	}
}
