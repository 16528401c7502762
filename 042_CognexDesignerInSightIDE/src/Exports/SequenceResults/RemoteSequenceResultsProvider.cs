/*
 * Supplies the latest execution results of one sequence from the default remote connection and
 * raises ResultsChanged when they change. Nothing is fetched until the IDE mode is Run, Runtime or
 * Debug; Initialize then reads the current results once and opens a tag subscription keyed on the
 * sequence's name. A tag update that carries results replaces Results and raises the event, and a
 * rename rebuilds the subscription under the new name. Dispose detaches the mode and name handlers
 * and releases the tag handler.
 */
using System;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.InSight.IDE.Exports.SequenceResults
{
	internal class RemoteSequenceResultsProvider : ISequenceResultsProvider, IDisposable
	{
		private static readonly ILogger logger;

		private readonly IRemoteConnection connection;

		private readonly Sequence sequence;

		private readonly Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider;

		/// <summary>
		/// The current tag subscription. It is null before the first subscribe and after
		/// Unsubscribe, and it is replaced rather than added to.
		/// </summary>
		private RemoteTagsHandler resultsTagsHandler;

		public event EventHandler ResultsChanged;

		/// <summary>
		/// Stays null until a fetch or a tag update delivers results.
		/// </summary>
		public SequenceExecutionResults Results { get; private set; }

		public RemoteSequenceResultsProvider(IRemoteConnectionService connectionService, Cognex.Designer.Editor.Modes.IDevEnvModeProvider devEnvModeProvider, Sequence sequence)
		{
			this.sequence = sequence;
			modeProvider = devEnvModeProvider;
			connection = (IRemoteConnection)connectionService.GetDefaultConnection();
			if (IsRunningMode(modeProvider.Mode))
			{
				Initialize();
			}
			else
			{
				// Only attached when not yet running; Dispose detaches it.
				modeProvider.ModeChanged += OnModeChanged;
			}
			((Cognex.Designer.Core.Handle)((Cognex.Designer.Core.ObjectModel.ApplicationComponent)sequence).Handle).NameChanged += OnSequenceNameChanged;
		}

		private static bool IsRunningMode(Cognex.Designer.Editor.Modes.DevEnvMode mode)
		{
			// Any other mode counts as not running, so no fetch or subscription happens in it.
			return mode == Cognex.Designer.Editor.Modes.DevEnvMode.Run || mode == Cognex.Designer.Editor.Modes.DevEnvMode.Runtime || mode == Cognex.Designer.Editor.Modes.DevEnvMode.Debug;
		}

		private void OnModeChanged(object sender, Cognex.Designer.Editor.Modes.DevEnvModeChangedEventArgs e)
		{
			if (IsRunningMode(modeProvider.Mode))
			{
				// Detaching before Initialize stops later mode changes from initializing again.
				modeProvider.ModeChanged -= OnModeChanged;
				Initialize();
			}
		}

		private void Initialize()
		{
			// The snapshot is read before subscribing, and the event is raised for it only when
			// the read returned results.
			Results = GetCurrentResults();
			SubscribeToResults();
			if (Results != null)
			{
				OnResultsChanged(new SequenceCompleteEventArgs(Results));
			}
		}

		private SequenceExecutionResults GetCurrentResults()
		{
			try
			{
				// Blocks on the Get's Result for a path built around the sequence's current name.
				// A non-results value becomes null through the cast, and any exception also yields
				// null.
				return connection.Get(string.Concat(default(StringId.StringId107536694), ((Cognex.Designer.Core.Handle)((Cognex.Designer.Core.ObjectModel.ApplicationComponent)sequence).Handle).Name, default(StringId.StringId401347273))).Result as SequenceExecutionResults;
			}
			catch
			{
				return null;
			}
		}

		private void OnSequenceNameChanged(object sender, Cognex.Designer.Core.NameChangedEventArgs e)
		{
			SubscribeToResults();
		}

		private void SubscribeToResults()
		{
			try
			{
				// Dropping the old handler first keeps a rename from leaving a subscription under
				// the old name.
				Unsubscribe();
				resultsTagsHandler = new RemoteTagsHandler(connection, modeProvider, new string[] { string.Concat(((Cognex.Designer.Core.Handle)((Cognex.Designer.Core.ObjectModel.ApplicationComponent)sequence).Handle).Name, default(StringId.StringId17650)) }, false, false);
				resultsTagsHandler.TagChanged += OnTagChanged;
			}
			catch (Exception ex)
			{
				// Failures are only logged, so the provider is left with no subscription and no
				// error reaches the caller.
				logger.ErrorException(default(StringId.StringId1105052928), ex);
			}
		}

		private void Unsubscribe()
		{
			RemoteTagsHandler remoteTagsHandler = resultsTagsHandler;
			if (remoteTagsHandler != null)
			{
				remoteTagsHandler.TagChanged -= OnTagChanged;
				resultsTagsHandler.Dispose();
				resultsTagsHandler = null;
			}
		}

		private void OnTagChanged(object sender, RemoteTagsHandler.RemoteTagChangedEventArgs e)
		{
			// Values of any other type are ignored and leave Results unchanged.
			if (e.Value is SequenceExecutionResults results)
			{
				Results = results;
				OnResultsChanged(new SequenceCompleteEventArgs(Results));
			}
		}

		private void OnResultsChanged(SequenceCompleteEventArgs e)
		{
			ResultsChanged?.Invoke(this, e);
		}

		static RemoteSequenceResultsProvider()
		{
			logger = LogManager.GetLogger(typeof(RemoteSequenceResultsProvider));
		}

		public void Dispose()
		{
			// This runs even if the handler was already removed, which a standard event accepts.
			modeProvider.ModeChanged -= OnModeChanged;
			((Cognex.Designer.Core.Handle)((Cognex.Designer.Core.ObjectModel.ApplicationComponent)sequence).Handle).NameChanged -= OnSequenceNameChanged;
			Unsubscribe();
		}
	}
}
