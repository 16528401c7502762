/*
 * Keeps a live set of training items that have no class assignments, each paired with an OCR
 * result from running the operator on its image. It subscribes to the operator, its training
 * database, each training item and each item's assignment collection. It then adds or drops
 * entries as items become labeled, unlabeled, training or not. Operator and region changes rerun
 * or blank every entry's result between start and end events, and per-entry events report each
 * change. Dispose detaches the handlers it can reach.
 */
using EventArgs = System.EventArgs;
using System;
using System.Collections.Generic;
using System.Linq;
using MivaNix;
using MivaNix.Core.Implementation;
using MivaNix.ELCore;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.Collections;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Controls.Internal;
using MivaNix.Tool.Implementation;
using MivaNix.Implementation.Serialization;
using Cognex.Rbbt;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls {
    /// <summary>
    /// Pairs one training item with its latest OCR result; setting Results goes through
    /// SetBackingField, so listeners get a change notification.
    /// </summary>
    public class UnlabeledResultItem : NotifyObject {
        private OCRResult _results;

        public TrainData TrainData { get; }
        public OCRResult Results { get => _results; set => SetBackingField(ref _results, value); }

        public UnlabeledResultItem(TrainData data, OCRResult results) {
            TrainData = data;
            Results = results;
        }
    }
    public class UnlabeledResults : IDisposable {
        /// <summary>
        /// Chooses the call Execute makes: the trained model only once the operator reports it is
        /// trained, or the pretrained model regardless of training state.
        /// </summary>
        public enum Mode {
            TrainedModel,
            PreTrainedModel,
        }

        /// <summary>
        /// Narrow view of the operator that the internal constructor accepts, so the tracker can
        /// run against any implementation, not only OCROperator.
        /// </summary>
        public interface IOCROperator {
            TrainDataDatabase TrainingDatabase { get; }
            event EventHandler<ChangedEventArgs> Changed;
            bool Trained { get; }
            OCRResult Execute(IImage image);
            OCRResult ExecutePreTrained(IImage image);
            IRegion Region { get; }
        }
        /// <summary>
        /// Forwards each member to the wrapped OCROperator; only TrainingDatabase and the Changed
        /// accessors check for a null operator, and the rest dereference it directly.
        /// </summary>
        class OCROperatorAdapter : IOCROperator {
            private readonly OCROperator _operator;

            public OCROperatorAdapter(OCROperator @operator) {
                _operator = @operator;
            }

            public TrainDataDatabase TrainingDatabase => _operator?.TrainingDatabase;
            public event EventHandler<ChangedEventArgs> Changed { add { if (_operator != null) _operator.Changed += value; } remove { if (_operator != null) _operator.Changed -= value; } }
            public bool Trained => _operator.Trained;
            public OCRResult Execute(IImage image) => _operator.Execute(image);
            public OCRResult ExecutePreTrained(IImage image) => _operator.ExecutePretrained(image);
            public IRegion Region => _operator.Region;
        }


        private readonly IOCROperator _operator;
        private readonly Mode _mode;
        private IRegion _region;

        public event EventHandler Clearing;
        public event EventHandler Cleared;
        public event EventHandler Regenerating;
        public event EventHandler Regenerated;
        public event EventHandler<UnlabeledResultItem> ItemAdded;
        public event EventHandler<UnlabeledResultItem> ItemRemoved;
        public event EventHandler<UnlabeledResultItem> ItemChanged;

        public UnlabeledResults(OCROperator @operator, Mode mode)
           : this(new OCROperatorAdapter(@operator), mode) {
        }

        /// <summary>
        /// With no operator or no database, nothing is subscribed and the set stays empty.
        /// Otherwise existing items are observed and unlabeled ones added, running OCR on each,
        /// before the region is hooked.
        /// </summary>
        internal UnlabeledResults(IOCROperator @operator, Mode mode) {
            _operator = @operator;
            _mode = mode;
            if (_operator?.TrainingDatabase == null) return;
            _operator.Changed += OnOperatorChanged;
            _operator.TrainingDatabase.ItemAdded += OnTrainingDatabaseItemAdded;
            _operator.TrainingDatabase.ItemRemoved += OnTrainingDatabaseItemRemoved;
            if (_operator.TrainingDatabase?.TrainingData == null) return;
            foreach (TrainData data in _operator.TrainingDatabase.TrainingData)
                ObserveAndAddIfUnlabeled(data);
            Region = _operator.Region;
        }

        private void OnRegionChanged(object sender, ChangedEventArgs e) {
            RegenerateAllResults();
        }

        private readonly Dictionary<TrainData, UnlabeledResultItem> _items = new Dictionary<TrainData, UnlabeledResultItem>();
        public UnlabeledResultItem this[TrainData data] => _items[data];
        public virtual IEnumerable<UnlabeledResultItem> TrainingData => _items.Values;


        /// <summary>
        /// Write-only; moves the Changed subscription from the old region to the new one, so only
        /// the current region triggers regeneration, and null just detaches.
        /// </summary>
        private IRegion Region {
            set {
                if (_region != null) _region.Changed -= OnRegionChanged;
                _region = value;
                if (_region != null) _region.Changed += OnRegionChanged;
            }
        }

        /// <summary>
        /// A region change both rehooks the region and reruns all results. A trained flag alone
        /// reruns results when the operator is now trained and otherwise nulls every entry's result
        /// without rerunning.
        /// </summary>
        private void OnOperatorChanged(object sender, ChangedEventArgs e) {
            if (e.StateFlags.HasFlag(RedAlert.RegionChangedFlag))
                Region = _operator.Region;
            if (e.StateFlags.HasFlag(RedAlert.ResultsChangedFlag) ||
                e.StateFlags.HasFlag(RedAlert.ExecuteTimeChangedFlag) ||
                e.StateFlags.HasFlag(RedAlert.RegionChangedFlag) ||
                e.StateFlags.HasFlag(RedAlert.PerformanceChangedFlag))
                RegenerateAllResults();
            else if (e.StateFlags.HasFlag(RedAlert.TrainedFlag))
                if (_operator.Trained) RegenerateAllResults();
                else ClearAllResults();
        }
        private void OnTrainingDatabaseItemRemoved(object sender, DatabaseItemsChangedEventArgs e) {
            IgnoreAndRemove(e.ChangedItem);
        }
        private void OnTrainingDatabaseItemAdded(object sender, DatabaseItemsChangedEventArgs e) {
            ObserveAndAddIfUnlabeled(e.ChangedItem);
        }
        /// <summary>
        /// Items without an assignment collection are neither observed nor added.
        /// </summary>
        private void ObserveAndAddIfUnlabeled(TrainData data) {
            if (data?.Assignments == null) return;
            Observe(data);
            AddIfUnlabeled(data);
        }
        private void IgnoreAndRemove(TrainData data) {
            Ignore(data);
            Remove(data);
        }
        private void Observe(TrainData data) {
            if (data == null) return;
            data.Changed += OnTrainDataChanged;
            if (data.Assignments == null) return;
            data.Assignments.InsertedItem += OnAssignmentInserted;
            data.Assignments.RemovedItem += OnAssignmentRemoved;
            data.Assignments.Cleared += OnAssignmentCleared;
        }
        private void Ignore(TrainData data) {
            if (data.Assignments == null) return;
            data.Changed -= OnTrainDataChanged;
            data.Assignments.InsertedItem -= OnAssignmentInserted;
            data.Assignments.RemovedItem -= OnAssignmentRemoved;
            data.Assignments.Cleared -= OnAssignmentCleared;
        }
        /// <summary>
        /// Only an image change is acted on: the item is added if it is a training item and
        /// unlabeled, otherwise its entry is dropped.
        /// </summary>
        private void OnTrainDataChanged(object sender, ChangedEventArgs e) {
            if (!(sender is TrainData data)) return;
            if (!e.StateFlags.HasFlag(RedAlert.ImageChangedFlag)) return; // Doesn't affect the results
            if (data.IsTraining) AddIfUnlabeled(data);
            else Remove(data);
        }
        /// <summary>
        /// Any inserted assignment labels the item, so its entry is dropped; the sender collection
        /// is mapped back to its owning item through the database.
        /// </summary>
        private void OnAssignmentInserted(object sender, CollectionInsertEventArgs<ClassItemToShapeAssignment> e) {
            if (!(sender is ClassItemToShapeAssignmentCollection collection)) return;
            TrainData data = GetSmartTrainData(collection);
            if (data == null) return;
            Remove(data);
        }
        /// <summary>
        /// Removing an assignment may leave the item unlabeled; AddIfUnlabeled rechecks whether the
        /// collection is empty.
        /// </summary>
        private void OnAssignmentRemoved(object sender, CollectionRemoveEventArgs<ClassItemToShapeAssignment> e) {
            if (!(sender is ClassItemToShapeAssignmentCollection collection)) return;
            AddIfUnlabeled(GetSmartTrainData(collection));
        }
        private void OnAssignmentCleared(object sender, EventArgs e) {
            if (!(sender is ClassItemToShapeAssignmentCollection collection)) return;
            AddIfUnlabeled(GetSmartTrainData(collection));
        }
        private void Remove(TrainData data) {
            if (!_items.TryGetValue(data, out var item)) return;
            _items.Remove(data);
            ItemRemoved?.Invoke(this, item);
        }
        /// <summary>
        /// An entry is created only when the assignments are empty, the item is a training item and
        /// no entry exists yet; a null collection counts as labeled. OCR runs once here, and later
        /// reruns come from RegenerateAllResults.
        /// </summary>
        private void AddIfUnlabeled(TrainData data) {
            if (data.Assignments?.Any() ?? true) return;
            if (!data.IsTraining) return;
            if (_items.ContainsKey(data)) return;
            OCRResult results = Execute(data);
            var item = new UnlabeledResultItem(data, results);
            _items[data] = item;
            ItemAdded?.Invoke(this, item);
        }
        /// <summary>
        /// Any exception from the operator becomes a null result, and trained mode returns null
        /// until the operator is trained, so an entry can hold no result.
        /// </summary>
        private OCRResult Execute(TrainData data) {
            try {
                return _mode == Mode.PreTrainedModel ? _operator.ExecutePreTrained(data.Image) :
                    _operator.Trained ? _operator.Execute(data.Image) : null;
            } catch (Exception) {
                return null;
            }
        }
        /// <summary>
        /// Entries stay in the set; only their results are nulled, with ItemChanged raised per
        /// entry between Clearing and Cleared.
        /// </summary>
        private void ClearAllResults() {
            Clearing?.Invoke(this, EventArgs.Empty);
            foreach (UnlabeledResultItem item in _items.Values) {
                item.Results = null;
                ItemChanged?.Invoke(this, item);
            }
            Cleared?.Invoke(this, EventArgs.Empty);
        }
        public void Refresh() {
            RegenerateAllResults();
        }
        /// <summary>
        /// Entries whose image is null are skipped and keep their previous result.
        /// </summary>
        private void RegenerateAllResults() {
            Regenerating?.Invoke(this, EventArgs.Empty);
            foreach (UnlabeledResultItem item in _items.Values.Where(i => i.TrainData.Image != null)) {
                item.Results = Execute(item.TrainData);
                ItemChanged?.Invoke(this, item);
            }
            Regenerated?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Matches the owning item by collection reference; SingleOrDefault returns null when no
        /// item owns it and throws if more than one does.
        /// </summary>
        private TrainData GetSmartTrainData(ClassItemToShapeAssignmentCollection collection) {
            TrainDataDatabase database = _operator.TrainingDatabase;
            if (database == null) return null;
            return database.TrainingData.SingleOrDefault(d => d.Assignments == collection);
        }

        #region IDisposable Implementation

        /// <summary>
        /// Detaches from the region, the operator, the database and every current training item;
        /// existing entries are left in the set.
        /// </summary>
        public void Dispose() {
            Region = null;
            _operator.Changed -= OnOperatorChanged;
            if (_operator.TrainingDatabase != null) {
                _operator.TrainingDatabase.ItemAdded -= OnTrainingDatabaseItemAdded;
                _operator.TrainingDatabase.ItemRemoved -= OnTrainingDatabaseItemRemoved;
                if (_operator.TrainingDatabase?.TrainingData != null)
                    foreach (TrainData data in _operator.TrainingDatabase.TrainingData)
                        Ignore(data);
            }
        }

        #endregion
    }
}
