/*
 * Groups OCR training data or unlabeled results by character and shows them in a WPF user control.
 * Setting Subject disposes the previous view model, builds a new one chosen by the subject's
 * runtime type, and resets the data grid to sort ascending by its first column. Each per-character
 * item keeps its image/shape associations in ascending score order, and its batch add, remove and
 * sort suspend change notifications so bound views see one update per batch. Double-clicking an
 * image finds its list item, copies that association into Selected and SelectedCharacter, and
 * raises SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using MivaNix.ELCore;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
	/// <summary>
	/// Holds the associations for one character string; the two constructors differ only in whether
	/// each association is built from an unlabeled result or from train data.
	/// </summary>
	public class TrainingResultByCharacterItemViewModel : NotifyObject, IDisposable
	{
		private readonly string _character;
		private readonly SortableObservableCollection<ImageShapeAssociationViewModel> _associations;

		public TrainingResultByCharacterItemViewModel(string character, List<(UnlabeledResultItem unlabeledResult, ICharacterAssignment ica)> details)
		{
			_character = character;

			// OrderBy is stable and ascending, so the lowest score comes first and equal scores
			// keep their input order.
			var associations = details.OrderBy(tuple => tuple.ica.Score).Select((current) =>
				   new ImageShapeAssociationViewModel(current.unlabeledResult, current.ica)).ToList();

			_associations = new SortableObservableCollection<ImageShapeAssociationViewModel>(associations);
		}

		public TrainingResultByCharacterItemViewModel(string character, List<(TrainData trainData, ICharacterAssignment ica)> details)
		{
			_character = character;

			var associations = details.OrderBy(tuple => tuple.ica.Score).Select((current) =>
				   new ImageShapeAssociationViewModel(current.trainData,current.ica)).ToList();

			_associations = new SortableObservableCollection<ImageShapeAssociationViewModel>(associations);
		}

		public string Character => _character;

		public SortableObservableCollection<ImageShapeAssociationViewModel> Associations => _associations;

		public void Add(List<ImageShapeAssociationViewModel> newItems)
		{
			// Notifications stay suspended until the re-sort below, because Add appends at the
			// end; for example, existing scores 0.2 and 0.8 plus a new 0.5 become 0.2, 0.5, 0.8
			// before views are told of the change.
			_associations.SuspendCollectionChangedEvent();

			foreach (var item in newItems)
			{
				_associations.Add(item);
			}

			_associations.Sort(p => p.Score, new ScoreComparer());
			_associations.ResumeCollectionChangedEvent();
		}

		/// <summary>
		/// Removal keeps the relative order of the remaining items, so no re-sort is done here.
		/// </summary>
		public void Remove(List<ImageShapeAssociationViewModel> toRemove)
		{
			_associations.SuspendCollectionChangedEvent();

			foreach (var item in toRemove)
			{
				_associations.Remove(item);
			}

			_associations.ResumeCollectionChangedEvent();
		}

		/// <summary>
		/// Disposes every association but leaves them in the collection.
		/// </summary>
		public void Dispose()
		{
			foreach (var association in _associations)
			{
				association.Dispose();
			}
		}

		public void Sort()
		{
			_associations.SuspendCollectionChangedEvent();
			_associations.Sort(p => p.Score, new ScoreComparer());
			_associations.ResumeCollectionChangedEvent();
		}

		/// <summary>
		/// Ascending by double.CompareTo, which places NaN before every number.
		/// </summary>
		class ScoreComparer : IComparer<double>
		{
			public int Compare(double x, double y)
			{
				return x.CompareTo(y);
			}
		}
	}

	public partial class TrainingResultByCharacterVisualizer : UserControl
	{
		/// <summary>
		/// Captured in the constructor and handed to each view model so their collection updates
		/// run on this control's thread.
		/// </summary>
		private readonly Dispatcher _dispatcher;

		/// <summary>
		/// Registered read-only, so only code holding this key, as the ViewModel setter does, can
		/// change the value.
		/// </summary>
		private static readonly DependencyPropertyKey ViewModelPropertyKey =
	DependencyProperty.RegisterReadOnly("ViewModel", typeof(IByCharacterVisualizerViewModel), typeof(TrainingResultByCharacterVisualizer),
		new PropertyMetadata());


		public static readonly DependencyProperty ViewModelProperty =
			ViewModelPropertyKey.DependencyProperty;

		public static readonly DependencyProperty SubjectProperty =
			DependencyProperty.Register("Subject", typeof(object), typeof(TrainingResultByCharacterVisualizer),
				new PropertyMetadata(null, OnSubjectChanged));

		public static readonly DependencyProperty RectangleSizeProperty = DependencyProperty.Register(
			"RectangleSize", typeof(System.Windows.Size), typeof(TrainingResultByCharacterVisualizer), new PropertyMetadata(default(System.Windows.Size)));

		public static readonly DependencyProperty SelectedProperty =
			DependencyProperty.Register("Selected", typeof(TrainData), typeof(TrainingResultByCharacterVisualizer),
				new PropertyMetadata(null, OnSelectedChanged));

		/// <summary>
		/// Shares OnSelectedChanged with Selected, so a change to either property raises
		/// SelectionChanged.
		/// </summary>
		public static readonly DependencyProperty SelectedCharacterProperty =
			DependencyProperty.Register("SelectedCharacter", typeof(ICharacterAssignment), typeof(TrainingResultByCharacterVisualizer),
				new PropertyMetadata(null, OnSelectedChanged));

		public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
			nameof(SelectionChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TrainingResultByCharacterVisualizer));

		public event RoutedEventHandler SelectionChanged
		{
			add => AddHandler(SelectionChangedEvent, value);
			remove => RemoveHandler(SelectionChangedEvent, value);
		}


		public ICharacterAssignment SelectedCharacter
		{
			get => (ICharacterAssignment)GetValue(SelectedCharacterProperty);
			set => SetValue(SelectedCharacterProperty, value);
		}

		/// <summary>
		/// WPF calls this only when the value actually changes; the event's source is the control
		/// itself.
		/// </summary>
		private static void OnSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is TrainingResultByCharacterVisualizer vis)
			{
				var args = new RoutedEventArgs(SelectionChangedEvent,vis);
				vis.RaiseEvent(args);
			}
		}

		public TrainData Selected
		{
			get => (TrainData)GetValue(SelectedProperty);
			set => SetValue(SelectedProperty, value);
		}

		public System.Windows.Size RectangleSize
		{
			get => (System.Windows.Size)GetValue(RectangleSizeProperty);
			set => SetValue(RectangleSizeProperty, value);
		}

		private static void OnSubjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var vis = d as TrainingResultByCharacterVisualizer;
			// Setting the same subject again returns early and keeps the current view model.
			if (e.OldValue == e.NewValue || d == null)
			{
				return;
			}

			// The old view model is disposed first so it unsubscribes from its database events
			// before it is replaced.
			vis.ViewModel?.Dispose();

			// A subject that is neither type, including null, clears the view model.
			if (e.NewValue is TrainDataDatabase vdb)
			{
				vis.ViewModel = new TrainingResultByCharacterVisualizerViewModel(vdb, vis._dispatcher);
			}
			else if (e.NewValue is UnlabeledResults results)
			{
				vis.ViewModel = new UnlabeledResultByCharacterVisualizerViewModel(results, vis._dispatcher);
			}
			else
			{
				vis.ViewModel = null;
			}

			// The grid's sort is reset each time, because the new view model's characters arrive
			// in insertion order.
			vis.SortDataGrid();
		}

		public object Subject
		{
			get => GetValue(SubjectProperty);
			set => SetValue(SubjectProperty, value);
		}

		public TrainingResultByCharacterVisualizer()
		{
			// CurrentDispatcher belongs to the thread that constructs the control, normally the UI
			// thread.
			_dispatcher = Dispatcher.CurrentDispatcher;
			InitializeComponent();
		}

		public IByCharacterVisualizerViewModel ViewModel
		{
			get => (IByCharacterVisualizerViewModel)GetValue(ViewModelProperty);
			set => SetValue(ViewModelPropertyKey, value);
		}
		private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Only a double click selects; single clicks are ignored here.
			if (e.ClickCount == 2)
			{
				if (e.OriginalSource is Image image)
				{
					var parentControl = VisualTreeHelper.GetParent(image);

					// Walks up the visual tree until it reaches an element whose exact type is
					// ListBoxItem; a subclass would not stop the walk.
					while (parentControl != null && parentControl.GetType() != typeof(ListBoxItem))
					{
						parentControl = VisualTreeHelper.GetParent(parentControl);
					}

					// An image outside any list item reaches the root, and the click is ignored.
					if (parentControl==null)
					{
						return;
					}

					var item = parentControl as ListBoxItem;
					var selected = item.DataContext as ImageShapeAssociationViewModel;
					// Each of these two assignments raises SelectionChanged through
					// OnSelectedChanged when its value changes, and the event raised below fires
					// once more with the list item as its source.
					Selected = selected.TrainData;
					SelectedCharacter = selected.CharacterAssignment;
					var args = new RoutedEventArgs(SelectionChangedEvent,item);
					RaiseEvent(args);
				}
			}
		}

		public void Refresh()
		{
			SortDataGrid();
		}

		public void SortCharacterItems()
		{
			ViewModel?.SortCharacterItems();
		}

		/// <summary>
		/// Requires at least one column. It replaces any user-chosen sort with ascending order on
		/// the first column's SortMemberPath, clears every column's sort arrow, shows ascending on
		/// the first, and refreshes the view so the order is reapplied.
		/// </summary>
		public void SortDataGrid()
		{
			var firstColumn = dataGrid.Columns[0];
			dataGrid.Items.SortDescriptions.Clear();
			dataGrid.Items.SortDescriptions.Add(new SortDescription(firstColumn.SortMemberPath, ListSortDirection.Ascending));

			foreach (var column in dataGrid.Columns)
			{
				column.SortDirection = null;
			}

			firstColumn.SortDirection = ListSortDirection.Ascending;
			dataGrid.Items.Refresh();
		}
	}
}
