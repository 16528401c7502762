using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.InSight.Controls.ViewModels;
using Cognex.Mvvm;

namespace Cognex.InSight.Controls.Wpf
{
	/// <summary>
	/// Base window of the camera's WPF dialogs. Its PendingOperationStatus gathers the operation
	/// status of the view models shown in the dialog (see ViewModelOperationStatusWatcher).
	/// </summary>
	public class DialogBase : Window
	{
		public DialogPendingOperationStatus PendingOperationStatus { get; } = new DialogPendingOperationStatus();
	}

	/// <summary>
	/// Busy while any registered view model status has operations pending.
	/// </summary>
	public class DialogPendingOperationStatus : BasePropertyChanged, IViewModelOperationStatusObserver
	{
		private readonly List<ViewModelOperationStatus> _reporters = new List<ViewModelOperationStatus>();

		public bool HasOperationsPending
		{
			get { lock (_reporters) return _reporters.Any(r => r.HasOperationsPending); }
		}

		public string StatusDescription
		{
			get { lock (_reporters) return _reporters.Select(r => r.StatusDescription).LastOrDefault(d => d != null); }
		}

		public void AddViewModelStatusReporter(ViewModelOperationStatus status)
		{
			lock (_reporters)
			{
				if (_reporters.Contains(status))
					return;
				_reporters.Add(status);
			}
			status.AddObserver(this);
			NotifyChanged(status);
		}

		public void RemoveViewModelStatusReporter(ViewModelOperationStatus status)
		{
			lock (_reporters)
			{
				if (!_reporters.Remove(status))
					return;
			}
			status.RemoveObserver(this);
			NotifyChanged(status);
		}

		public void NotifyChanged(ViewModelOperationStatus sender)
		{
			FirePropertyChangedExplicit(nameof(HasOperationsPending));
			FirePropertyChangedExplicit(nameof(StatusDescription));
		}
	}
}
