/*
 * View model for a sub-sequence block that mirrors its model's blocks and links into one
 * observable list of child view models. Update moves the CollectionChanged subscription to the
 * current model. Every model change then rebuilds the whole list, disposing the old children
 * first. Two views sit over that list: the default view holding every element, and a filtered view
 * holding only block view models.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Composition;
using System.Linq;

using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;

using SubSequence = Cognex.Designer.Sequences.Internal.Blocks.SubSequence;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
	[Shared]
	public partial class SubSequenceBlockViewModel : BlockViewModel<SubSequence>
	{
		private readonly ObservableCollection<object> _blocks = new ObservableCollection<object>();
		private readonly ICollectionView _sequenceElements;
		private readonly ICollectionView _blockCollection;
		private SubSequence _model;
		private bool _isBlockExpanded;

		public SubSequenceBlockViewModel() : this(null)
		{
		}

		public SubSequenceBlockViewModel(SubSequence model) : base(model)
		{
			_sequenceElements = System.Windows.Data.CollectionViewSource.GetDefaultView(_blocks);
			// A separate ListCollectionView keeps this filter off the default view used by
			// SequenceElements, so links are hidden only here.
			_blockCollection = new System.Windows.Data.ListCollectionView(_blocks) { Filter = item => item is IBlockViewModel };
		}

		public ICollectionView SequenceElements => _sequenceElements;

		public ICollectionView Blocks => _blockCollection;

		/// <summary>
		/// Counts only block view models, so two blocks and one link give 2.
		/// </summary>
		public int BlocksCount => _blocks.OfType<IBlockViewModel>().Count();

		public bool IsBlockExpanded
		{
			get => _isBlockExpanded;
			set
			{
				_isBlockExpanded = value;
				OnPropertyChanged(nameof(IsBlockExpanded));
			}
		}

		public override System.Windows.Media.Color BackgroundColor =>
			(System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#6d6d6d");

		protected override void Update()
		{
			base.Update();

			// Unsubscribing from the previous model first stops a replaced model from still
			// triggering rebuilds of this view model.
			if (_model != null)
			{
				_model.CollectionChanged -= OnModelBlockCollectionChanged;
			}

			_model = Model;

			if (_model != null)
			{
				_model.CollectionChanged += OnModelBlockCollectionChanged;
			}

			UpdateBlocksFromModel();
		}

		private void OnModelBlockCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			UpdateBlocksFromModel();
		}

		private void UpdateBlocksFromModel()
		{
			// ToList takes a copy of the old children so they are disposed before Clear drops
			// every entry.
			foreach (var element in _blocks.OfType<IDisposable>().ToList())
			{
				element.Dispose();
			}

			_blocks.Clear();

			if (_model != null)
			{
				foreach (IBlock block in _model.Blocks)
				{
					// Blocks are added before links, so SequenceElements lists all blocks in model
					// order and then all links.
					_blocks.Add(SequenceEditorViewModel.CreateViewModel(block, null));
				}

				foreach (var link in _model.Links)
				{
					_blocks.Add(SequenceEditorViewModel.CreateViewModel(link, null));
				}
			}

			// All three notifications are raised because the list was rebuilt from scratch.
			OnPropertyChanged(nameof(Blocks));
			OnPropertyChanged(nameof(BlocksCount));
			OnPropertyChanged(nameof(SequenceElements));
		}
	}
}
