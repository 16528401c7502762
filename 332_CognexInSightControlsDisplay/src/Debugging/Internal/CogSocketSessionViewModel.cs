/*
 * Loads a saved CogSocket session from a directory the user chooses and shows its records as
 * message view models. Load asks the dialog provider for a folder, clears the list, and runs
 * RecordedCogSocketSession.LoadSavedSessionToNew on the thread pool. Meanwhile a Progress<IRecord>
 * created on the calling thread passes each finished record to RecordFinished, and from there to
 * UpdateViewModelFor. The loaded session is kept only when loading returns a result, and errors
 * are shown through the dialog provider.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Cognex.InSight.Controls.ViewModels;
using Cognex.Mvvm;
using Cognex.InSight.Mocking;
using Cognex.Extensions;
using System.Threading.Tasks;
using System;

namespace Cognex.InSight.Controls.Display.Debugging.Internal
{
    class CogSocketSessionViewModel : BaseViewModel
    {
        private RecordedCogSocketSession _session;
        /// <summary>
        /// Maps record objects to rows, so repeated progress reports for one record update the same
        /// row.
        /// </summary>
        private readonly Dictionary<object, CogSocketMessageViewModel> _viewModelLookup;
        private CogSocketMessageViewModel _selectedItem;
        private readonly IDialogProvider _dialogProvider;

        internal CogSocketSessionViewModel(IDialogProvider dialogProvider)
        {
            Messages = new ObservableCollection<CogSocketMessageViewModel>();
            _viewModelLookup = new Dictionary<object, CogSocketMessageViewModel>();
            // The command runs Load, which ignores its parameter.
            LoadCommand = new BasicCommand() { ExecuteDelegate = Load };
            _dialogProvider = dialogProvider;
        }

        public ObservableCollection<CogSocketMessageViewModel> Messages { get; private set; }

        public CogSocketMessageViewModel SelectedItem
        {
            get { return _selectedItem; }
            set { SetField(ref _selectedItem, value, nameof(SelectedItem)); }
        }

        public BasicCommand LoadCommand { get; private set; }
        
        private void UpdateViewModelFor(IRecord record)
        {
            CogSocketMessageViewModel viewModel = _viewModelLookup.GetValueOrDefault(record);

            if (viewModel == null)
            {
                viewModel = new CogSocketMessageViewModel(record);
                _viewModelLookup.Add(record, viewModel);
                Messages.Add(viewModel);
            }

            // An EndTime of zero is treated as not finished, so a record reported before it has an
            // end time shows as incomplete.
            viewModel.IsComplete = record.EndTime.TotalMilliseconds != 0;
            viewModel.Start = record.StartTime;
            viewModel.End = record.EndTime;
            viewModel.Path = record.Path;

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
                // HTTP rows carry no JSON of their own and point to the matching CogSocket row;
                // only their raw data is kept.
                viewModel.Type = "Http";
                viewModel.IncomingJson = "See Corresponding CogSocket Record";
                viewModel.OutgoingJson = "See Corresponding CogSocket Record";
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

        /// <summary>
        /// The async void handler runs from the command; exceptions from loading are
        /// reported through the dialog provider.
        /// </summary>
        private async void Load(object obj)
        {
            // A cancelled or empty selection gives a null or empty path, and the method then does
            // nothing.
            var directoryPath = _dialogProvider.SelectDirectory();
            if (!String.IsNullOrEmpty(directoryPath))
            {
                // Disabling the command keeps a second load from starting while this one runs.
                LoadCommand.Enabled = false;
                // Rows from a previous load are removed before the new ones stream in.
                Messages.Clear();

                RecordedCogSocketSession result = null;
                try
                {
                    // Progress<T> captures the current SynchronizationContext when it is created.
                    // Constructing it here, before Task.Run, makes RecordFinished run on the
                    // calling thread rather than on the pool thread.
                    var progressReporter =
                        new Progress<IRecord>(RecordFinished);

                    // Reading the saved session on a pool thread lets the caller's thread keep
                    // handling progress reports while the records load.
                    result = await Task.Run(() =>
                                        RecordedCogSocketSession.LoadSavedSessionToNew(directoryPath, progressReporter));
                }
                catch (Exception e)
                {
                    // Only the message text is shown. The result stays null, so the previously
                    // loaded session is kept.
                    _dialogProvider.DisplayError(e.Message);
                }

                if (result != null)
                {
                    _session = result;
                }

                // Re-enabled on both success and failure so the command stays
                // usable.
                LoadCommand.Enabled = true;
            }
        }

        /// <summary>
        /// Receives each record as loading reports it and adds or refreshes its row.
        /// </summary>
        private void RecordFinished(IRecord newRecord)
        {
            UpdateViewModelFor(newRecord);
        }
    }
}
