using System;

namespace Cognex.Telvaren.Data.Implementation
{
	/// <summary>
	/// Base class for any object that notifies of changes by way of a Changed event.
	/// </summary>
	public abstract class TelvarenChangedEvent
	{
		private int _updateCount;

		/// <summary>
		/// Indicates whether any changes occurred during the update block.
		/// </summary>
		private bool _changedDuringUpdate;

		/// <summary>
		/// Re-entry guard: a Changed handler that triggers OnChanged again is ignored, not queued.
		/// </summary>
		private bool _isChanging;

		/// <summary>
		/// Occurs when some aspect of the object changes.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Initializes a new TelvarenChangedEvent instance.
		/// </summary>
		protected TelvarenChangedEvent()
		{
		}

		/// <summary>
		/// Indicates that some aspect of the item has changed.
		/// </summary>
		protected virtual void OnChanged()
		{
			if (_isChanging)
			{
				return;
			}
			
			_isChanging = true;
			try
			{
			
			// Inside BeginUpdate/EndUpdate any number of changes collapse into one Changed event,
			// raised when the outermost EndUpdate runs.
			if (_updateCount > 0)
			{
				_changedDuringUpdate = true;
			}
			else if (this.Changed != null)
			{
				this.Changed(this, EventArgs.Empty);
			}

			}
			finally
			{
				_isChanging = false;
			}
		}

		/// <summary>
		/// Indicates that a block of updates is about to occur. Any changes that are made will be
		/// queued up until <see cref="EndUpdate"/> is called. The
		/// <see cref="TelvarenChangedEvent.Changed"/> event will not occur during this block.
		/// </summary>
		public void BeginUpdate()
		{
			_updateCount++;
		}

		/// <summary>
		/// Indicates the end of a block of updates that was started with
		/// <see cref="BeginUpdate"/>.
		/// </summary>
		public void EndUpdate()
		{
			if (_updateCount < 1)
			{
				throw new InvalidOperationException("TelvarenTable.EndUpdate called too many times");
			}
			_updateCount--;

			// Nested blocks only raise the event at depth zero. For example Begin, Begin, change,
			// End, End fires once, at the second End.
			if (_updateCount == 0 && _changedDuringUpdate)
			{
				_changedDuringUpdate = false;
				OnChanged();
			}
		}
	}
}
