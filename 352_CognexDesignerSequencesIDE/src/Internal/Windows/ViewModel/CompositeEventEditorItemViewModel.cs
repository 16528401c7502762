/*
 * Wraps one EventWatcher as a selectable item for the composite event editor. It raises change
 * notifications for the event and for its selection state, and it builds its display text from the
 * event's source and name.
 */
#region

using System;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

#endregion

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
	public class CompositeEventEditorItemViewModel : ViewModelBase
	{
		private bool _isSelected;

		/// <summary>
		/// The _event
		/// </summary>
		private EventWatcher _event;

		public CompositeEventEditorItemViewModel(EventWatcher @event)
		{
			Event = @event;
		}

		public EventWatcher Event
		{
			get { return _event; }
			set
			{
				if(value == _event)
					return;

				_event = value;
				OnPropertyChanged("Event");
			}
		}

		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				// A notification is raised only when the value really changes, so setting the same
				// value again stays silent.
				if (_isSelected == Convert.ToBoolean(value))
					return;

				_isSelected = Convert.ToBoolean(value);

				OnPropertyChanged("IsSelected");
			}
		}

		public override void SetModel(object model)
		{
			var eventWatcher = model as EventWatcher;
			// Null or any other type is rejected with an ArgumentException and not ignored.
			if(eventWatcher == null)
				throw new ArgumentException("value is not an EventWatcher", "model");

			Event = eventWatcher;
		}

		public override string ToString()
		{
			// For example, source "Cam" and event display name "Done" give "Cam. Done".
			return Event.EventSource + @". " + Event.Event.DisplayName;
		}
	}
}
