/*
 * Turns live CogSocket recording notifications into a list of message view models for display.
 * Every preview callback, whatever thread raises it, is posted to the SynchronizationContext
 * captured at construction. UpdateViewModelFor then runs there, creating one
 * CogSocketMessageViewModel the first time a record is seen and refreshing it on later
 * notifications. The lookup and Messages are changed only inside those posted callbacks, so all
 * their changes happen on that context.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using Cognex.InSight.Controls.ViewModels;
using Cognex.Mvvm;
using Cognex.InSight.Mocking;
using Cognex.Extensions;

namespace Cognex.InSight.Controls.Display.Debugging.Internal
{
    /// <summary>
    /// View model for the temporal view of the controller events.
    /// </summary>
    public class CogSocketMessageRecorderViewModel : BaseViewModel, ICogSocketRecordPreviewHandler
    {
        /// <summary>
        /// Maps each record object to its view model, so the start and end notifications of one
        /// request update a single row.
        /// </summary>
        private readonly Dictionary<object, CogSocketMessageViewModel> _viewModelLookup;
        private readonly ICogSocketRecordPreviewHandler _self;
        private CogSocketMessageViewModel _selectedItem;
        private readonly SynchronizationContext _originContext;

        /// <summary>
        /// The context passed here decides where every update runs; passing a UI context keeps
        /// changes to Messages on the UI thread.
        /// </summary>
        internal CogSocketMessageRecorderViewModel(SynchronizationContext originContext)
        {
            Messages = new ObservableCollection<CogSocketMessageViewModel>();
            _originContext = originContext;
            _viewModelLookup = new Dictionary<object, CogSocketMessageViewModel>();
            _self = this;
        }

        public ObservableCollection<CogSocketMessageViewModel> Messages { get; set; }

        public CogSocketMessageViewModel SelectedItem
        {
            get { return _selectedItem; }
            set { SetField(ref _selectedItem, value, nameof(SelectedItem)); }
        }

        private void UpdateViewModelFor(IRecord record)
        {
            // A record seen for the first time has no entry. It is added to both the lookup and
            // the end of Messages, so rows appear in the order their first updates run.
            CogSocketMessageViewModel viewModel = _viewModelLookup.GetValueOrDefault(record);

            if (viewModel == null)
            {
                viewModel = new CogSocketMessageViewModel(record);
                _viewModelLookup.Add(record, viewModel);
                Messages.Add(viewModel);
            }

            // IsComplete comes from EndTime alone. A record whose EndTime is still zero, such as a
            // request with no reply yet, shows false, and once an end time is set the next
            // notification turns it true.
            viewModel.IsComplete = record.EndTime.TotalMilliseconds != 0;
            viewModel.Start = record.StartTime;
            viewModel.End = record.EndTime;
            viewModel.Path = record.Path;
            
            // The first matching type in the chain below decides Type and the JSON text; a record
            // matching none of them keeps whatever those fields held before.
            var cogSocketRecord = record as CogSocketRecord;
            var httpRequestRecord = record as HttpRequestRecord;
            var cogSocketEventRecord = record as CogSocketEventRecord;

            if (cogSocketRecord != null)
            {
                viewModel.Type = "Cog";
                viewModel.IncomingJson = cogSocketRecord.JsonResponse;
                viewModel.OutgoingJson = cogSocketRecord.JsonRequest;
            }
            else if (httpRequestRecord != null)
            {
                viewModel.Type = "Http";
                viewModel.IncomingJson = "n/a";
                viewModel.OutgoingJson = "n/a";
                viewModel.Data = httpRequestRecord.Data;
            }
            else if (cogSocketEventRecord != null)
            {
                viewModel.Type = "Event";
                viewModel.IncomingJson = cogSocketEventRecord.Json;
                viewModel.OutgoingJson = "n/a";
            }

            // Override the response...
            if (record.Exception != null)
                viewModel.IncomingJson = record.Exception.ToString();
        }

        private void UpdateViewModelOnCorrectThreadFor(IRecord record)
        {
            // Post queues the update and returns at once, so the notifying thread does not wait.
            // The record travels as the state argument and is cast back inside the callback.
            _originContext.Post(d => UpdateViewModelFor((IRecord)d), record);
        }

        /// <summary>
        /// All five notifications take the same path, because UpdateViewModelFor reads the record's
        /// current state rather than which notification arrived.
        /// </summary>
        void ICogSocketRecordPreviewHandler.MarkOutgoing(CogSocketRecord record)
        {
            UpdateViewModelOnCorrectThreadFor(record);
        }

        void ICogSocketRecordPreviewHandler.MarkIncoming(CogSocketRecord record)
        {
            UpdateViewModelOnCorrectThreadFor(record);
        }

        void ICogSocketRecordPreviewHandler.MarkStarted(HttpRequestRecord record)
        {
            UpdateViewModelOnCorrectThreadFor(record);
        }

        void ICogSocketRecordPreviewHandler.MarkEnded(HttpRequestRecord record)
        {
            UpdateViewModelOnCorrectThreadFor(record);
        }

        void ICogSocketRecordPreviewHandler.MarkEvent(CogSocketEventRecord record)
        {
            UpdateViewModelOnCorrectThreadFor(record);
        }
    }
}
