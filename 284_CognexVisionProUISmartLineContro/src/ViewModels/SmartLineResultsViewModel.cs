/*
 * Presents a SmartLineResults subject as a list of result rows for a data grid and keeps the
 * grid's selected row in step with the selected graphic in the last run's result graphics. Setting
 * Subject rebuilds the rows and takes the selection from the graphics, while setting LastRunRecord
 * walks the record tree to find the graphics collection and subscribes to each graphic's Changed
 * event. A graphic becoming selected updates SelectedItem, and a new SelectedItem marks the
 * graphic with the same ID as selected, matching rows and graphics by ID. The row count drives the
 * header visibility and the summary text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MivaNix;
using MivaNix.SmartLine;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.SmartLine.Controls.Properties;

namespace Cognex.VisionProUI.SmartLine.Controls.ViewModels
{
    /// <summary>
    /// View model for SmartLineResults
    /// </summary>
    public class SmartLineResultsViewModel: NotifyObject, ISubjectEventListener
    {

        #region Private Fields

        private SmartLineResults _results;
        private List<SmartLineResult> _smartResults = new List<SmartLineResult>();
        private Record _lastRunRecord;
        private SmartLineResult _selectedItem;
        private GraphicCollection _toolResultGraphics;
        private const string RecordPath = "LastRun.InputImage.CompositeResultGraphics";
        /// <summary>
        /// Split gives "LastRun", "InputImage" and "CompositeResultGraphics"; the first is skipped
        /// because the walk starts at LastRunRecord itself.
        /// </summary>
        private readonly IEnumerable<string> RecordPathSegments = RecordPath.Split('.').Skip(1);
        #endregion

        #region Properties
        /// <summary>
        /// Headers are hidden when there are no rows.
        /// </summary>
        public DataGridHeadersVisibility ShowHeaders => NumberOfResultRecord <= 0 ? DataGridHeadersVisibility.None : DataGridHeadersVisibility.Column;
        
        /// <summary>
        /// Two or more rows use the plural resource text; zero or one use the singular, for example
        /// "0 " followed by the singular text.
        /// </summary>
        public string ResultsText => NumberOfResultRecord >= 2 ? $"{NumberOfResultRecord} {Resources.SmartLine_Results_ResultsText}" : $"{NumberOfResultRecord} {Resources.SmartLine_Results_ResultText}";

        public SmartLineResults Subject 
        {
            get => _results; 
            set
            {
                if (value != _results)
                {
                    _results = value;
                    // Rows are rebuilt before the selection is looked up, because
                    // GetSelectedGraphics searches SmartLineResults by ID.
                    SmartLineResults = MakeSmartLineResults(_results);
                    SelectedItem = GetSelectedGraphics();
                    OnPropertyChanged(nameof(Subject));
                    OnPropertyChanged(nameof(ResultsText));
                    OnPropertyChanged(nameof(ShowHeaders));
                }
            }
        }
        public List<SmartLineResult> SmartLineResults 
        {
            get => _smartResults;
            set
            {
                _smartResults = value;
                OnPropertyChanged(nameof(SmartLineResults));
            }
        }

        public SmartLineResult SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // The value is stored before the graphic is selected, so if that selection comes
                // back through SelectedGraphics_Changed with the same row, the reference check
                // stops the loop.
                if (!ReferenceEquals(_selectedItem, value))
                {
                    _selectedItem = value;
                    SetSelectedGraphicsItem(value);
                    OnPropertyChanged(nameof(SelectedItem));
                }
            }
        }

        public Record LastRunRecord
        {
            set
            {
                _lastRunRecord = value;
                // Handlers come off the old graphics before CollectToolGraphics replaces the
                // field, or the old graphics would keep updating the selection.
                UnsubscribeFromGraphicsElementChanged();
                CollectToolGraphics();
                SubscribeToGraphicsElementChanged();
            }
            get => _lastRunRecord;
        }

        #endregion

        #region private Methods
        /// <summary>
        /// Get selected item into results
        /// </summary>
        /// <returns></returns>
        private SmartLineResult GetSelectedGraphics()
        {
            CompositeShape selectedGraphics = null;
            if (_toolResultGraphics != null)
            {
                foreach (IGraphic graphic in _toolResultGraphics)
                {
                    // Every graphic in the collection must be a CompositeShape, or this cast
                    // throws; the first selected one wins.
                    var item = (CompositeShape)graphic;
                    if (item.Selected)
                    {
                        selectedGraphics = item;
                        break;
                    }
                }
            }

            if (selectedGraphics == null)
            {
                return null;
            }

            return SmartLineResults.FirstOrDefault(item => item.ID == selectedGraphics.ID);
        }

        /// <summary>
        /// Set the selected graphics item
        /// </summary>
        /// <param name="selectedItem"></param>
        private void SetSelectedGraphicsItem(SmartLineResult selectedItem)
        {
            if (_toolResultGraphics == null)
            {
                return;
            }

            var selectedGraphics =
                _toolResultGraphics.FirstOrDefault(item => ((CompositeShape) item).ID == (selectedItem?.ID ?? -1)) as
                    CompositeShape;

            if (selectedGraphics != null)
            {
                selectedGraphics.Selected = true;
            }
        }

        /// <summary>
        /// A null row list counts as zero rows.
        /// </summary>
        private int NumberOfResultRecord => SmartLineResults?.Count ?? 0;

        private void SubscribeToGraphicsElementChanged()
        {
            if (_toolResultGraphics != null)
            {
                foreach (IGraphic graphic in _toolResultGraphics)
                {
                    graphic.Changed += SelectedGraphics_Changed;
                }
            }
        }

        private void UnsubscribeFromGraphicsElementChanged()
        {
            if (_toolResultGraphics != null)
            {
                foreach (IGraphic graphic in _toolResultGraphics)
                {
                    graphic.Changed -= SelectedGraphics_Changed;
                }
            }
        }

        private void SelectedGraphics_Changed(object sender, ChangedEventArgs e)
        {
            // Only changes that carry the selected flag update the row selection.
            if ((e.StateFlags & GraphicInteractiveBase.SfSelected) != 0)
            {
               SelectedItem = GetSelectedGraphics();
            }
        }

        private void CollectToolGraphics()
        {
            var record = LastRunRecord;
            foreach (var recordName in RecordPathSegments)
            {
                // A missing record at any step stops the walk and leaves _toolResultGraphics as it
                // was.
                if (record == null || !record.SubRecords.ContainsKey(recordName))
                {
                    return;
                }
                record = record.SubRecords.GetRecord(recordName);
            }
            _toolResultGraphics = (GraphicCollection)record?.Content;
        }

        private List<SmartLineResult> MakeSmartLineResults(SmartLineResults originalResults)
        {
            var smartLineResults = new List<SmartLineResult>();
            // A null subject gives an empty list, so the count is 0 and headers are hidden.
            if (originalResults == null)
            {
                return smartLineResults;
            }

            foreach (var originalResult in originalResults)
            {
                smartLineResults.Add(new SmartLineResult(originalResult));
            }

            return smartLineResults;
        }

        #endregion

        #region START TO SUSPEND HANDLE EVENTS SECTION

        /// <summary>
        /// Remove Event Subscription temporarily
        /// </summary>
        public void SuspendEvents()
        {
            UnsubscribeFromGraphicsElementChanged();
        }

        /// <summary>
        /// Add Event Subscription
        /// </summary>
        public void ResumeEvents()
        {
            // Handlers are removed first so that resuming twice does not attach them twice, and
            // the selection is read again to catch changes made while suspended.
            UnsubscribeFromGraphicsElementChanged();
            SubscribeToGraphicsElementChanged();
            SelectedItem = GetSelectedGraphics();
        }
        #endregion
    }
}
