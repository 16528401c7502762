/*
 * Keeps one results provider for each Task among the sequence service's child components and turns
 * every results change of a recording task into a filmstrip frame, raising RecordCompleted with
 * that task and frame. The constructor and OnStart subscribe to sequence-collection and project
 * events, and SynchronizeProviders brings the provider set in line with the current tasks. A
 * project-changing or new-project-creating event pauses incremental updates through
 * _isProjectActive until the matching changed or created event resynchronizes. OnStop detaches the
 * handlers and disposes all providers. Without a frame creator or a result provider factory, no
 * handlers or providers are set up.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Diagnostics.Logging;
using Cognex.Filmstrip;
using Cognex.Filmstrip.Helpers;

namespace Cognex.Designer.Filmstrip.IDE
{
	[TypeName("Record")]
	[Layer(ApplicationLayer.Application, -500000.0)]
	internal class RecordService : ApplicationService, IRecordService
	{
		public const string DisplayName = "RecordService";

		private static readonly Cognex.Diagnostics.Logging.ILogger Log;

		private readonly IFrameCreator _frameCreator;

		private readonly FrameNameGenerator _frameNameGenerator;

		private readonly IResultProviderFactory _resultProviderFactory;

		/// <summary>
		/// False from a project-changing or new-project-creating event until the next changed or
		/// created event; while false, OnSequencesChanged drops collection changes, and the later
		/// resync covers them.
		/// </summary>
		private bool _isProjectActive;

		/// <summary>
		/// Holds the same providers as the values of _providersByTask; AddProvider and
		/// RemoveProvider update both together.
		/// </summary>
		private readonly List<ISequenceResultsProvider> _providers = new List<ISequenceResultsProvider>();

		private readonly Dictionary<Task, ISequenceResultsProvider> _providersByTask = new Dictionary<Task, ISequenceResultsProvider>();

		public event EventHandler<RecordCompletedEventArgs> RecordCompleted;

		/// <summary>
		/// Static, so the most recently constructed instance's services are the ones every instance
		/// uses; the constructor sets them before any early return.
		/// </summary>
		private static SequenceService Sequences { get; set; }

		private static IProjectSource ProjectSource { get; set; }

		public RecordService(SequenceService sequenceService, [Import(AllowDefault = true)] IResultProviderFactory resultProviderFactory, [Import(AllowDefault = true)] IFrameCreator frameCreator, FilmstripContext filmstripContext, IProjectSource projectSource)
		{
			_isProjectActive = true;
			Sequences = sequenceService;
			ProjectSource = projectSource;
			// Both imports allow a missing part; if either is null the service stays inert, with
			// null fields and no handlers attached.
			if (frameCreator == null || resultProviderFactory == null)
			{
				return;
			}
			_resultProviderFactory = resultProviderFactory;
			_frameCreator = frameCreator;
			// The casts throw InvalidCastException unless the context is a PlaybackController
			// whose generator is a FrameNameGenerator.
			_frameNameGenerator = (FrameNameGenerator)((PlaybackController)filmstripContext.Context).FrameNameGenerator;
			SynchronizeProviders();
			Sequences.CollectionChanged += OnSequencesChanged;
			ProjectSource.ProjectChanged += OnProjectChanged;
			ProjectSource.ProjectChanging += OnProjectChanging;
			ProjectSource.NewProjectCreating += OnProjectChanging;
			ProjectSource.NewProjectCreated += OnProjectChanged;
		}

		protected override void OnStart()
		{
			if (_frameCreator == null || _resultProviderFactory == null)
			{
				return;
			}
			// Each handler is removed before it is added so that starting after construction, or
			// again after OnStop, leaves it attached exactly once.
			Sequences.CollectionChanged -= OnSequencesChanged;
			ProjectSource.ProjectChanged -= OnProjectChanged;
			ProjectSource.ProjectChanging -= OnProjectChanging;
			ProjectSource.NewProjectCreating -= OnProjectChanging;
			ProjectSource.NewProjectCreated -= OnProjectChanged;
			Sequences.CollectionChanged += OnSequencesChanged;
			ProjectSource.ProjectChanged += OnProjectChanged;
			ProjectSource.ProjectChanging += OnProjectChanging;
			ProjectSource.NewProjectCreating += OnProjectChanging;
			ProjectSource.NewProjectCreated += OnProjectChanged;
			SynchronizeProviders();
		}

		protected override void OnStop()
		{
			// Project event subscriptions are removed here and restored in OnStart.
			Sequences.CollectionChanged -= OnSequencesChanged;
			ProjectSource.ProjectChanged -= OnProjectChanged;
			ProjectSource.ProjectChanging -= OnProjectChanging;
			ProjectSource.NewProjectCreating -= OnProjectChanging;
			ProjectSource.NewProjectCreated -= OnProjectChanged;
			RemoveAllProviders();
		}

		protected override string GetServiceName()
		{
			return GetString(1056);
		}

		private void SynchronizeProviders()
		{
			// Stale keys are copied with ToList before RemoveProvider changes the dictionary.
			// Example: providers for A and B, children B and C, so A is removed and C is added.
			foreach (Task item in _providersByTask.Select((KeyValuePair<Task, ISequenceResultsProvider> item) => item.Key).Except(Sequences.ChildComponents.OfType<Task>()).ToList())
			{
				RemoveProvider(item);
			}
			EnumerableHelpers.ForEach(Sequences.ChildComponents.OfType<Task>().Except(_providersByTask.Select((KeyValuePair<Task, ISequenceResultsProvider> item) => item.Key)), OnTaskAdded);
		}

		private void AddProvider(Task task)
		{
			// A task that already has a provider is skipped, so repeated adds create no
			// duplicates.
			if (!_providersByTask.ContainsKey(task))
			{
				ISequenceResultsProvider sequenceResultsProvider = _resultProviderFactory.CreateResultsProviderFor(task);
				sequenceResultsProvider.ResultsChanged += OnResultsChanged;
				_providers.Add(sequenceResultsProvider);
				_providersByTask.Add(task, sequenceResultsProvider);
			}
		}

		private void RemoveProvider(Task task)
		{
			if (_providersByTask.TryGetValue(task, out ISequenceResultsProvider sequenceResultsProvider))
			{
				sequenceResultsProvider.ResultsChanged -= OnResultsChanged;
				((IDisposable)sequenceResultsProvider).Dispose();
				_providers.RemoveAll((ISequenceResultsProvider x) => x == sequenceResultsProvider);
			}
			// Runs even when no provider was found, where it does nothing.
			_providersByTask.Remove(task);
		}

		private void RemoveAllProviders()
		{
			// Keys are copied first because RemoveProvider removes entries during the loop.
			foreach (Task item in _providersByTask.Select((KeyValuePair<Task, ISequenceResultsProvider> item) => item.Key).ToList())
			{
				RemoveProvider(item);
			}
		}

		private void OnSequencesChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (!_isProjectActive)
			{
				return;
			}
			if (e.NewItems != null)
			{
				// Each item is cast to Task; a Replace action supplies both lists, so the new task
				// gains a provider and the old one loses its provider.
				foreach (Task task in e.NewItems)
				{
					AddProvider(task);
				}
			}
			if (e.OldItems != null)
			{
				foreach (Task task in e.OldItems)
				{
					RemoveProvider(task);
				}
			}
			// Reset events carry no item lists, so the whole set is rebuilt from the current
			// children.
			if (e.Action == NotifyCollectionChangedAction.Reset)
			{
				SynchronizeProviders();
			}
		}

		private void OnProjectChanged(object sender, EventArgs e)
		{
			_isProjectActive = true;
			SynchronizeProviders();
		}

		private void OnProjectChanging(object sender, EventArgs e)
		{
			_isProjectActive = false;
		}

		private void OnResultsChanged(object sender, EventArgs e)
		{
			ISequenceResultsProvider provider = sender as ISequenceResultsProvider;
			if (provider == null)
			{
				return;
			}
			// A task is matched by its name against the block name of the results; SingleOrDefault
			// throws if two tasks share that name.
			Task task = Sequences.ChildComponents.OfType<Task>().SingleOrDefault((Task t) => t.Name == ((BlockStatus)provider.Results).BlockName);
			if (task == null || !task.IsRecording)
			{
				return;
			}
			// Without a playback directory nothing is recorded.
			if (string.IsNullOrEmpty(task.PlaybackDirectory))
			{
				return;
			}
			// Failures in building the frame, including the cast of the results, are logged here
			// instead of propagating into the provider's event.
			try
			{
				Frame frame = _frameCreator.CreateFrame((SequenceExecutionResults)provider.Results, _frameNameGenerator);
				if (frame != null)
				{
					OnRecordCompleted(task, frame);
				}
			}
			catch (Exception ex)
			{
				Log.ErrorException(GetString(1086), ex);
			}
		}

		private void OnRecordCompleted(Task task, Frame frame)
		{
			// With no subscribers the event is simply not raised.
			RecordCompleted?.Invoke(this, new RecordCompletedEventArgs(task, frame));
		}

		static RecordService()
		{
			Log = LogManager.GetLogger(typeof(RecordService));
		}

		private void OnTaskAdded(Task task)
		{
			AddProvider(task);
		}

		private static string GetString(int id)
		{
			return (string)l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
		}
	}
}
