/*
 * Backs a sequence editor by mirroring a Sequence's blocks, links and bend points as a flat list
 * of child view models, keeping block selection in step with BlockSelectionManager, and running
 * all or part of the sequence through a runner. Assigning Model unhooks the old sequence, rebuilds
 * the element list through UpdateFromModel, then creates a results provider and a runner for the
 * new sequence. Results from the provider flow through UpdateResult and AddTimeTaken into the
 * block and pin view models. Child view model types are looked up in TypeAssociations, which the
 * static constructor fills once from exported factories. Run commands depend on program mode and
 * IsSequenceRunning, and every change to either makes WPF re-query their state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Controls;
using Cognex.Designer.IDE.Views.Internal.ViewModels;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Internal.Utils;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel
{
	[SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Naming as ViewModel is better")]
	public partial class SequenceEditorViewModel : ViewModelBase, ITaskViewModel
	{
		/// <summary>
		/// Maps a model type to the view model type that displays it. Dictionary.Add throws if two
		/// exports claim the same model type, which would fail the static constructor.
		/// </summary>
		public static Dictionary<Type, Type> TypeAssociations { get; }
		private static readonly ILogger Logger = LogManager.GetLogger(typeof(SequenceEditorViewModel));
		private readonly ZoomControlViewModel m_zoomControlViewModel;
		private readonly BlockTimeVisualizerViewModel m_blockTimeVisualizerViewModel;
		private readonly IDevEnvModeProvider m_modeProvider;
		private readonly IResultProviderFactory m_resultsProviderFactory;
		/// <summary>
		/// Holds every child view model shown on the canvas plus the current selection;
		/// m_sequenceElementsView is the default collection view over it.
		/// </summary>
		private readonly SequenceElements m_sequenceElements = new SequenceElements();
		private readonly ICollectionView m_sequenceElementsView;
		private readonly ISequenceRunnerFactory m_sequenceRunnerFactory;
		private readonly SequenceEditorSettings m_sequenceEditorSettings;
		private readonly object m_onGeneratedToolBarProvidersLock = new object();
		private readonly ISequenceToolBarProvider[] m_sequenceToolBarProviders;
		private IDocumentManager m_documentManager;

		private bool m_isSequenceRunning;
		private string m_processingTime;
		private Sequence m_sequence;
		private ISequenceResultsProvider m_sequenceResultsProvider;
		private ISequenceRunner m_sequenceRunner;
		/// <summary>
		/// Built on the first GetToolBars call and then reused until Dispose sets it back to null.
		/// </summary>
		private List<ToolBar> m_toolBarList;

		public SequenceEditorViewModel(IDocumentManager docManager, IResultProviderFactory resultProviderFactory,
			IDevEnvModeProvider modeProvider, ISequenceRunnerFactory sequenceRunnerFactory, ISequenceToolBarProvider[] toolBarProviders)
		{
			m_documentManager = docManager;
			m_modeProvider = modeProvider;
			// Removed again in Dispose; a mode change refreshes IsInProgramMode and the run
			// commands' CanExecute.
			m_modeProvider.ModeChanged += DevEnvModeChanged;
			m_resultsProviderFactory = resultProviderFactory;
			// SequenceElements exposes this default view, so bindings and the loops in this class
			// see the elements through it.
			m_sequenceElementsView = ((ICollectionView)CollectionViewSource.GetDefaultView(m_sequenceElements));

			m_sequenceRunnerFactory = sequenceRunnerFactory;

			// Zoom ranges from 0.1 to 15 times, starts unscaled at 1, and steps by 0.1 for both
			// small and large changes.
			m_zoomControlViewModel = new ZoomControlViewModel { MinScale = 0.1, MaxScale = 15, SmallChange = 0.1, SliderValue = 1 };
			m_zoomControlViewModel.LargeChange = 0.1;
			m_blockTimeVisualizerViewModel = new BlockTimeVisualizerViewModel();

			RunSequenceCmd = new RelayCommand(p => RunSequence(), p => IsRunSequenceEnabled());
			EditParentCmd = new RelayCommand(p => EditParent());
			RunBlocksCmd = new RelayCommand(p => RunBlocks(), p => IsRunBlocksEnabled());
			RunBlocksToEndCmd = new RelayCommand(p => RunBlocksToEnd(), p => IsRunBlocksToEndEnabled());
			RunBlocksFromToCmd = new RelayCommand(p => RunBlocksFromTo(), p => IsRunBlocksFromToEnabled());

			m_sequenceToolBarProviders = toolBarProviders;

			// A change to these settings, such as toggling VisualizeBlockTime, rebuilds the
			// element list through OnSequenceEditorSettingsChanged.
			m_sequenceEditorSettings = EnvironmentSettings.GetSetting<SequenceEditorSettings>("DesignerSequenceEditor");
			m_sequenceEditorSettings.SequenceEditorSettingsChanged += OnSequenceEditorSettingsChanged;
		}

		public BlockTimeVisualizerViewModel BlockTimeVisualizerViewModel
		{
			get { return m_blockTimeVisualizerViewModel; }
		}

		public ICommand EditParentCmd { get; private set; }

		public bool IsInProgramMode
		{
			get { return m_modeProvider.Mode == DevEnvMode.Program; }
		}

		public bool IsSequenceRunning
		{
			get { return m_isSequenceRunning; }
			private set
			{
				m_isSequenceRunning = value;
				OnPropertyChanged("IsSequenceRunning");
				// Forces WPF to re-evaluate CanExecute on the run commands, all of which test
				// IsSequenceRunning.
				CommandManager.InvalidateRequerySuggested();
			}
		}

		public bool IsSubTask
		{
			get { return Model is SubTask; }
		}

		public bool IsTask
		{
			get { return Model is Task; }
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Done")]
		public Sequence Model
		{
			get { return m_sequence; }
			[MethodImpl(MethodImplOptions.Synchronized)]	// Serialize event handling
			set
			{
				// Assigning the same sequence again does nothing. Otherwise the steps run in
				// order: tear down the old provider and runner, swap event handlers, rebuild
				// elements, then create the new provider and runner.
				if (m_sequence != value)
				{
					// The provider and runner are created together below, so a non-null provider
					// stands for both. Both are disposed here, and the block time visualizer is
					// detached from them.
					if (m_sequenceResultsProvider != null)
					{
						m_sequenceResultsProvider.ResultsChanged -= OnResultsChanged;
						m_sequenceResultsProvider.Dispose();
						m_sequenceResultsProvider = null;

						m_sequenceRunner.Dispose();
						m_sequenceRunner = null;

						m_blockTimeVisualizerViewModel.SequenceResultsProvider = null;
						m_blockTimeVisualizerViewModel.Sequence = null;
					}

					// The casts require the sequence to be both a ProjectComponentContainer and a
					// NotifyObject; any other type throws InvalidCastException.
					if (m_sequence != null)
					{
						((ProjectComponentContainer)m_sequence).CollectionChanged -= OnRootComponentListChanged;
						((NotifyObject)m_sequence).PropertyChanged -= OnSequencePropertyChanged;
					}

					m_sequence = value;

					if (m_sequence != null)
					{
						((ProjectComponentContainer)m_sequence).CollectionChanged += OnRootComponentListChanged;
						((NotifyObject)m_sequence).PropertyChanged += OnSequencePropertyChanged;
					}

					// Runs after the field is set, so the list reflects the new sequence; a null
					// value leaves the list empty.
					UpdateFromModel();

					if (m_sequence != null)
					{
						// Results from this provider reach the elements through OnResultsChanged.
						m_sequenceResultsProvider = m_resultsProviderFactory.CreateResultsProviderFor(m_sequence);
						m_sequenceResultsProvider.ResultsChanged += OnResultsChanged;

						m_sequenceRunner = m_sequenceRunnerFactory.CreateSequenceRunnerFor(m_sequence);

						m_blockTimeVisualizerViewModel.SequenceResultsProvider = m_sequenceResultsProvider;
						m_blockTimeVisualizerViewModel.Sequence = m_sequence;
					}
				}
			}
		}

		public string ProcessingTime
		{
			get { return m_processingTime; }
			private set
			{
				m_processingTime = value;
				OnPropertyChanged("ProcessingTime");
			}
		}

		public ICommand RunBlocksCmd { get; private set; }

		public ICommand RunBlocksFromToCmd { get; private set; }

		public ICommand RunBlocksToEndCmd { get; private set; }

		public ICommand RunSequenceCmd { get; private set; }

		public ObservableCollection<object> SelectedElements
		{
			get { return m_sequenceElements.SelectedElements; }
			set
			{
				// Moves the CollectionChanged handler from the old collection to the new one, so
				// only the current selection drives OnSelectedElementsChanged; assigning null just
				// detaches it.
				if (m_sequenceElements.SelectedElements != null)
				{
					m_sequenceElements.SelectedElements.CollectionChanged -= OnSelectedElementsChanged;
				}
				m_sequenceElements.SelectedElements = value;
				if (m_sequenceElements.SelectedElements != null)
				{
					m_sequenceElements.SelectedElements.CollectionChanged += OnSelectedElementsChanged;
				}
			}
		}

		public ICollectionView SequenceElements
		{
			get { return m_sequenceElementsView; }
		}

		public DataTemplateSelector TemplateSelector { get; } = new SequenceItemTemplateSelector();

		public RelayCommand ToggleBlockTimeVisualizer
		{
			get
			{
				// Each get returns a new command that flips VisualizeBlockTime; the settings
				// change event it raises then rebuilds the element list.
				return new RelayCommand(p =>
				{
					this.m_sequenceEditorSettings.VisualizeBlockTime = !this.m_sequenceEditorSettings.VisualizeBlockTime;
				});
			}
		}

		public ZoomControlViewModel ZoomControlViewModel
		{
			get { return m_zoomControlViewModel; }
		}

		public static object CreateViewModel(object item, ITaskViewModel sequenceViewModel)
		{
			// The view model type comes from the item's runtime type, and the item is the only
			// constructor argument. View models that implement ITaskEditorAware also get a back
			// reference to the editor.
			object viewModel = Activator.CreateInstance(GetViewModelType(item.GetType()), item);
			var taskEditorAware = viewModel as ITaskEditorAware;
			if (taskEditorAware != null)
			{
				taskEditorAware.SequenceEditorViewModel = sequenceViewModel;
			}

			return viewModel;
		}

		public void DisplayResults()
		{
			// Reads the provider's current results on demand, taking the same path as
			// OnResultsChanged.
			UpdateResult(m_sequenceResultsProvider.Results);
		}

		public void EditParent()
		{
			SubTask subTask = Model as SubTask;
			// Only a SubTask whose Parent is a Sequence has a parent editor to open; for any other
			// model this does nothing.
			Sequence parent = subTask?.Parent as Sequence;
			if (parent != null)
			{
				m_documentManager.OpenEditor(parent, string.Empty);
			}
		}

		public ToolBar[] GetToolBars()
		{
			// Toolbars are built once, from each provider for the Model current at that moment,
			// and providers that return null are skipped. Each call returns a new array copied
			// from the cached list.
			if (m_toolBarList == null)
			{
				m_toolBarList = new List<ToolBar>();
				lock (m_onGeneratedToolBarProvidersLock)
				{
					if (m_sequenceToolBarProviders != null)
					{
						for (int i = 0; i < m_sequenceToolBarProviders.Length; ++i)
						{
							ToolBar toolBar = m_sequenceToolBarProviders[i].GetToolBar(Model);
							if (toolBar != null)
							{
								m_toolBarList.Add(toolBar);
							}
						}
					}
				}
			}

			return m_toolBarList.ToArray();
		}

		public void HighlightCompatibleInputPin(Pin sourcePin)
		{
			// A null source pin gives a null type, but every block view model is still called.
			System.Type srcPinType = sourcePin?.Type;
			foreach (var viewModel in SequenceElements.OfType<IBlockViewModel>())
			{
				viewModel.HighlightCompatibleInputPin(srcPinType);
				viewModel.ShowUnconnectablePinsAsNonCompatible(sourcePin);
			}
		}

		public bool IsRunBlocksEnabled()
		{
			// RunBlocks needs at least one selected block, RunBlocksFromTo exactly two, and
			// RunBlocksToEnd exactly one. All three also require program mode and no run in
			// progress.
			return IsInProgramMode && BlockSelectionManager.Multiple.Any() && !IsSequenceRunning;
		}

		public bool IsRunBlocksFromToEnabled()
		{
			return IsInProgramMode && BlockSelectionManager.Multiple.Count() == 2 && !IsSequenceRunning;
		}

		public bool IsRunBlocksToEndEnabled()
		{
			return BlockSelectionManager.Multiple.Count() == 1 && IsInProgramMode && !IsSequenceRunning;
		}

		public bool IsRunSequenceEnabled()
		{
			return IsInProgramMode && !IsSequenceRunning;
		}

		public void NotifyDisplayElementsChanged(IList newElements, IList removedElements)
		{
			if (removedElements != null && removedElements.Count > 0)
			{
				RemoveElements(removedElements);
			}

			if (newElements == null)
			{
				return;
			}

			if (newElements.Count > 0)
			{
				AddElements(newElements);
			}
		}

		public void RemoveHighlightFromPin()
		{
			foreach (var viewModel in SequenceElements.OfType<IBlockViewModel>())
			{
				viewModel.RemoveHighlightFromPin();
			}
		}

		async public void RunBlocks()
		{
			// The enabled check is repeated because the method can be called directly, not only
			// through the command. OnSequenceChangesConfirmed also calls Model.UpdateOrder before
			// the run.
			if (!IsRunBlocksEnabled() || !OnSequenceChangesConfirmed())
			{
				return;
			}

			IsSequenceRunning = true;
			// The names are captured before the await, so selection changes during the run do not
			// alter what runs.
			var selectedBlockNames = BlockSelectionManager.Multiple.Select(b => b.Handle.ShortName)
				.ToArray();
			try
			{
				// Because the method is async void, failures are logged as warnings here instead
				// of propagating. The finally block clears IsSequenceRunning so the commands
				// become available again.
				await m_sequenceRunner.RunBlocks(selectedBlockNames);
			}
			catch (Exception ex)
			{
				Logger.WarnException("Failed to Run Blocks", ex);
			}
			finally
			{
				IsSequenceRunning = false;
			}
		}

		async public void RunBlocksFromTo()
		{
			if (!IsRunBlocksFromToEnabled() || !OnSequenceChangesConfirmed())
			{
				return;
			}

			IsSequenceRunning = true;
			// Of the two selected blocks, the one with the smaller OffsetX is the start, with
			// OffsetY breaking ties. For example, blocks at (300,50) and (100,200) start at the
			// block at x=100 and end at the block at x=300.
			var blocks = BlockSelectionManager.Multiple.OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY);
			string firstFullyQualifiedStartBlockName = blocks.First().Handle.ShortName;
			string endBlockName = blocks.Last().Handle.ShortName;
			try
			{
				await m_sequenceRunner.RunBlocksFromTo(firstFullyQualifiedStartBlockName, endBlockName);
			}
			catch (Exception ex)
			{
				Logger.WarnException("Failed to Run Sequence", ex);
			}
			finally
			{
				IsSequenceRunning = false;
			}
		}

		async public void RunBlocksToEnd()
		{
			if (!IsRunBlocksToEndEnabled() || !OnSequenceChangesConfirmed())
			{
				return;
			}

			IsSequenceRunning = true;
			try
			{
				// The run starts from the selected block and continues through to the end of the
				// sequence.
				await m_sequenceRunner.RunBlocksToEnd(BlockSelectionManager.Single.Handle.ShortName);
			}
			catch (Exception ex)
			{
				Logger.WarnException("Failed to Run Sequence", ex);
			}
			finally
			{
				IsSequenceRunning = false;
			}
		}

		public async void RunSequence()
		{
			// Program mode is checked inside OnSequenceChangesConfirmed, which also refreshes the
			// model's order.
			if (!OnSequenceChangesConfirmed())
			{
				return;
			}

			IsSequenceRunning = true;
			try
			{
				await m_sequenceRunner.Run();
			}
			catch (Exception ex)
			{
				Logger.WarnException("Failed to Run Sequence", ex);
			}
			finally
			{
				IsSequenceRunning = false;
			}
		}

		public void SelectElement(IBlockViewModel blockViewModel)
		{
			if (blockViewModel != null)
			{
				// Replaces the selection instead of extending it.
				this.m_sequenceElements.ClearSelectedElements();
				m_sequenceElements.Select(blockViewModel);
			}
		}

		/// <summary>
		/// Selects the block view models whose model origin (OffsetX, OffsetY) lies inside the
		/// inclusive rectangle; only the origin is tested. With start (0,0) and end (100,100), a
		/// block at (100,50) is selected and one at (101,50) is not. If start is greater than end
		/// on either axis, nothing matches.
		/// </summary>
		public void SelectRegionElements(double startX, double startY, double endX, double endY, bool clearSelection = true)
		{
			if (clearSelection)
			{
				this.m_sequenceElements.ClearSelectedElements();
			}

			foreach (object element in this.SequenceElements)
			{
				IBlockViewModel tvm = element as IBlockViewModel;
				if (tvm != null && tvm.Model.OffsetX >= startX && tvm.Model.OffsetX <= endX)
				{
					if (tvm.Model.OffsetY >= startY && tvm.Model.OffsetY <= endY)
						this.m_sequenceElements.Select(tvm);
				}
			}
		}

		/// <summary>
		/// Runs once before the type is first used, merging mappings from three export contracts
		/// into one table.
		/// </summary>
		static SequenceEditorViewModel()
		{
			TypeAssociations = new Dictionary<Type, Type>();
			foreach (ExportFactory<IBlockViewModel, ExportAsViewModelMetadata> export in Locator.Current.GetInstances<ExportFactory<IBlockViewModel, ExportAsViewModelMetadata>>())
			{
				foreach (Type type in export.Metadata.ModelType)
				{
					TypeAssociations.Add(type, export.Metadata.ViewModelType);
				}
			}

			foreach (ExportFactory<BlockViewModel<IBlock>, ExportAsViewModelMetadata> export in Locator.Current.GetInstances<ExportFactory<BlockViewModel<IBlock>, ExportAsViewModelMetadata>>())
			{
				foreach (Type type in export.Metadata.ModelType)
				{
					TypeAssociations.Add(type, export.Metadata.ViewModelType);
				}
			}

			foreach (ExportFactory<ViewModelBase, ExportAsViewModelMetadata> export in Locator.Current.GetInstances<ExportFactory<ViewModelBase, ExportAsViewModelMetadata>>())
			{
				foreach (Type type in export.Metadata.ModelType)
				{
					TypeAssociations.Add(type, export.Metadata.ViewModelType);
				}
			}
		}

		private void AddElements(IList aNewElements)
		{
			// Each new element's view model is added and also selected. Links recurse into their
			// bend points, so those are added and selected as well.
			foreach (object element in aNewElements)
			{
				object viewModel = CreateViewModel(element, this);
				m_sequenceElements.Add(viewModel);
				m_sequenceElements.Select(viewModel);

				var link = element as SequenceLink;
				if (link != null)
				{
					AddElements(link.BendPoints);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.m_sequenceEditorSettings.SequenceEditorSettingsChanged -= OnSequenceEditorSettingsChanged;

				m_modeProvider.ModeChanged -= DevEnvModeChanged;

				// Child view models are detached from their models before the list is dropped.
				foreach (object o in SequenceElements)
				{
					IBlockViewModel blockViewModel = o as IBlockViewModel;
					if (blockViewModel != null)
					{
						blockViewModel.Model = null;
					}
					else
					{
						SequenceLinkViewModel linkViewModel = o as SequenceLinkViewModel;
						if (linkViewModel != null)
						{
							linkViewModel.Model = null;
						}
					}
				}

				// Goes through the setter, which unhooks OnSelectedElementsChanged.
				SelectedElements = null;

				// Goes through the Model setter, which disposes the provider and runner, unhooks
				// the sequence events and empties the element list.
				Model = null;

				if (m_toolBarList != null)
				{
					foreach (ToolBar toolBar in m_toolBarList)
					{
						if (toolBar is IDisposable disposable)
						{
							disposable.Dispose();
						}
					}
					m_toolBarList.Clear();
					m_toolBarList = null;
				}
			}

			base.Dispose(disposing);
		}

		private void DevEnvModeChanged(object sender, DevEnvModeChangedEventArgs e)
		{
			OnPropertyChanged("IsInProgramMode");
			CommandManager.InvalidateRequerySuggested();
		}

		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
		private static Type GetViewModelType(Type aInputType)
		{
			Type viewModelType;
			if (!TypeAssociations.TryGetValue(aInputType, out viewModelType))
			{
				// Used when there is no exact entry. Among the mapped types assignable from the
				// input, the one with the smallest TypeDepth wins, so the nearest base class beats
				// farther ones and interfaces come last. For an input C deriving from B deriving
				// from A, with mappings for A and B, the depths are 2 and 1, so B's view model is
				// chosen. With no match, the result is null.
				viewModelType = (from pair in TypeAssociations where pair.Key.IsAssignableFrom(aInputType) orderby TypeDepth(aInputType, pair.Key) let value = pair.Value select value).FirstOrDefault();
			}
			return viewModelType;
		}

		/// <summary>
		/// Counts BaseType steps from the input type up to the mapped type: 0 when they are equal,
		/// -1 when the mapped type is not assignable, and int.MaxValue when it is an interface.
		/// Throws for null arguments, an interface or value-type input, or a value-type mapped
		/// type.
		/// </summary>
		private static int TypeDepth(Type aInputType, Type aMappedType)
		{
			int num = 0;
			if (aInputType == null) { throw new ArgumentNullException("aInputType"); }
			if (aMappedType == null) { throw new ArgumentNullException("aMappedType"); }
			if (aInputType.IsInterface || aInputType.IsValueType)
				throw new ArgumentException("aInputType");
			if (aMappedType.IsValueType)
				throw new ArgumentException("aMappedType");
			if (!aMappedType.IsAssignableFrom(aInputType)) { return -1; }
			if (aMappedType.IsInterface) { return int.MaxValue; }
			Type current = aInputType;
			while (current != null)
			{
				if (current == aMappedType) { return num; }
				current = current.BaseType;
				num++;
			}
			return -1;
		}

		private void OnResultsChanged(object sender, EventArgs e)
		{
			UpdateResult(m_sequenceResultsProvider.Results);
		}

		private bool OnSequenceChangesConfirmed()
		{
			// Returns false outside program mode, so the run methods return without running.
			// Otherwise it refreshes the Model's order first, which relies on Model being set.
			if (!IsInProgramMode)
			{
				return false;
			}
			Model.UpdateOrder();
			return true;
		}

		private void RemoveElements(IList aElementsToRemove)
		{
			Application app = Application.Current;
			// A call from a thread other than the UI thread is re-posted asynchronously through
			// BeginInvoke, so the removal happens later on the UI thread. With no Application, it
			// runs inline.
			if ((app != null) && !app.CheckAccess())
			{
				app.Dispatcher.BeginInvoke(new Action(() => RemoveElements(aElementsToRemove)));
				return;
			}

			List<object> viewModelsToRemove = new List<object>();
			foreach (object o in aElementsToRemove)
			{
				// For each removed model, at most one block view model and one link view model are
				// matched, by reference.
				foreach (IBlockViewModel vm in m_sequenceElements.OfType<IBlockViewModel>())
				{
					if (vm.Model == o)
					{
						viewModelsToRemove.Add(vm);
						break;
					}
				}

				foreach (SequenceLinkViewModel vm in m_sequenceElements.OfType<SequenceLinkViewModel>())
				{
					if (vm.Model == o)
					{
						viewModelsToRemove.Add(vm);
						break;
					}
				}
			}

			// Bend points are matched separately: every bend point view model whose model is among
			// the removed items is taken.
			BendPoint[] bendPoints = aElementsToRemove.OfType<BendPoint>().ToArray();
			viewModelsToRemove.AddRange(m_sequenceElements.OfType<BendPointViewModel>()
									.Where(vm => bendPoints.Contains(vm.Model)));

			foreach (object vm in viewModelsToRemove)
			{
				m_sequenceElements.Remove(vm);
				// Removed view models are disposed only after they leave the list.
				IDisposable disposable = vm as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void OnSelectedElementsChanged(object aSender,
			NotifyCollectionChangedEventArgs aEventArgs)
		{
			switch (aEventArgs.Action)
			{
				// Add rebuilds the manager's selection from scratch and highlights blocks
				// connected through the selected links. Reset clears both the selection and the
				// highlights. Other actions only re-query the commands.
				case NotifyCollectionChangedAction.Add:
					{
						BlockSelectionManager.ClearSelection(Model);
						IList<IBlock> selectedBlocks = m_sequenceElements.GetSelectedBlocks();
						foreach (SequenceLinkViewModel connectedLink in m_sequenceElements.GetConnectedLinks())
						{
							foreach (IBlockViewModel blockViewModel in m_sequenceElements.GetConnectedBlocks(connectedLink, selectedBlocks))
							{
								blockViewModel.Highlighted = true;
							}
						}

						BlockSelectionManager.AddToSelection(selectedBlocks);
						break;
					}
				case NotifyCollectionChangedAction.Reset:
					{
						BlockSelectionManager.ClearSelection(Model);
						foreach (IBlockViewModel blockViewModel in m_sequenceElements.GetHighlightedBlocks())
						{
							blockViewModel.Highlighted = false;
						}
						break;
					}
			}
			CommandManager.InvalidateRequerySuggested();
		}

		private void OnRootComponentListChanged(object sender, NotifyCollectionChangedEventArgs aChangedArgs)
		{
			// Add and Remove update the list incrementally, and Move changes nothing. Replace adds
			// the new view models without selecting them and without their bend points. Any other
			// action rebuilds the whole list.
			switch (aChangedArgs.Action)
			{
				case NotifyCollectionChangedAction.Add:
					AddElements(aChangedArgs.NewItems);
					break;

				case NotifyCollectionChangedAction.Remove:
					RemoveElements(aChangedArgs.OldItems);
					break;

				case NotifyCollectionChangedAction.Move:
					break;

				case NotifyCollectionChangedAction.Replace:
					RemoveElements(aChangedArgs.OldItems);
					foreach (object newItem in aChangedArgs.NewItems)
					{
						m_sequenceElements.Add(CreateViewModel(newItem, this));
					}
					break;

				default:
					UpdateFromModel();
					break;
			}
		}

		private void OnSequencePropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			if ((args.PropertyName == "IsRunning"))
			{
				// Keeps IsSequenceRunning, and with it the commands, in step with runs started
				// elsewhere.
				IsSequenceRunning = Model.IsRunning;
			}
		}

		private void OnSequenceEditorSettingsChanged(object sender, EventArgs args)
		{
			UpdateFromModel();
		}

		/// <summary>
		/// Refills the element list from the model: the execution break and concurrent blocks
		/// elements, then each block, then each link followed by its bend points. Links are detached
		/// from their models first; a null sequence leaves the list empty.
		/// </summary>
		private void UpdateFromModel()
		{
			foreach (SequenceLinkViewModel link in m_sequenceElements.OfType<SequenceLinkViewModel>().ToArray())
				link.Model = null;

			m_sequenceElements.Clear();

			if (m_sequence == null)
				return;

			// This element receives ExecutionBreak and IsComplete in UpdateResult.
			m_sequenceElements.Add(new SequenceExecutionBreakViewModel());
			m_sequenceElements.Add(new SequenceConcurrentBlocksViewModel { XPositions = new ObservableCollection<double>() });

			foreach (IBlock block in m_sequence.Blocks)
				m_sequenceElements.Add(CreateViewModel(block, this));

			foreach (SequenceLink link in m_sequence.Links)
			{
				m_sequenceElements.Add(CreateViewModel(link, this));
				link.BendPoints.ToList().ForEach(bendPoint => m_sequenceElements.Add(CreateViewModel(bendPoint, this)));
			}
		}

		private void UpdateResult(SequenceExecutionResults result)
		{
			// Null results are ignored. After a full run, every block's status and pin results are
			// cleared before AddTimeTaken refills them; after a partial run, values from blocks
			// that did not run are kept. Exceptions are logged at debug level and swallowed.
			if (result == null) { return; }
			try
			{
				ProcessingTime = string.Format(Properties.Resources.TimeTaken0F2ms, result.ProcessingTime);
				foreach (object o in this.SequenceElements)
				{
					if (o is SequenceExecutionBreakViewModel)
					{
						((SequenceExecutionBreakViewModel)o).ExecutionBreak = result.ExecutionBreak;
						((SequenceExecutionBreakViewModel)o).IsComplete = result.IsComplete;
					}

					if (!result.PartialRun && o is IBlockViewModel)
					{
						((IBlockViewModel)o).BlockStatus = null;
						foreach (BlockPinViewModel pin in ((IBlockViewModel)o).InputPinCollection)
						{
							pin.Result = null;
						}
						foreach (BlockPinViewModel pin in ((IBlockViewModel)o).OutputPinCollection)
						{
							pin.Result = null;
						}
					}
				}
				AddTimeTaken(result);
			}
			catch (Exception ex)
			{
				Logger.DebugException("updateResult failed", ex);
			}
		}

		private static void SetEachResult(IBlockViewModel viewModel, BlockStatus status)
		{
			// Only pins whose name is a key in the status's result dictionaries are set, each
			// converted to the pin's declared Type. A conversion failure is logged for that pin
			// and does not stop the others.
			foreach (BlockPinViewModel pinViewModel in viewModel.InputPinCollection.Where(
				pvm => status.InputPinResults.ContainsKey(pvm.Model.Name)))
			{
				try
				{
					pinViewModel.Result = ConvertEx.ChangeType(status.InputPinResults[pinViewModel.Model.Name],
						pinViewModel.Model.Type, null, false);
				}
				catch (Exception ex)
				{
					Logger.LogException(LogLevel.Error, "Could not convert Input Result from " + status.BlockName + " to " + pinViewModel.Model.Name, ex);
				}
			}
			foreach (BlockPinViewModel pinViewModel in viewModel.OutputPinCollection.Where(
				pvm => status.OutputPinResults.ContainsKey(pvm.Model.Name)))
			{
				try
				{
					pinViewModel.Result = ConvertEx.ChangeType(status.OutputPinResults[pinViewModel.Model.Name],
						pinViewModel.Model.Type, null, false);
				}
				catch (Exception ex)
				{
					Logger.LogException(LogLevel.Error, "Could not convert Output Result from " + status.BlockName + " to " + pinViewModel.Model.Name, ex);
				}
			}
		}

		private void AddTimeTaken(BlockStatus blockStatus)
		{
			// Walks the status tree recursively and skips null children. A child matches the block
			// view model whose handle name is the sequence's handle name, a dot, and the child's
			// BlockName; for example, sequence "Task1" with status "Block2" matches
			// "Task1.Block2". Nested SequenceExecutionResults are not descended into.
			if (Model == null) { return; }

			foreach (BlockStatus status in blockStatus.Children)
			{
				if (status == null)
				{
					continue;
				}

				foreach (object o in this.SequenceElements)
				{
					if (o is IBlockViewModel && ((IBlockViewModel)o).Model.Handle.Name == Model.Handle.Name + "." + status.BlockName)
					{
						((IBlockViewModel)o).BlockStatus = status;
						SetEachResult((IBlockViewModel)o, status);
					}
				}

				if (status.Children.Any() && !(status is SequenceExecutionResults))
				{
					AddTimeTaken(status);
				}
			}
		}

		private void OnBendModelChanged(BendPoint bendPoint)
		{
			// Adds a view model for a single bend point without selecting it.
			m_sequenceElements.Add(CreateViewModel(bendPoint, this));
		}
	}
}
