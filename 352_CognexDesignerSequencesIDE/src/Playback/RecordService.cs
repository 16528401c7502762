/*
 * Turns sequence results into recorded frames. The service keeps one results provider per Task
 * among the sequence service's children. When a provider reports results for a task that is
 * recording and has a playback directory, it builds a Frame and raises RecordCompleted. Providers
 * are rebuilt whenever the sequence service's collection changes and are disposed on stop.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Composition;
using System.Linq;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    [Layer(ApplicationLayer.Sequences, -500000d)]
    [TypeName("Record")]
    internal class RecordService : ApplicationService, IRecordService
    {
        public const string DisplayName = "RecordService";
        private static readonly ILogger Logger = LogManager.GetLogger(typeof (RecordService));
        private static SequenceService _sequenceService;

        private readonly IFrameCreator _frameCreator;
        private readonly IResultProviderFactory _resultProviderFactory;
        /// <summary>
        /// Owned by this service: each provider is subscribed to ResultsChanged on creation and is
        /// unsubscribed and disposed when unhooked.
        /// </summary>
        private readonly List<ISequenceResultsProvider> _resultsProviders = new List<ISequenceResultsProvider>();
        private EventHandler<RecordCompletedEventArgs> _recordCompleted;

        public RecordService(SequenceService sequenceService, [Import(AllowDefault = true)]IResultProviderFactory resultProviderFactory,
            [Import(AllowDefault = true)]IFrameCreator frameCreator)
        {
            _sequenceService = sequenceService;
            // Both optional imports must be present. Without either one, no providers are created
            // and collection changes are never observed, so RecordCompleted never fires.
            if (frameCreator == null || resultProviderFactory == null)
                return;

            _resultProviderFactory = resultProviderFactory;
            _frameCreator = frameCreator;
            HookupToResultProviders();
            _sequenceService.CollectionChanged += SequenceServiceChildren_CollectionChanged;
        }

        public event EventHandler<RecordCompletedEventArgs> RecordCompleted
        {
            // Lock-free subscription: the handler is combined with a snapshot of the delegate and
            // published with CompareExchange. The loop retries whenever another thread replaced
            // the field in between, so concurrent adds are not lost.
            add
            {
                EventHandler<RecordCompletedEventArgs> recordCompleted;
                var current = _recordCompleted;
                do
                {
                    recordCompleted = current;
                    var value2 = (EventHandler<RecordCompletedEventArgs>) Delegate.Combine(recordCompleted, value);
                    current = Interlocked.CompareExchange(ref _recordCompleted, value2, recordCompleted);
                } while (current != recordCompleted);
            }
            // Same compare-and-swap retry loop as add, using Delegate.Remove instead.
            remove
            {
                EventHandler<RecordCompletedEventArgs> recordCompleted;
                var current = _recordCompleted;
                do
                {
                    recordCompleted = current;
                    var value2 = (EventHandler<RecordCompletedEventArgs>) Delegate.Remove(recordCompleted, value);
                    current = Interlocked.CompareExchange(ref _recordCompleted, value2, recordCompleted);
                } while (current != recordCompleted);
            }
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
            UnhookFromResultProviders();
            _sequenceService.CollectionChanged -= SequenceServiceChildren_CollectionChanged;
        }

        protected override string GetServiceName()
        {
            return "RecordService";
        }

        private void HookupToResultProviders()
        {
            // The old providers are released first so a rebuild does not leave duplicate
            // subscriptions firing for the same task.
            UnhookFromResultProviders();

            foreach (var sequence in _sequenceService.ChildComponents.OfType<Task>())
            {
                var resultsProvider = _resultProviderFactory.CreateResultsProviderFor(sequence);
                resultsProvider.ResultsChanged += ResultsProvider_ResultsChanged;
                _resultsProviders.Add(resultsProvider);
            }
        }

        private void UnhookFromResultProviders()
        {
            foreach (var resultsProvider in _resultsProviders)
            {
                resultsProvider.ResultsChanged -= ResultsProvider_ResultsChanged;
                resultsProvider.Dispose();
            }
            _resultsProviders.Clear();
        }

        private void SequenceServiceChildren_CollectionChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
        {
            // Any collection change, whatever its action, rebuilds every provider rather than
            // adjusting only the affected items.
            HookupToResultProviders();
        }

        private void ResultsProvider_ResultsChanged(object sender, EventArgs e)
        {
            var resultsProvider = sender as ISequenceResultsProvider;
            if (resultsProvider == null)
                return;

            // Results are matched to a task by block name. No match ends the handler, while
            // SingleOrDefault throws if two Task children share the name.
            var currentTask = _sequenceService.ChildComponents.OfType<Task>().SingleOrDefault(t => t.Name == resultsProvider.Results.BlockName);
            if (currentTask == null)
                return;

            if (!currentTask.IsRecording)
                return;
            if (string.IsNullOrEmpty(currentTask.PlaybackDirectory))
                return;

            // A creation failure is logged rather than propagated to the provider raising
            // ResultsChanged. A null frame raises nothing.
            try
            {
                var frame = _frameCreator.CreateFrame(resultsProvider.Results);
                if (frame != null)
                    OnRecordCompleted(currentTask, frame);
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error during frame creation.", ex);
            }
        }

        private void OnRecordCompleted(Task task, Frame frame)
        {
            // Copying the delegate to a local means a concurrent unsubscribe cannot null it
            // between the check and the call.
            var handler = _recordCompleted;
            if (handler == null)
                return;

            handler(this, new RecordCompletedEventArgs(task, frame));
        }
    }
}
