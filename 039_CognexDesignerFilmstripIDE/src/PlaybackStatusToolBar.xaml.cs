/*
 * Keeps a toolbar's status text and error flag in step with the filmstrip controller's acquisition
 * target and with the task behind the active document. The constructor subscribes to the
 * controller's PropertyChanged and reads both targets once; after that, only a change of the
 * controller's Target re-reads them. Setting either target property moves event handlers from the
 * old object to the new one and recomputes the status, and so do changes to the acquisition
 * sources or to the task's collection. UpdateStatus tests its conditions in order and stops at the
 * first failure, so only one message is shown.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Filmstrip.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Sequences.Internal;
using Cognex.Filmstrip;

namespace Cognex.Designer.Filmstrip.IDE
{
	public partial class PlaybackStatusToolBar : ToolBar, INotifyPropertyChanged
	{
		private readonly FilmstripToolbar _filmstripToolbar;
		private readonly IDocumentManager _documentManager;
		private readonly ISystemNavigationService _navigationService;
		private string _filmstripStatus;
		private bool _statusHasError;
		private Task _task;
		private ITaskFilmstripTarget _taskFilmstripTarget;
		private IFilmstripTarget _acquisitionTarget;

		/// <summary>
		/// Assigning the same reference returns early, so a handler is never attached twice;
		/// assigning null only detaches from the old sources.
		/// </summary>
		private IFilmstripTarget AcquisitionTarget
		{
			get => _acquisitionTarget;

			set
			{
				if (_acquisitionTarget == value)
				{
					return;
				}

				if (_acquisitionTarget != null)
				{
					_acquisitionTarget.AcquisitionSources.Changed -= AcquisitionTargetOnAcquisitionSourcesChanged;
				}

				_acquisitionTarget = value;

				if (_acquisitionTarget != null)
				{
					_acquisitionTarget.AcquisitionSources.Changed += AcquisitionTargetOnAcquisitionSourcesChanged;
				}

				UpdateStatus();
			}
		}

		private void AcquisitionTargetOnAcquisitionSourcesChanged(object sender, EventArgs e)
		{
			UpdateStatus();
		}

		private ITaskFilmstripTarget TaskFilmstripTarget
		{
			get => _taskFilmstripTarget;

			set
			{
				if (_taskFilmstripTarget == value) return;

				_taskFilmstripTarget = value;

				// Task must be assigned before UpdateStatus because UpdateStatus reads it; a null
				// target clears Task and detaches its handler.
				Task = _taskFilmstripTarget?.Task;

				UpdateStatus();
			}
		}

		/// <summary>
		/// This setter does not recompute the status itself; the TaskFilmstripTarget setter calls
		/// UpdateStatus right after assigning it.
		/// </summary>
		private Task Task
		{
			get => _task;

			set
			{
				if (_task == value)
				{
					return;
				}

				if (_task != null)
				{
					_task.CollectionChanged -= TaskCollectionChanged;
				}

				_task = value;

				if (_task != null)
				{
					_task.CollectionChanged += TaskCollectionChanged;
				}
			}
		}

		private void TaskCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			UpdateStatus();
		}

		#region Source Information
		private bool TaskHasAcquisitionBlocks()
		{
			var task = Task;
			// True only when a task exists and at least one of its ChildComponents implements
			// IAcquisitionBlock.
			return task != null && task.ChildComponents.OfType<IAcquisitionBlock>().Any();
		}

		private bool CurrentAcquisitionSourceIsValid()
		{
			// Comparing with true turns a null target or null source collection into false, and an
			// empty Value also gives false.
			return AcquisitionTarget?.AcquisitionSources?.Value.Any() == true;
		}

		private void StatusMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// Double-clicking the status with no task does nothing; otherwise it navigates to the
			// task by its handle name.
			if (Task == null)
			{
				return;
			}

			_navigationService.NavigateTo(Task.Handle.Name, null);
		}

		private void UpdateStatus()
		{
			// The flag starts as an error so every early return leaves it set, and only the last
			// branch clears it. Example: a task that has acquisition blocks but no sources stops
			// at the NoDevice message with StatusHasError still true.
			StatusHasError = true;

			if (Task == null)
			{
				FilmstripStatus = Properties.Resources.Filmstrip_Status_NoTask;
				return;
			}

			if (!TaskHasAcquisitionBlocks())
			{
				FilmstripStatus = string.Format(Properties.Resources.Filmstrip_Status_NoAcq, Task.FullPath());
				return;
			}

			if (!CurrentAcquisitionSourceIsValid())
			{
				FilmstripStatus = Properties.Resources.Filmstrip_Status_NoDevice;
				return;
			}

			StatusHasError = false;
			FilmstripStatus = string.Format(Properties.Resources.Filmstrip_Status_AssignedTo, Task.FullPath());
		}

		/// <summary>
		/// Raises PropertyChanged on every set, even when the value is unchanged, unlike
		/// FilmstripStatus, which ignores an equal string.
		/// </summary>
		public bool StatusHasError
		{
			get => _statusHasError;
			set
			{
				_statusHasError = value;
				OnPropertyChanged(nameof(StatusHasError));
			}
		}

		public string FilmstripStatus
		{
			get => _filmstripStatus;
			set
			{
				if (_filmstripStatus == value)
				{
					return;
				}

				_filmstripStatus = value;
				OnPropertyChanged(nameof(FilmstripStatus));
			}
		}
		#endregion

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public PlaybackStatusToolBar(FilmstripToolbar filmstripToolbar, IDocumentManager docMgr, ISystemNavigationService navigationService)
		{
			InitializeComponent();

			// The toolbar is its own binding source, so its property notifications reach its own
			// controls.
			DataContext = this;

			_filmstripToolbar = filmstripToolbar;
			_filmstripToolbar.Controller.PropertyChanged += ControllerPropertyChanged;

			_documentManager = docMgr;
			_navigationService = navigationService;

			_filmstripToolbar.Controller.PropertyChanged += ControllerPropertyChanged;

			// Reads the targets once so the status is filled in before any Target change; the
			// handler ignores its null arguments.
			ControllerTargetUpdated(null, null);
		}

		private void ControllerTargetUpdated(object sender, EventArgs e)
		{
			UpdateTargets();
		}

		private void UpdateTargets()
		{
			// A null Controller gives a null acquisition target, and a current document that is
			// not an ITaskFilmstripTarget clears the task target. Each setter that changes its
			// value recomputes the status.
			AcquisitionTarget = _filmstripToolbar.Controller?.Target;
			TaskFilmstripTarget = _documentManager.CurrentDocument as ITaskFilmstripTarget;
		}

		private void ControllerPropertyChanged(object o, PropertyChangedEventArgs eventArgs)
		{
			// Other controller property changes are ignored.
			if (eventArgs.PropertyName == nameof(IPlaybackController.Target))
			{
				UpdateTargets();
			}
		}
	}
}
