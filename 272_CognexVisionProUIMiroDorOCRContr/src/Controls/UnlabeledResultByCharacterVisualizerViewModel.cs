/*
 * Keeps an observable list of per-character view models built from unlabeled OCR results, grouping
 * each character result under the class of its first class score. The constructor subscribes to
 * the results' regenerate and clear lifecycle events and builds the initial groups. From then on,
 * item added, item removed and per-item PropertyChanged events update the groups one result item
 * at a time and drop groups that become empty. During Regenerating the item-level handlers are
 * detached and the groups cleared, and Regenerated rebuilds them and reattaches the handlers. The
 * two flags make item property changes be ignored during these phases. Every change to Characters
 * goes through the dispatcher given at construction, and Dispose detaches all handlers and
 * disposes every group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using MivaNix.ELCore;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.ViewModels;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    public class UnlabeledResultByCharacterVisualizerViewModel
        : NotifyObject, IByCharacterVisualizerViewModel
    {
        /// <summary>
        /// Used to marshal every change to _characters onto the thread that owns it.
        /// </summary>
        private readonly Dispatcher _dispatcher;
        private readonly UnlabeledResults _unlabeledResults;
        /// <summary>
        /// Holds one entry per class string and is exposed as Characters.
        /// </summary>
        private readonly ObservableCollection<TrainingResultByCharacterItemViewModel> _characters = new ObservableCollection<TrainingResultByCharacterItemViewModel>();
        /// <summary>
        /// Set on the dispatcher thread in Regenerating and cleared in Regenerated. While either
        /// flag is set, item property changes are dropped.
        /// </summary>
        private bool _unlabeledResultsRegenerating;
        private bool _unlabeledResultsClearing;

        public UnlabeledResultByCharacterVisualizerViewModel(UnlabeledResults unlabeledResults, Dispatcher dispatcher)
        {
            _unlabeledResults = unlabeledResults;
            _dispatcher = dispatcher;

            //Register the events unique to unlabeled results trainings.
            _unlabeledResults.Regenerating += UnlabeledResults_Regenerating;
            _unlabeledResults.Regenerated += UnlabeledResults_Regenerated;
            _unlabeledResults.Clearing += UnlabeledResults_Clearing;
            _unlabeledResults.Cleared += UnlabeledResults_Cleared;

            GenerateViewModelsFromUnlabeledResults();
        }

        /// <summary>
        /// Subscribes to item added and removed each time it runs. It runs from the constructor and
        /// from Regenerated, and Regenerating detaches those handlers first, so they are never
        /// attached twice.
        /// </summary>
        private void GenerateViewModelsFromUnlabeledResults()
        {
            _unlabeledResults.ItemAdded += UnlabeledResults_ItemAdded;
            _unlabeledResults.ItemRemoved += UnlabeledResults_ItemRemoved;

            // Maps class string to the (result item, assignment) pairs whose top score has that
            // class. It is built in full before any view model is created.
            var characterGrouping = new Dictionary<string, List<(UnlabeledResultItem Result, ICharacterAssignment Assignment)>>();

            foreach (var trainData in _unlabeledResults.TrainingData)
            {
                AddCharacterGroupings(characterGrouping, trainData);
            }

            foreach (var item in characterGrouping)
            {
                // Creates one group view model per class found.
                _characters.Add(new TrainingResultByCharacterItemViewModel(item.Key, item.Value));
            }
        }

        /// <summary>
        /// Unlike the other lifecycle handlers, this one is not marshalled, so the flag is reset on
        /// whichever thread raises Cleared.
        /// </summary>
        private void UnlabeledResults_Cleared(object sender, EventArgs e)
        {
            _unlabeledResultsClearing = false;
        }

        /// <summary>
        /// Clearing empties the groups but keeps the item added and removed handlers. The flag only
        /// stops property changes from rebuilding groups until Cleared arrives.
        /// </summary>
        private void UnlabeledResults_Clearing(object sender, EventArgs e)
        {
            _dispatcher.Invoke(() =>
            {
                _unlabeledResultsClearing = true;
                ClearCharacters();
            });
        }
        
        private void UnlabeledResults_Regenerated(object sender, EventArgs e)
        {
            _dispatcher.Invoke(() =>
            {
                // the results visualization should display the regenerated results 
                GenerateViewModelsFromUnlabeledResults();
                // The flag is reset only after the rebuild, so property changes raised during it
                // are ignored.
                _unlabeledResultsRegenerating = false;
            });
        }
        
        private void UnlabeledResults_Regenerating(object sender, EventArgs e)
        {
            _dispatcher.Invoke(() =>
            {
                // The flag is set before the handlers are detached, so a property change racing
                // with the teardown is dropped.
                _unlabeledResultsRegenerating = true;
                IgnoreUnlabeledResults();
                ClearCharacters();
            });
        }

        // Adds any character items from the unlabeled result to the character grouping dictionary.
        private void AddCharacterGroupings(Dictionary<string, List<(UnlabeledResultItem Result, ICharacterAssignment Assignment)>> characterGrouping, UnlabeledResultItem resultItem)
        {
            if (resultItem != null)
            {
                // Subscribes even when the item has no character results yet. A later property
                // change that adds results can then still create its groups.
                resultItem.PropertyChanged += UnlabeledResultItemOnPropertyChanged;
            }
            
            if (resultItem?.Results?.CharacterResults?.Any() != true)
            {
                return;
            }

            foreach (var charResult in resultItem.Results.CharacterResults)
            {
                // The first class score counts as the top match. For example, three characters
                // whose first scores have classes "A", "B" and "A" add two pairs under "A" and one
                // under "B". Characters whose first score has no class are skipped.
                var topMatch = charResult?.ClassScores?.FirstOrDefault();
                if (topMatch?.ClassItem?.Class != null)
                {
                    var charClass = topMatch.ClassItem?.Class;
                    if (!characterGrouping.ContainsKey(charClass))
                    {
                        characterGrouping[charClass] = new List<(UnlabeledResultItem Result, ICharacterAssignment Assignment)>();
                    }
                    characterGrouping[charClass].Add((resultItem, new CharacterAssignment(charResult)));
                }
            }
        }

        /// <summary>
        /// Drops every association for the item's TrainData and removes any group that becomes
        /// empty.
        /// </summary>
        private void UnlabeledResults_ItemRemoved(object sender, UnlabeledResultItem resultItem)
        {
            RemoveTrainData(resultItem.TrainData);
            resultItem.PropertyChanged -= UnlabeledResultItemOnPropertyChanged;
        }

        /// <summary>
        /// Groups only the new item, then merges those groups into the existing collection.
        /// </summary>
        private void UnlabeledResults_ItemAdded(object sender, UnlabeledResultItem resultItem)
        {

            // ReSharper disable once UseObjectOrCollectionInitializer
            var characterGrouping = new Dictionary<string, List<(UnlabeledResultItem Result, ICharacterAssignment Assignment)>>();
            AddCharacterGroupings(characterGrouping, resultItem);

            AddUnlabeledResultItemToCollection(characterGrouping);
        }

        private void AddUnlabeledResultItemToCollection(Dictionary<string, List<(UnlabeledResultItem Result, ICharacterAssignment Assignment)>> characterGrouping)
        {
            _dispatcher.Invoke(() =>
            {
                foreach (var charGroup in characterGrouping)
                {
                    // If we have already added a TrainDataToDisplay for this character, add the char result/train data to the existing
                    var train = _characters.FirstOrDefault(p => p.Character == charGroup.Key) as TrainingResultByCharacterItemViewModel;
                    if (train == null)
                    {
                        // If TrainToDisplayItem does not exist for this character
                        _characters.Add(new TrainingResultByCharacterItemViewModel(charGroup.Key, charGroup.Value));
                    }
                    else
                    {
                        // For an existing group, each pair is wrapped in an association view model
                        // and appended.
                        train.Add(charGroup.Value.Select(match => new ImageShapeAssociationViewModel(match.Result, match.Assignment)).ToList());
                    }
                }
            });
        }

        /// <summary>
        /// Any property change rebuilds the item's entries by removing them all and adding them
        /// again through the item-added path.
        /// </summary>
        private void UnlabeledResultItemOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // We don't want to process the UnlabeledResultItem PropertyChanged if we are regenerating unlabeled results.
            if (_unlabeledResultsRegenerating || _unlabeledResultsClearing)
            {
                return;
            }

            var changedResultItem = sender as UnlabeledResultItem;
            if (changedResultItem == null)
            {
                return;
            }
            
            RemoveTrainData(changedResultItem.TrainData);
            // Detaching here is needed because the item-added path subscribes again. Without it
            // the item would hold two subscriptions and every later change would be processed
            // twice.
            changedResultItem.PropertyChanged -= UnlabeledResultItemOnPropertyChanged;
            UnlabeledResults_ItemAdded(this, changedResultItem);
        }

        /// <summary>
        /// Removes and disposes, in every group, the associations whose TrainData matches, then
        /// disposes and removes the groups left empty. Both passes copy into lists first, so no
        /// collection is changed while it is being enumerated.
        /// </summary>
        private void RemoveTrainData(TrainData trainDataToRemove)
        {
            _dispatcher.Invoke(() =>
            {
                foreach (var training in _characters)
                {
                    var itemsToRemove1 = training.Associations.Where(p => p.TrainData == trainDataToRemove).ToList();
                    training.Remove(itemsToRemove1);
                    itemsToRemove1.ForEach(p => p.Dispose());
                }
                
                var emptyTrainData = _characters.Where(p => !p.Associations.Any()).ToList();
                foreach (var emptyTrainingItem in emptyTrainData)
                {
                    emptyTrainingItem.Dispose();
                    _characters.Remove(emptyTrainingItem);
                }
            });
        }

        /// <summary>
        /// Detaches the handlers from the results collection and from each item currently in it.
        /// Items removed earlier were already detached in the item-removed handler.
        /// </summary>
        private void IgnoreUnlabeledResults()
        {
            _unlabeledResults.ItemAdded -= UnlabeledResults_ItemAdded;
            _unlabeledResults.ItemRemoved -= UnlabeledResults_ItemRemoved;

            foreach (var item in _unlabeledResults.TrainingData)
            {
                item.PropertyChanged -= UnlabeledResultItemOnPropertyChanged;
            }
        }

        #region IByCharacterVisualizerViewModel

        public ObservableCollection<TrainingResultByCharacterItemViewModel> Characters
        {
            get { return _characters; }
        }

        /// <summary>
        /// Disposes each group before clearing the list. The callers in this class run it through
        /// the dispatcher.
        /// </summary>
        private void ClearCharacters()
        {
            foreach (var imageChar in _characters)
            {
                imageChar.Dispose();
            }
            _characters.Clear();
        }

        /// <summary>
        ///     Cleanup all of the bindings and items in the view model.
        /// </summary>
        public void Dispose()
        {
            // Runs on the caller's thread rather than through the dispatcher. It detaches the
            // lifecycle handlers first, so no regenerate or clear can reattach item handlers
            // afterwards.
            _unlabeledResults.Regenerating -= UnlabeledResults_Regenerating;
            _unlabeledResults.Regenerated -= UnlabeledResults_Regenerated;
            _unlabeledResults.Clearing -= UnlabeledResults_Clearing;
            _unlabeledResults.Cleared -= UnlabeledResults_Cleared;
            
            IgnoreUnlabeledResults();
            ClearCharacters();
        }

        /// <summary>
        /// Sorts within each group only; the order of the groups themselves stays the same.
        /// </summary>
        public void SortCharacterItems()
        {
            foreach (var characterItem in _characters)
            {
                characterItem.Sort();
            }
        }

        #endregion
    }
}
