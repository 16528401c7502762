/*
 * Walks a CogHistoryQueue by index while holding a lock on the queue, and listens to the queue's
 * ItemsChanged event so that any change to the contents makes the enumerator invalid. After that,
 * Reset and MoveNext throw InvalidOperationException. Dispose stops listening to the event.
 */
using System;
using System.Collections;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	public class CogHistoryQueueEnumerator : IEnumerator, IDisposable
	{
		public CogHistoryQueueEnumerator(CogHistoryQueue queue)
		{
			_queue = queue;
			_valid = true;
			Reset();
			// The handler is attached after Reset, so the CheckValid inside Reset runs while
			// _valid is still true.
			_queue.ItemsChanged += new EventHandler(HandleItemsChanged);
		}

		public void Dispose()
		{
			ReleaseQueue();
		}

		private void ReleaseQueue()
		{
			if (_queue != null)
			{
				_queue.ItemsChanged -= new EventHandler(HandleItemsChanged);
			}
		}

		public void Reset()
		{
			CheckValid();
			_current = null;
			_position = -1;
		}

		public object Current
		{
			get
			{
				if (_current == null)
				{
					throw new InvalidOperationException();
				}
				return _current;
			}
		}

		public bool MoveNext()
		{
			lock (_queue)
			{
				CheckValid();
				// _position starts at -1. With a Count of 3, the calls read indexes 0, 1 and 2,
				// and the fourth call returns false with Current cleared.
				if (_position + 1 >= _queue.Count)
				{
					_current = null;
					return false;
				}

				try
				{
					_current = _queue[++_position];
				}
				catch (InvalidOperationException)
				{
					_current = null;
					return false;
				}
				return true;
			}
		}

		// The queue contents changed - this enumerator can no longer be used
		private void HandleItemsChanged(object sender, EventArgs e)
		{
			_valid = false;
			ReleaseQueue();
		}

		private void CheckValid()
		{
			if (!_valid)
			{
				throw new InvalidOperationException(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Core.Resources.CogResourceKeys), "RkJobResultHistoryQueueEnumeratorInvalid"));
			}
		}

		// Private
		private CogHistoryQueue		_queue;
		private int					_position;
		private object				_current;
		private bool				_valid;
	}
}
