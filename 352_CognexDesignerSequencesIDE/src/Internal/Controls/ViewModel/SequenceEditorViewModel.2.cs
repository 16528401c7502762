/*
 * Mirrors a Sequence's blocks, links and bend points as one flat collection of element view
 * models, shown through a WPF collection view. The collection is rebuilt from scratch by
 * UpdateFromModel, or patched from the sequence's collection-change events. Setting Model disposes
 * the previous results provider and runner and creates new ones from the injected factories, so
 * both always belong to the current sequence. The run commands depend on program mode, a running
 * flag and how many blocks are selected; each run sets the flag, awaits the runner and then
 * reactivates the current document. Results coming back from the provider are written onto the
 * element view models: the execution break, the processing time, and per-block status and pin
 * values matched by handle name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Interfaces;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Controls;
using Cognex.Designer.IDE.Internal.Interfaces;
using Cognex.Designer.IDE.Views.Internal.ViewModels;
using Cognex.Designer.Sequences.IDE.Internal.Controls.Commands;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Internal.TreeViewItems.ViewModel;
using Cognex.Designer.Sequences.IDE.Internal.Utils;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using ILogger = Cognex.Diagnostics.Logging.ILogger;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel
{
    public class SequenceEditorViewModel : ViewModelBase, ITaskViewModel
    {
        private static readonly ILogger Logger = Locator.Current.GetLogger(typeof(SequenceEditorViewModel));
        private readonly ISequenceToolBarProvider[] sequenceToolBarProviders;
        /// <summary>
        /// Held only by UpdateFromModel, so two rebuilds of the element list cannot interleave.
        /// </summary>
        private readonly object lockObject = new object();
        /// <summary>
        /// Holds both the element view models and the current selection; sequenceElementsView wraps
        /// it for binding, and most of this class enumerates through that view.
        /// </summary>
        private readonly SequenceElements sequenceElements = new SequenceElements();
        private readonly ISequenceRunnerFactory sequenceRunnerFactory;
        private Sequence sequence;
        private readonly IResultProviderFactory resultProviderFactory;
        private ISequenceResultsProvider sequenceResultsProvider;
        private bool isSequenceRunning;
        private ISequenceRunner sequenceRunner;
        private string processingTime;
        private readonly SequenceEditorSettings sequenceEditorSettings;
        private readonly IDevEnvModeProvider modeProvider;
        private IDocumentManager documentManager;
        private ZoomControlViewModel zoomControlViewModel;
        private readonly ICollectionView sequenceElementsView;

        #region Public Properties

        public ICommand EditParentCmd { get; private set; }
        public ICommand RunSequenceCmd { get; private set; }
        public ICommand RunBlocksCmd { get; private set; }
        public ICommand RunBlocksToEndCmd { get; private set; }
        public ICommand RunBlocksFromToCmd { get; private set; }

        /// <summary>
        /// Built lazily by GetToolBars; null means either not built yet or already released by
        /// Dispose.
        /// </summary>
        private List<ToolBar> _toolBars;

        /// <summary>
        /// Static, so every editor instance shares one map from model type to view model type.
        /// CreateViewModel resolves through it, so it must hold an entry for each block, link and
        /// bend point type before any sequence is shown.
        /// </summary>
        public static Dictionary<Type, Type> TypeAssociations { get; }
            = new Dictionary<Type, Type>();

        public BlockTimeVisualizerViewModel BlockTimeVisualizerViewModel { get; } = new BlockTimeVisualizerViewModel();

        public Sequence Model
        {
            get { return sequence; }
            // Synchronized on an instance member locks on this instance, so concurrent assignments
            // run one after another.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Assigning the same sequence again does nothing, which keeps the existing runner
                // and results provider alive.
                if (sequence != value)
                {
                    // The handler is removed before disposal so no ResultsChanged lands on a
                    // provider being torn down; the cast requires the provider to implement
                    // IDisposable.
                    if (sequenceResultsProvider != null)
                    {
                        sequenceResultsProvider.ResultsChanged -= OnResultsChanged;
                        ((IDisposable)sequenceResultsProvider).Dispose();
                        sequenceResultsProvider = null;

                        BlockTimeVisualizerViewModel.SequenceResultsProvider = null;
                        BlockTimeVisualizerViewModel.Sequence = null;
                    }

                    if (sequenceRunner != null)
                    {
                        ((IDisposable)sequenceRunner).Dispose();
                        sequenceRunner = null;
                    }

                    // Unhooking the old sequence stops its later edits from adding or removing
                    // view models in this editor.
                    if (sequence != null)
                        sequence.CollectionChanged -= OnSequenceCollectionChanged;

                    sequence = value;

                    if (sequence != null)
                        sequence.CollectionChanged += OnSequenceCollectionChanged;

                    // Runs after the new sequence is stored and hooked; with a null sequence it
                    // only clears the elements.
                    UpdateFromModel();

                    if (sequence != null)
                    {
                        // The factory may return null, in which case no results are shown; the
                        // runner below is created without such a check.
                        sequenceResultsProvider = resultProviderFactory.CreateResultsProviderFor(sequence);

                        if (sequenceResultsProvider != null) 
                            sequenceResultsProvider.ResultsChanged += OnResultsChanged;

                        sequenceRunner =
                            sequenceRunnerFactory.CreateSequenceRunner(sequence);

                        // The visualizer gets the same provider and sequence, and both were
                        // cleared above when the old ones were torn down.
                        BlockTimeVisualizerViewModel.SequenceResultsProvider = sequenceResultsProvider;
                        BlockTimeVisualizerViewModel.Sequence = sequence;
                    }
                }
            }
        }

        public ICollectionView SequenceElements => sequenceElementsView;

        public DataTemplateSelector TemplateSelector { get; }
            = new SequenceItemTemplateSelector();

        public bool IsSubTask => Model is SubTask;

        public bool IsTask => Model is Task;

        /// <summary>
        /// Moves the selection handler from the old collection to the new one; null is allowed and
        /// is what Dispose assigns.
        /// </summary>
        public ObservableCollection<object> SelectedElements
        {
            get { return sequenceElements.SelectedElements; }
            set
            {
                if (sequenceElements.SelectedElements != null)
                    sequenceElements.SelectedElements.CollectionChanged -= OnSelectionCollectionChanged;
                
                sequenceElements.SelectedElements = value;

                if (sequenceElements.SelectedElements != null)
                    sequenceElements.SelectedElements.CollectionChanged += OnSelectionCollectionChanged;
            }
        }

        public bool IsInProgramMode => modeProvider.Mode == DevEnvMode.Program;

        public bool IsSequenceRunning
        {
            get => isSequenceRunning;
            // Instead of raising a change for this property, it notifies IsRunBlocksFromToEnabled
            // and asks WPF to re-query every command's CanExecute. That is how the run buttons
            // follow the running state.
            private set
            {
                isSequenceRunning = value;
                OnPropertyChanged(nameof(IsRunBlocksFromToEnabled));
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public string ProcessingTime
        {
            get => processingTime;
            private set
            {
                processingTime = value;
                OnPropertyChanged(nameof(ProcessingTime));
            }
        }

        /// <summary>
        /// Each get returns a new command that flips VisualizeBlockTime on the shared settings
        /// object.
        /// </summary>
        public RelayCommand ToggleBlockTimeVisualizer =>
            new RelayCommand(o => sequenceEditorSettings.VisualizeBlockTime = !sequenceEditorSettings.VisualizeBlockTime);

        public ZoomControlViewModel ZoomControlViewModel => zoomControlViewModel;

        #endregion
        
        public SequenceEditorViewModel(IDocumentManager docManager, IResultProviderFactory resultProviderFactory, IDevEnvModeProvider modeProvider,
            ISequenceRunnerFactory sequenceRunnerFactory, ISequenceToolBarProvider[] toolBarProviders)
        {
            // Assign parameter values to their corresponding private or readonly fields.
            documentManager = docManager;
            this.resultProviderFactory = resultProviderFactory;
            // The default view over sequenceElements is what SequenceElements exposes, so bound
            // controls and this class see the same items.
            sequenceElementsView = (ICollectionView)CollectionViewSource.GetDefaultView(sequenceElements);
            this.modeProvider = modeProvider;
            this.sequenceRunnerFactory = sequenceRunnerFactory;
            sequenceToolBarProviders = toolBarProviders;

            // Released again in Dispose, together with the settings handler below.
            this.modeProvider.ModeChanged += OnModeProviderModeChanged;

            // Zoom runs from 10% to 1500% in steps of 0.1 and starts at 1, which is 100%.
            zoomControlViewModel = new ZoomControlViewModel
            {
                MinScale = 0.1,
                MaxScale = 15,
                SmallChange = 0.1,
                SliderValue = 1d,
                LargeChange = 0.1
            };

            // Settings are read under the key "SequenceEditor"; the change handler triggers a full
            // UpdateFromModel.
            sequenceEditorSettings = EnvironmentSettings.GetSetting<SequenceEditorSettings>("SequenceEditor");
            sequenceEditorSettings.SequenceEditorSettingsChanged += OnSequenceEditorSettingsChanged;

            EditParentCmd = new RelayCommand(_ => EditParent());
            // Each CanExecute delegate is the same check the action method repeats first, so
            // calling the method directly is still gated.
            RunSequenceCmd = new RelayCommand(_ => RunSequence(), _ => IsRunSequenceEnabled());
            RunBlocksCmd = new RelayCommand(_ => RunBlocks(), _ => IsRunBlocksEnabled());
            RunBlocksToEndCmd = new RelayCommand(_ => RunBlocksToEnd(), _ => IsRunBlocksToEndEnabled());
            RunBlocksFromToCmd = new RelayCommand(_ => RunBlocksFromTo(), _ => IsRunBlocksFromToEnabled());
        }

        public bool IsRunSequenceEnabled() =>
            IsInProgramMode && !IsSequenceRunning;

        /// <summary>
        /// Running selected blocks needs at least one selected block, running to the end needs
        /// exactly one, and running from one block to another needs exactly two; all three also
        /// require program mode and no run in progress.
        /// </summary>
        public bool IsRunBlocksEnabled() =>
            !IsSequenceRunning && IsInProgramMode && BlockSelectionManager.Multiple.Any();

        public bool IsRunBlocksToEndEnabled() =>
            !IsSequenceRunning && IsInProgramMode && BlockSelectionManager.Multiple.Count() == 1;

        public bool IsRunBlocksFromToEnabled() =>
            !IsSequenceRunning && IsInProgramMode && BlockSelectionManager.Multiple.Count() == 2;

        /// <summary>
        /// Acts only when Model is a SubTask whose Parent is a Sequence; any other case does
        /// nothing.
        /// </summary>
        public void EditParent()
        {
            var parentSequence =
                (Model as SubTask)?.Parent as Sequence;

            if (parentSequence != null)
            {
                documentManager.OpenEditor(parentSequence, "");
            }
        }

        /// <summary>
        /// The toolbars are built once, from the Model at the time of the first call, and later
        /// Model changes do not rebuild them. Providers that return null are skipped, and each call
        /// returns a new array over the cached list.
        /// </summary>
        public ToolBar[] GetToolBars()
        {
            if (_toolBars == null)
            {
                _toolBars = new List<ToolBar>();
                if (sequenceToolBarProviders != null)
                {
                    foreach (var sequenceToolBarProvider in sequenceToolBarProviders)
                    {
                        var toolBar = sequenceToolBarProvider.GetToolBar(Model);
                        if (toolBar != null)
                            _toolBars.Add(toolBar);
                    }
                }
            }
            return _toolBars.ToArray();
        }

        #region Private and Protected Methods

        /// <summary>
        /// Teardown order: event handlers, then toolbars, then detaching element view models from
        /// their models, then the selection. Model = null comes last; it disposes the provider and
        /// runner and clears the elements through UpdateFromModel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                sequenceEditorSettings.SequenceEditorSettingsChanged -= OnSequenceEditorSettingsChanged;
                modeProvider.ModeChanged -= OnModeProviderModeChanged;

                if (_toolBars != null)
                {
                    foreach (var toolbar in _toolBars)
                    {
                        if (toolbar is IDisposable t)
                            t.Dispose();
                    }

                    _toolBars.Clear();
                    _toolBars = null;
                }

                // This loop must run before Model is set to null below, because that clears the
                // collection it enumerates.
                foreach (var node in SequenceElements)
                {
                    switch (node)
                    {
                        case IBlockViewModel block:
                            block.Model = null;
                            break;
                        case SequenceLinkViewModel link:
                            link.Model = null;
                            break;
                    }
                }

                SelectedElements = null;
                Model = null;
            }

            base.Dispose(disposing);
        }

        private void OnSequenceEditorSettingsChanged(object sender, EventArgs e)
        {
            UpdateFromModel();
        }

        private void OnModeProviderModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            OnPropertyChanged(nameof(IsInProgramMode));
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Rebuild order: detach the old link view models, clear the list, add the execution-break
        /// and concurrent-blocks markers, then every block, then each link followed by its bend
        /// points. Example: 2 blocks and 1 link with 3 bend points give 1+1+2+1+3 = 8 elements.
        /// </summary>
        protected virtual void UpdateFromModel()
        {
            lock (lockObject)
            {
                // ToArray takes a snapshot so the loop does not enumerate the collection that
                // Clear empties next.
                foreach (SequenceLinkViewModel link in sequenceElements.OfType<SequenceLinkViewModel>().ToArray())
                    link.Model = null;

                sequenceElements.Clear();

                if (sequence == null)
                    return;

                // These two markers are present whenever a sequence is set; PopulateResults looks
                // for the execution-break one to write the break state.
                sequenceElements.Add(new SequenceExecutionBreakViewModel());
                sequenceElements.Add(new SequenceConcurrentBlocksViewModel
                {
                    XPositions = new ObservableCollection<double>()
                });

                foreach (IBlock block in sequence.Blocks)
                    sequenceElements.Add(CreateViewModel(block, this));

                foreach (SequenceLink link in sequence.Links)
                {
                    sequenceElements.Add(CreateViewModel(link, this));
                    link.BendPoints.ToList().ForEach(bendPoint => sequenceElements.Add(CreateViewModel(bendPoint, this)));
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns an exact key match first. Otherwise it takes, among keys the type is assignable
        /// to, the one nearest in the base-class chain; interface keys rank last, and null comes
        /// back when nothing matches. Example: for C : B : A with keys A and B, the distances are 2
        /// and 1, so B's view model type wins.
        /// </summary>
        static Type GetClosestTypeForAssociation(Type type)
        {
            Type viewModelType;

            if (TypeAssociations.TryGetValue(type, out viewModelType))
                return viewModelType;

            return (from pair in TypeAssociations
                where pair.Key.IsAssignableFrom(type)
                orderby TypeDistance(type, pair.Key)
                select pair.Value).FirstOrDefault();
        }

        /// <summary>
        /// Counts BaseType steps from child to parent: 0 for the same type, -1 if unrelated, and
        /// int.MaxValue for any interface parent. An interface or value-type child, or a value-type
        /// parent, throws.
        /// </summary>
        static int TypeDistance(Type childType, Type parentType)
        {
            if (childType == null)
                throw new ArgumentNullException(nameof(childType));
            if (parentType == null)
                throw new ArgumentNullException(nameof(parentType));
            if (childType.IsInterface)
                throw new ArgumentException(nameof(childType));
            if (childType.IsValueType)
                throw new ArgumentException(nameof(childType));
            if (parentType.IsValueType)
                throw new ArgumentException(nameof(parentType));
            if (!parentType.IsAssignableFrom(childType))
                return -1;
            if (parentType.IsInterface)
                return int.MaxValue;

            int result = 0;
            while (childType != null)
            {
                if (childType == parentType)
                    return result;
                childType = childType.BaseType;
                result += 1;
            }
            return -1;
        }

        /// <summary>
        /// The chosen view model type needs a public constructor that takes the item; a null item
        /// throws at GetType. Instances that implement ITaskEditorAware get a back-reference to the
        /// editor.
        /// </summary>
        public static object CreateViewModel(object item, ITaskViewModel sequenceViewModel)
        {
            var viewModelType = GetClosestTypeForAssociation(item.GetType());
            object instance = Activator.CreateInstance(viewModelType, item);
            if (instance is ITaskEditorAware instanceTaskEditorViewModel)
                instanceTaskEditorViewModel.SequenceEditorViewModel = sequenceViewModel;
            return instance;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each new view model is also selected, so freshly added items become the selection; a
        /// link recurses into its bend points so they are added and selected too.
        /// </summary>
        private void AddItems(IList list)
        {
            foreach (object item in list)
            {
                object vm = CreateViewModel(item, this);
                sequenceElements.Add(vm);
                sequenceElements.Select(vm);

                // If it's a sequence link, the link may have bendpoints as well.
                if (item is SequenceLink link)
                    AddItems((IList)link.BendPoints);
            }
        }

        private void RemoveItems(IList list)
        {
            // Off the UI thread the call is queued with BeginInvoke and returns at once, so the
            // removal happens later on the dispatcher thread.
            if (Application.Current != null && !Application.Current.CheckAccess())
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() => RemoveItems(list)), Array.Empty<object>());
                return;
            }

            var elementsToRemove = new List<object>();

            // Gather all view model objects that reference the model objects that need to be removed.
            foreach (object item in list)
            {
                // Per model item, the first matching block view model and the first matching link
                // view model are collected, if either exists.
                IBlockViewModel removedBlock =
                    sequenceElements.OfType<IBlockViewModel>().FirstOrDefault(vm => vm.Model == item);

                if (removedBlock != null)
                    elementsToRemove.Add(removedBlock);

                SequenceLinkViewModel linkViewModel =
                    sequenceElements.OfType<SequenceLinkViewModel>().FirstOrDefault(vm => vm.Model == item);

                if (linkViewModel != null)
                    elementsToRemove.Add(linkViewModel);
            }

            // Bend points are matched separately against BendPointViewModel, as the loop above
            // only looks at block and link view models.
            BendPoint[] bendPoints = list.OfType<BendPoint>().ToArray();
            elementsToRemove.AddRange(sequenceElements
                .OfType<BendPointViewModel>()
                .Where(vm => bendPoints.Contains(vm.Model)));

            // Remove the view model objects that reference the model objects that need to be removed.
            foreach (object vm in elementsToRemove)
            {
                // Removed view models that implement IDisposable are disposed after leaving the
                // collection.
                sequenceElements.Remove(vm);

                if (vm is IDisposable disposable)
                    disposable.Dispose();
            }
        }

        /// <summary>
        /// For Add, the new items are selected and get their bend points; for Remove, the matching
        /// view models are disposed. Replace removes the old items and then adds the new view
        /// models directly, not through AddItems. Move leaves the elements as they are, and any
        /// other action, such as Reset, rebuilds everything.
        /// </summary>
        private void OnSequenceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    AddItems(e.NewItems);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveItems(e.OldItems);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    RemoveItems(e.OldItems);
                    foreach (object item in e.NewItems)
                        sequenceElements.Add(CreateViewModel(item, this));
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                default:
                    UpdateFromModel();
                    break;
            }
        }
        
        /// <summary>
        /// Reads the provider's current Results rather than anything from the event arguments.
        /// </summary>
        private void OnResultsChanged(object sender, EventArgs e)
        {
            PopulateResults(sequenceResultsProvider.Results);
        }

        /// <summary>
        /// Walks the status tree recursively and matches a block whose handle name is the
        /// sequence's handle name, a dot and the status's BlockName. Example: sequence "Main" and
        /// status "Acquire" match the block named "Main.Acquire". Pin values are converted to each
        /// pin's declared type; a failed conversion is logged and the other pins still update.
        /// </summary>
        private void UpdateBlockTimes(BlockStatus bs)
        {
            if (Model == null)
                return;

            foreach (BlockStatus status in bs.Children)
            {
                if (status == null)
                    continue;

                foreach (object element in SequenceElements)
                {
                    // Add BlockStatus for all block view models with a matching block name
                    if (element is IBlockViewModel block &&
                        block.Model.Handle.Name == Model.Handle.Name + @"." + status.BlockName)
                    {
                        block.BlockStatus = status;

                        // Initialize input and output pins with result value
                        foreach (BlockPinViewModel pvm in block.InputPinCollection.Where(pvm => status.InputPinResults.ContainsKey(pvm.Model.Name)))
                        {
                            try
                            {
                                pvm.Result = ConvertEx.ChangeType(status.InputPinResults[pvm.Model.Name], pvm.Model.Type, null, false);
                            }
                            catch (Exception e)
                            {
                                Logger.LogException(LogLevel.Error, "Error while updating results for input pin of block " + status.BlockName + ", pin " + pvm.Model.Name, e);
                            }
                        }

                        foreach (BlockPinViewModel pvm in block.OutputPinCollection.Where(pvm => status.OutputPinResults.ContainsKey(pvm.Model.Name)))
                        {
                            try
                            {
                                pvm.Result = ConvertEx.ChangeType(status.OutputPinResults[pvm.Model.Name], pvm.Model.Type, null, false);
                            }
                            catch (Exception e)
                            {
                                Logger.LogException(LogLevel.Error, "Error while updating results for output pin of block " + status.BlockName + ", pin " + pvm.Model.Name, e);
                            }
                        }
                    }
                }

                // Recursion continues into child statuses except those that are themselves
                // SequenceExecutionResults.
                if (status.Children.Any() && !(status is SequenceExecutionResults))
                    UpdateBlockTimes(status);
            }
        }

        /// <summary>
        /// Null results are ignored. A full run first clears every block's status and pin values
        /// and then applies the new ones; a partial run keeps the earlier values of blocks it did
        /// not run. Any exception is logged at debug level and swallowed.
        /// </summary>
        private void PopulateResults(SequenceExecutionResults results)
        {
            if (results == null)
                return;

            try
            {
                // Update processing time
                ProcessingTime = string.Format(Resources.TimeTaken0F2ms, results.ProcessingTime);

                foreach (object element in SequenceElements)
                {
                    // Add execution break to the primary result view model, if any
                    if (element is SequenceExecutionBreakViewModel vm)
                    {
                        vm.ExecutionBreak = results.ExecutionBreak;
                        vm.IsComplete = results.IsComplete;
                    }

                    // The skip sits after the execution-break update, so partial runs still
                    // refresh the break state.
                    if (results.PartialRun)
                        continue;

                    // Reset input and output pin results
                    if (element is IBlockViewModel block)
                    {
                        block.BlockStatus = null;

                        foreach (var pvm in block.InputPinCollection)
                            pvm.Result = null;

                        foreach (var pvm in block.OutputPinCollection)
                            pvm.Result = null;
                    }
                }

                UpdateBlockTimes(results);
            }
            catch (Exception ex)
            {
                Logger.DebugException("Error populating sequence results.", ex);
            }
        }

        /// <summary>
        /// On Add, the block selection for Model is cleared and rebuilt from the selected blocks,
        /// and blocks joined to them by links are highlighted. On Reset, the selection is cleared
        /// and every highlight removed. Every action ends by re-querying commands, because the run
        /// gates count the selected blocks.
        /// </summary>
        private void OnSelectionCollectionChanged(
            object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                BlockSelectionManager.ClearSelection(Model);

                IList<IBlock> selectedBlocks = sequenceElements.GetSelectedBlocks();

                foreach (SequenceLinkViewModel link in sequenceElements.GetConnectedLinks())
                {
                    foreach (var block in sequenceElements.GetConnectedBlocks(link, selectedBlocks))
                        block.Highlighted = true;
                }

                BlockSelectionManager.AddToSelection(selectedBlocks);
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                BlockSelectionManager.ClearSelection(Model);

                foreach (var block in sequenceElements.GetHighlightedBlocks())
                    block.Highlighted = false;
            }

            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Returning false outside program mode makes the partial-run methods stop before anything
        /// runs; otherwise the model's order is refreshed first.
        /// </summary>
        private bool UpdateModelOrder()
        {
            if (!IsInProgramMode)
                return false;

            Model.UpdateOrder();
            return true;
        }

        /// <summary>
        /// A null view model is ignored; otherwise it becomes the only selected element.
        /// </summary>
        public void SelectElement(IBlockViewModel blockViewModel)
        {
            if (blockViewModel == null)
                return;

            sequenceElements.ClearSelectedElements();
            sequenceElements.Select(blockViewModel);
        }

        /// <summary>
        /// Bounds are inclusive and assume start is not greater than end; reversed bounds select
        /// nothing. Example: from (0,0) to (100,50), a block at (100,20) is selected and one at
        /// (101,20) is not. With clearSelection false, matches are added to the existing selection.
        /// </summary>
        public void SelectRegionElements(double startX, double startY, double endX, double endY,
            bool clearSelection = true)
        {
            if (clearSelection)
                sequenceElements.ClearSelectedElements();

            foreach (IBlockViewModel vm in SequenceElements.OfType<IBlockViewModel>())
            {
                if (vm.Model.OffsetX < startX) continue;
                if (vm.Model.OffsetX > endX) continue;

                if (vm.Model.OffsetY < startY) continue;
                if (vm.Model.OffsetY > endY) continue;

                sequenceElements.Select(vm);
            }
        }

        /// <summary>
        /// A null source pin passes a null type to each block, while the pin itself still goes to
        /// ShowUnconnectablePinsAsNonCompatible.
        /// </summary>
        public void HighlightCompatibleInputPin(Pin sourcePin)
        {
            Type type = null;
            if (sourcePin != null)
                type = sourcePin.Type;
            foreach (var item in SequenceElements.OfType<IBlockViewModel>())
            {
                item.HighlightCompatibleInputPin(type);
                item.ShowUnconnectablePinsAsNonCompatible(sourcePin);
            }
            
        }

        public void HighlightCompatibleOutputPin(Pin sourcePin)
        {
            Type type = null;
            if (sourcePin != null)
                type = sourcePin.Type;
            foreach (var item in SequenceElements.OfType<IBlockViewModel>())
            {
                item.HighlightCompatibleOutputPin(type);
                item.ShowUnconnectablePinsAsNonCompatible(sourcePin);
            }
        }

        /// <summary>
        /// Removals are applied before additions; null or empty lists are skipped.
        /// </summary>
        public void NotifyDisplayElementsChanged(IList newElements, IList removedElements)
        {
            if (removedElements != null && removedElements.Count > 0)
                RemoveItems(removedElements);

            if (newElements != null && newElements.Count > 0)
                AddItems(newElements);
        }

        public void RemoveHighlightFromPin()
        {
            foreach (var item in SequenceElements.OfType<IBlockViewModel>())
            {
                item.RemoveHighlightFromPin();
            }
        }

        /// <summary>
        /// Being async void, it catches every exception itself and clears the running flag on both
        /// paths. Unlike the partial runs, it does not refresh the model order first, and it pushes
        /// the provider's results once the run completes.
        /// </summary>
        public async void RunSequence()
        {
            if (!IsRunSequenceEnabled())
                return;

            try
            {
                IsSequenceRunning = true;

                await ((IComponentRunner)sequenceRunner).Run();

                PopulateResults(sequenceResultsProvider.Results);

                // Activation is marshalled to the UI dispatcher because the code after the await
                // may resume on another thread.
                Application.Current.Dispatcher.Invoke(((IDocument) documentManager.CurrentDocument).Activate);

                IsSequenceRunning = false;
            }
            catch (Exception e)
            {
                Logger.DebugException(Cognex.Designer.Sequences.IDE.Properties.Resources.CrashRunException, e);
                IsSequenceRunning = false;
            }
        }

        public async void RunBlocksToEnd()
        {
            if (!IsRunBlocksToEndEnabled())
                return;

            if (!UpdateModelOrder())
                return;

            IsSequenceRunning = true;

            try
            {
                // Starts from the single selected block, identified by its handle's short name.
                await sequenceRunner.RunBlocksToEnd(((IApplicationComponent)BlockSelectionManager.Single).Handle.ShortName);
            }
            catch (Exception e)
            {
                Logger.WarnException("Exception running BlocksToEnd", e);
            }

            // Cleared after the try, so the flag resets whether or not the run threw.
            IsSequenceRunning = false;

            Application.Current.Dispatcher.Invoke(((IDocument) documentManager.CurrentDocument).Activate);
        }

        public async void RunBlocksFromTo()
        {
            if (!IsRunBlocksFromToEnabled())
                return;

            if (!UpdateModelOrder())
                return;

            IsSequenceRunning = true;

            // Selected blocks are sorted left to right, then top to bottom. Example: blocks at
            // X=300 and X=120 put the one at 120 first, and its short name becomes the first
            // argument.
            var blocks = BlockSelectionManager.Multiple.OrderBy(p => p.OffsetX)
                .ThenBy(p => p.OffsetY).ToList();

            string toGuid = blocks.First().Handle.ShortName;
            string fromGuid = blocks.Last().Handle.ShortName;

            try
            {
                await sequenceRunner.RunBlocksFromTo(toGuid, fromGuid);
            }
            catch (Exception e)
            {
                Logger.WarnException("Exception running BlocksFromTo", e);
            }

            IsSequenceRunning = false;

            Application.Current.Dispatcher.Invoke(((IDocument) documentManager.CurrentDocument).Activate);
        }

        public async void RunBlocks()
        {
            if (!IsRunBlocksEnabled())
                return;

            if (!UpdateModelOrder())
                return;

            IsSequenceRunning = true;

            // Short names of every selected block, in the order the selection manager returns
            // them.
            var blockGuids = BlockSelectionManager.Multiple.Select(b => b.Handle.ShortName).ToArray();

            try
            {
                await sequenceRunner.RunBlocks(blockGuids);
            }
            catch(Exception e)
            {
                Logger.WarnException("Exception running BlocksToEnd", e);
            }

            IsSequenceRunning = false;

            Application.Current.Dispatcher.Invoke(((IDocument) documentManager.CurrentDocument).Activate);
        }

        /// <summary>
        /// Re-applies the provider's latest results; without a provider it does nothing.
        /// </summary>
        public void DisplayResults()
        {
            if (sequenceResultsProvider != null)
            {
                PopulateResults(sequenceResultsProvider.Results);
            }
        }

        #endregion
    }
}
