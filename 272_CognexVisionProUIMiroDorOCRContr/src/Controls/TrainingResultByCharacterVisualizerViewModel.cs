/*
 * Builds per-character groups from a train database and keeps them in step with the database's
 * item-added and item-removed events. Only items flagged as training that have at least one
 * assignment contribute; each OCR class-item assignment with a non-null class is wrapped and filed
 * under its class string. Groups are merged into Characters on the dispatcher, either creating a
 * new character item or appending to an existing one. Removing a train data drops its associations
 * from every character and discards characters left with none. Dispose unsubscribes both handlers
 * but does not dispose the character items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using MivaNix.ELCore;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.ViewModels;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
	public class TrainingResultByCharacterVisualizerViewModel : NotifyObject, IByCharacterVisualizerViewModel, INotifyPropertyChanged
	{
		private readonly TrainDataDatabase _trainDatabase;
		private readonly Dispatcher _dispatcher;
		private readonly ObservableCollection<TrainingResultByCharacterItemViewModel> _characters = new ObservableCollection<TrainingResultByCharacterItemViewModel>();

		public TrainingResultByCharacterVisualizerViewModel(TrainDataDatabase trainDatabase, Dispatcher dispatcher)
		{
			_trainDatabase = trainDatabase;
			_dispatcher = dispatcher;

			// The check runs before the event subscriptions, so a null database throws without
			// hooking any handler.
			if (_trainDatabase == null)
			{
				throw new ArgumentNullException(nameof(trainDatabase));
			}

			_trainDatabase.ItemAdded += TrainDatabase_ItemAdded;
			_trainDatabase.ItemRemoved += TrainDatabase_ItemRemoved;

			var characterGrouping = new Dictionary<string, List<(TrainData trainData, ICharacterAssignment ica)>>();

			foreach (var item in _trainDatabase.TrainingData)
			{
				// Skips null items, items not flagged as training, and items whose assignments are
				// null or empty.
				if (item?.IsTraining != true || !(item.Assignments?.Any() ?? false))
				{
					continue;
				}

				AddCharacterGroupings(characterGrouping, item);
			}

			AddTrainDataCharactersToCollection(characterGrouping);
		}

		private void AddTrainDataCharactersToCollection(Dictionary<string, List<(TrainData trainData, ICharacterAssignment ica)>> characterGrouping)
		{
			// Invoke is synchronous, so the caller, including a database event handler, waits
			// until the UI thread has merged the groups.
			_dispatcher.Invoke(() =>
			{
				foreach (var item in characterGrouping)
				{
					// Characters are matched by exact string equality, so the same class arriving
					// later is appended to its existing item.
					var existingViewModel = _characters.FirstOrDefault(p => p.Character == item.Key);

					if (existingViewModel == null)
					{
						_characters.Add(new TrainingResultByCharacterItemViewModel(item.Key, item.Value));
					}
					else
					{
						// The existing item's Add sorts by score after appending, so these do not
						// need to be pre-ordered.
						var itemsToAdd = item.Value.Select(match => new
							ImageShapeAssociationViewModel(match.trainData, match.ica)).ToList();

						existingViewModel.Add(itemsToAdd);
					}
				}
			});
		}

		private static void AddCharacterGroupings(Dictionary<string, List<(TrainData trainData, ICharacterAssignment ica)>> characterGrouping, TrainData trainData)
		{
			foreach (var assignment in trainData.Assignments.OfType<OCRClassItemToShapeAssignment>())
			{
				if (assignment?.ClassItem?.Class == null)
				{
					continue;
				}

				// If wrapping one assignment throws, that assignment is skipped and the remaining
				// assignments are still grouped.
				try
				{
					if (!characterGrouping.ContainsKey(assignment.ClassItem.Class))
					{
						characterGrouping.Add(assignment.ClassItem.Class, new List<(TrainData, ICharacterAssignment)>());
					}

					characterGrouping[assignment.ClassItem.Class].Add((trainData, new CharacterAssignment(assignment)));
				}
				catch (Exception)
				{
					//Swallow
					continue;
				}
			}
		}

		private void TrainDatabase_ItemRemoved(object sender, DatabaseItemsChangedEventArgs e)
		{
			var toRemove = e.ChangedItem;
			RemoveTrainData(toRemove);
		}

		private void RemoveTrainData(TrainData trainDataToRemove)
		{
			_dispatcher.Invoke(() =>
			{
				foreach (var item in _characters)
				{
					// Matching uses equality on TrainData, and every character is searched because
					// one train data can hold several characters.
					var toRemove = item.Associations.Where(p => p.TrainData == trainDataToRemove).ToList();
					item.Remove(toRemove);
				}

				//Remove characters without images
				var list = _characters.Where(p => !p.Associations.Any()).ToList();

				foreach (var item in list)
				{
					_characters.Remove(item);
					item.Dispose();
				}
			});
		}

		private void TrainDatabase_ItemAdded(object sender, DatabaseItemsChangedEventArgs e)
		{
			var newItem = e.ChangedItem;
			AddItem(newItem);
		}

		private void AddItem(TrainData item)
		{
			// Uses the same training filter as the constructor, then groups just this one item and
			// merges it.
			if (item?.IsTraining != true || !item.Assignments.Any())
			{
				return;
			}

			var characterGrouping = new Dictionary<string, List<(TrainData trainData, ICharacterAssignment ica)>>();

			AddCharacterGroupings(characterGrouping, item);

			AddTrainDataCharactersToCollection(characterGrouping);
		}

		public void Dispose()
		{
			_trainDatabase.ItemAdded -= TrainDatabase_ItemAdded;
			_trainDatabase.ItemRemoved -= TrainDatabase_ItemRemoved;
		}

		public ObservableCollection<TrainingResultByCharacterItemViewModel> Characters => _characters;

		/// <summary>
		/// Re-sorts each character's associations by ascending score, one batched notification per
		/// character.
		/// </summary>
		public void SortCharacterItems()
		{
			foreach (var item in _characters)
			{
				item.Sort();
			}
		}
	}

}
