/*
 * Shows a sub-task block as a nested sequence by mirroring the model's blocks and links as child
 * view models in one observable content list, exposed through its default collection view. A
 * second list holds the models of the block view models, filtered to IBlock, and it is rebuilt on
 * every change to the content list. Update moves the CollectionChanged subscription to the current
 * model, so any change to that model disposes the disposable child view models and recreates all
 * of them. NotifyDisplayElementsChanged instead applies small edits: it drops the view models of
 * removed bend points and appends view models for new elements.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Themes.DarkStyle;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
	[ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(SubTaskBlockViewModel), typeof(SubTask))]
	[System.Composition.Shared]
	public class SubTaskBlockViewModel : BlockViewModel<SubTask>, ITaskViewModel
	{
		private readonly ObservableCollection<object> _content;
		private readonly ICollectionView _sequenceElements;
		private readonly ICollectionView _blocks;
		private readonly ObservableCollection<object> _blockModels = new ObservableCollection<object>();

		private SubTask _modelSubscribed;
		private bool _isBlockExpanded;

		public SubTaskBlockViewModel() : this(null)
		{
		}

		public SubTaskBlockViewModel(SubTask model)
			:
			base(model)
		{
			_content = new ObservableCollection<object>();
			_sequenceElements = CollectionViewSource.GetDefaultView(_content);
			_blocks = new ListCollectionView(_blockModels);
			// Models that are not IBlock stay in the backing list but are hidden from the view.
			_blocks.Filter = o => o is IBlock;
			// Every Add, Remove or Clear raises this, so RebuildContents rebuilds the block model
			// list once per added item.
			_content.CollectionChanged += (s, e) => SyncBlockModels();
		}

		/// <summary>
		/// Keeps the models of the block view models in the content in step with it.
		/// </summary>
		private void SyncBlockModels()
		{
			_blockModels.Clear();
			foreach (var viewModel in _content.OfType<IBlockViewModel>())
			{
				_blockModels.Add(viewModel.Model);
			}
		}

		public ICollectionView SequenceElements
		{
			get { return _sequenceElements; }
		}

		public ICollectionView Blocks
		{
			get { return _blocks; }
		}

		public int BlocksCount
		{
			get { return _content.OfType<IBlockViewModel>().Count(); }
		}

		public bool IsBlockExpanded
		{
			get { return _isBlockExpanded; }
			set
			{
				_isBlockExpanded = value;
				this.OnPropertyChanged(nameof(IsBlockExpanded));
			}
		}

		public override Color BackgroundColor
		{
			get { return ColorConstants.SubTaskBlockBackgroundColor; }
		}

		protected override void Update()
		{
			base.Update();

			// Unsubscribing first means a replaced model no longer triggers rebuilds of this view
			// model.
			if (_modelSubscribed != null)
			{
				_modelSubscribed.CollectionChanged -= this.HandleCollectionChanged;
			}

			this._modelSubscribed = this.Model;

			if (_modelSubscribed != null)
			{
				_modelSubscribed.CollectionChanged += this.HandleCollectionChanged;
			}

			this.RebuildContents();
		}

		private void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			RebuildContents();
		}

		private void RebuildContents()
		{
			// Children are disposed before Clear, because Clear drops the only references this
			// class holds to them.
			foreach (var disposable in this._content.OfType<IDisposable>())
			{
				disposable.Dispose();
			}

			this._content.Clear();

			if (this._modelSubscribed != null)
			{
				// Blocks are added before links, so they come first in the content order.
				foreach (var item in this._modelSubscribed.Blocks)
				{
					this._content.Add(SequenceEditorViewModel.CreateViewModel(item, this));
				}
				foreach (var item in this._modelSubscribed.Links)
				{
					this._content.Add(SequenceEditorViewModel.CreateViewModel(item, this));
				}
			}
			this.OnPropertyChanged(nameof(Name));
			this.OnPropertyChanged(nameof(BlocksCount));
			this.OnPropertyChanged(nameof(SequenceElements));
		}

		public Pin AutoCreateInputPin(Type t, string name)
		{
			// For example, the name "My Pin" gives "MyPin_Input"; if that key is taken, the loop
			// tries "MyPin1", then "MyPin2", and so on until a key is free.
			var inputPinName = name + "_Input";
			inputPinName = inputPinName.Replace(" ", "");
			var num = 1;
			while (true)
			{
				if (this.Model.Inputs.Any(p => p.Key == inputPinName))
				{
					inputPinName = string.Format("{0}{1}", name, (object)num++).Replace(" ", "");
				}
				else
				{
					break;
				}
			}

			var newPin = new SubTaskInOutBlockPin(inputPinName, t, Model)
			{
				Index = this.Model.Inputs.Any() ? this.Model.Inputs.Max(p => p.Value.Index) + 1 : 0,
				IsInput = true
			};
			this.Model.Inputs.Add(inputPinName, newPin);
			return newPin;
		}

		public bool SupportsType(Type type)
		{
			return true;
		}

		public void NotifyDisplayElementsChanged(System.Collections.IList newElements,
			System.Collections.IList removedElements)
		{
			// Only BendPoint entries among the removed elements are acted on; any other removed
			// element leaves the content list unchanged.
			if (removedElements != null && removedElements.Count > 0)
			{
				var removedBendPoints = removedElements.OfType<BendPoint>();
				var bendPointViewModels = this._content.OfType<BendPointViewModel>()
					.Where(vm => removedBendPoints.Contains(vm.Model)).ToArray();

				for (int i = 0; i < bendPointViewModels.Length; i++)
				{
					var vm = bendPointViewModels[i];
					_content.Remove(vm);
					vm.Dispose();
				}
			}

			if (newElements != null && newElements.Count > 0)
			{
				foreach (var obj in newElements)
				{
					_content.Add(SequenceEditorViewModel.CreateViewModel(obj, this));
				}
			}
		}

		public override ImageSource Icon
		{
			// A new bitmap is created on each read, so callers do not share one instance.
			get { return new BitmapImage(new Uri("pack://application:,,,/Resources/sub_task.png")); }
		}

		/// <summary>
		/// The explicit ITaskViewModel member returns the same model, typed as Sequence.
		/// </summary>
		Sequence ITaskViewModel.Model
		{
			get { return this.Model; }
		}
	}
}
