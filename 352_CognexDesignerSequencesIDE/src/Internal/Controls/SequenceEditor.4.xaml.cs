/*
 * Hosts the sequence document editor, connecting a SequenceEditorViewModel to the SmartCanvas,
 * zoom control, toolbars and task-trigger selector found in the control template. The constructor
 * builds the view model and sets it as DataContext. OnApplyTemplate then wires the canvas, zoom
 * events, mouse handlers, shared selection collection, model change events, drag-and-drop and
 * toolbars, so methods that use _canvas do nothing or fail until it has run. When the edited
 * subject changes, the new Sequence is loaded and the Task's trigger generator is watched, and
 * trigger choices are written back to the Task. Property changes from the canvas view model
 * refresh the zoom label and add or remove the block-time adorner.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Controls;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Sequences.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Adorners;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    [TemplatePart(Name = PartSmartCanvas, Type = typeof (SmartCanvas))]
    public partial class SequenceEditor : DocumentEditor, ITaskFilmstripTarget
    {
        /// <summary>
        /// Attached flag that defaults to false and is read and written through GetCanResize and
        /// SetCanResize, which accept only BlockView elements.
        /// </summary>
        public static readonly DependencyProperty CanResizeProperty = DependencyProperty.RegisterAttached(
            "CanResize", typeof (bool), typeof (SequenceEditor), new PropertyMetadata(false));

        /// <summary>
        /// Read-only registration, so only the private ViewModel setter, which holds the key, can
        /// assign the value.
        /// </summary>
        private static readonly DependencyPropertyKey ViewModelKey = DependencyProperty.RegisterReadOnly(
            "ViewModel", typeof(SequenceEditorViewModel), typeof(SequenceEditor), new PropertyMetadata(null));

        /// <summary>
        /// Loaded once for the type from assembly resources and shared by every editor instance.
        /// </summary>
        private static readonly Cursor PanCursor = (Cursor)AssemblyResourceLoader.GetCursor("Pan_Cursor_pan | Pan_Cursor_pan");
        /// <summary>
        /// Z-order of canvas elements, higher drawn on top: a selected element (1) covers blocks
        /// (0), then notes, sequence links, selected regions and plain regions follow, so a region
        /// (-5) always sits behind a selected region (-4).
        /// </summary>
        public const int SelectedElementZIndex = 1;
        public const int BlockZIndex = 0;
        public const int NoteZIndex = -1;
        public const int SequenceLinkZIndex = -3;
        public const int SelectedRegionZIndex = -4;
        public const int RegionZIndex = -5;
        private readonly IComponentFactory _componentFactory;
        private readonly IDocumentManager _documentManager;
        private readonly object _syncRoot = new object();
        private SmartCanvas _canvas;
        private ZoomControlViewModel _zoomControlViewModel;
        private DragDropManager _dragDropManager;

        private bool _earlyBinding = true;
        private MouseDeviceAlsoHandler _mouseDeviceAlsoHandler;
        private MouseDeviceHandler _mouseDeviceHandler;
        private IBlock _selectedBlock;
        private BlockTimeVisualizerAdorner _timeVisualizerAddormner;
        private bool _zoomChanged;
        /// <summary>
        /// Static, so toggling snap-to-grid affects every SequenceEditor at once.
        /// </summary>
        private static bool _snapToGrid = false;

        private EventHandler _debugRunning_EventHandler;

        static SequenceEditor()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="SequenceEditor" /> class.
        /// </summary>
        public SequenceEditor(IResultProviderFactory resultProviderFactory,
            ISequenceRunnerFactory sequenceRunnerFactory,
            IDevEnvModeProvider modeProvider,
            IComponentFactory componentFactory,
            IDocumentManager documentManager,
            ISequenceToolBarProvider[] toolBarProviders,
            IDevEnvViewManager viewManager)
            : base(modeProvider, viewManager)
        {
            _documentManager = documentManager;
            // Kept for the DragDropManager created in OnApplyTemplate.
            _componentFactory = componentFactory;

            // Store the viewmodel
            ViewModel = new SequenceEditorViewModel(documentManager, resultProviderFactory, modeProvider, sequenceRunnerFactory, toolBarProviders);
            // Gives bindings a non-null empty selection until OnApplyTemplate replaces it with the
            // canvas's own SelectedItems collection.
            ViewModel.SelectedElements = new ObservableCollection<object>();
            InitializeComponent();
            Loaded += SequenceEditor_Loaded;

            // Register for any key presses
            AddHandler(KeyDownEvent, new KeyEventHandler(SequenceEditor_KeyDown), true);
            // Passing true registers for key events even after child controls have marked them
            // handled, so the editor still sees every key press and release.
            AddHandler(KeyUpEvent, new KeyEventHandler(SequenceEditor_KeyUp), true);

            ImageSource = AssemblyResourceLoader.GetImage("SequenceActive_256 | SequenceActive_256.png", 0);
            // XAML bindings resolve against the view model, which was created before
            // InitializeComponent so it already exists when those bindings are built.
            DataContext = ViewModel;
            InitializeEditor();
        }

        /// <summary>
        ///     Returns the <see cref="SequenceEditorViewModel" /> used by this control.
        /// </summary>
        public SequenceEditorViewModel ViewModel
        {
            get { return (SequenceEditorViewModel)GetValue(ViewModelKey.DependencyProperty); }
            private set { SetValue(ViewModelKey, value); }
        }

        /// <summary>
        ///     Returns true if this <see cref="SequenceEditor" />
        ///     is currently running.
        /// </summary>
        public bool SequenceIsRunning
        {
            // Reads the running state from the loaded sequence model each time it is asked.
            get { return ViewModel.Model.IsRunning; }
        }

        /// <summary>
        ///     Gets or sets the snap to grid.
        /// </summary>
        /// <value>
        ///     The snap to grid.
        /// </value>
        public static bool SnapToGrid
        {
            get { return _snapToGrid; }
            set { _snapToGrid = value; }
        }

        /// <summary>
        ///     Gets whether the block can be resiezed.
        /// </summary>
        /// <param name="block">The block.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">canvasElement is null</exception>
        public static bool GetCanResize(BlockView block)
        {
            // A null block is rejected with ArgumentNullException before the attached value is
            // read.
            if (block == null)
            {
                throw new ArgumentNullException("canvasElement");
            }

            return (bool)block.GetValue(CanResizeProperty);
        }

        /// <summary>
        ///     Sets whether the block can be resized.
        /// </summary>
        /// <param name="block">The block.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <exception cref="System.ArgumentNullException">canvasElement is null</exception>
        public static void SetCanResize(BlockView block, bool value)
        {
            if (block == null)
            {
                throw new ArgumentNullException("canvasElement");
            }

            block.SetValue(CanResizeProperty, value);
        }

        /// <summary>
        ///     Applies the template.  This method is onvoked after the template
        ///     document is loaded and all child controls have been instantiated.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The template can be applied more than once, so the previous drag-and-drop manager is
            // disposed before a new one is built below.
            _dragDropManager?.Dispose();

            _canvas = GetTemplateChild(PartSmartCanvas) as SmartCanvas;

            // Detaching from the old zoom view model first keeps a re-applied template from firing
            // each zoom handler twice.
            if (_zoomControlViewModel != null)
            {
                _zoomControlViewModel.ValueChanged -= OnZoomChanged;
                _zoomControlViewModel.OnFitZoom -= OnZoomFit;
                _zoomControlViewModel.OnReset -= OnZoomReset;
                _zoomControlViewModel.OnZoomIn -= OnZoomIn;
                _zoomControlViewModel.OnZoomOut -= OnZoomOut;
            }

            _zoomControlViewModel = ViewModel.ZoomControlViewModel;
            _zoomControlViewModel.ValueChanged += OnZoomChanged;
            _zoomControlViewModel.OnFitZoom += OnZoomFit;
            _zoomControlViewModel.OnReset += OnZoomReset;

            _zoomControlViewModel.OnZoomIn += OnZoomIn;
            _zoomControlViewModel.OnZoomOut += OnZoomOut;

            _mouseDeviceHandler = new MouseDeviceHandler(_canvas);
            // Both mouse handlers are attached to the current canvas with the same registration
            // value.
            _canvas.RegisterMouseEventHandler(_mouseDeviceHandler, double.PositiveInfinity);

            _mouseDeviceAlsoHandler = new MouseDeviceAlsoHandler(_canvas);
            _canvas.RegisterMouseEventHandler(_mouseDeviceAlsoHandler, double.PositiveInfinity);

            // From here on the view model and canvas share one selection collection; the cast
            // throws if SelectedItems is not an ObservableCollection<object>.
            ViewModel.SelectedElements = (ObservableCollection<object>)_canvas.SelectedItems;

            // Removing before adding keeps exactly one subscription however often the template is
            // applied.
            ViewModel.Model.CollectionChanged -= ViewModel_ModelCollectionChanged;
            ViewModel.Model.CollectionChanged += ViewModel_ModelCollectionChanged;

            // Blocks already in the model are placed on the canvas now; later additions arrive
            // through ViewModel_ModelCollectionChanged.
            foreach (IBlock block in ViewModel.Model.Blocks)
            {
                AddBlock(block);
            }

            // Built only after the canvas and existing blocks are ready, bound to the current
            // sequence model.
            _dragDropManager =
                new DragDropManager(this, _canvas, _componentFactory) { Sequence = ViewModel.Model };

            // Every canvas property change refreshes zoom, and any selection change moves keyboard
            // focus back to the canvas.
            _canvas.ViewModel.PropertyChanged += CanvasViewModel_PropertyChanged;
            _canvas.SelectionChanged += (a, b) => TakeFocus();
            _canvas.MouseMove += Canvas_MouseMove;

            // toolbar tray
            ToolBarTray tbTray = Template?.FindName(PartToolBarTray, this) as ToolBarTray;
            Style toolBarItemStyle = (Style)FindResource(typeof(ToolBar));
            foreach (ToolBar toolbar in ViewModel.SequenceProviders)
            {
                toolbar.Style = toolBarItemStyle;
                tbTray.ToolBars.Add(toolbar);
            }

            UpdateGrid();
            UpdateLayout();
        }

        /// <summary>
        /// Shows or hides the block-time overlay. With VisualizeBlockTime off, it removes the
        /// existing adorner unless the canvas is mid-update or none was ever made. With it on, it
        /// creates the adorner once at 0.9 opacity and adds it to the canvas's adorner layer only
        /// if it is not already there.
        /// </summary>
        private void AdornerLayerModels()
        {
            var canvasViewModel = _canvas?.ViewModel;

            if (canvasViewModel == null)
                return;

            if (!canvasViewModel.VisualizeBlockTime)
            {
                if (canvasViewModel.IsUpdating || _timeVisualizerAddormner == null)
                    return;

                // The layer is looked up from the adorner's own element rather than _canvas, so
                // removal still works if the adorner was attached to a canvas from an earlier
                // template.
                var previousAdornerLayer = AdornerLayer.GetAdornerLayer(_timeVisualizerAddormner.AdornedElement);

                previousAdornerLayer?.Remove(_timeVisualizerAddormner);

                return;
            }

            if (_timeVisualizerAddormner == null)
            {
                _timeVisualizerAddormner = new BlockTimeVisualizerAdorner(_canvas, ViewModel.BlockTimeVisualizerViewModel)
                {
                    Opacity = 0.9
                };
            }

            var currentAdornerLayer = AdornerLayer.GetAdornerLayer(_canvas);

            if (currentAdornerLayer == null)
                return;

            // Repeated property notifications would otherwise add the same adorner to the layer
            // more than once.
            if (DependencyObjectExtensions.FindVisualChildren<BlockTimeVisualizerAdorner>(currentAdornerLayer, null).Contains(_timeVisualizerAddormner))
                return;

            currentAdornerLayer.Add(_timeVisualizerAddormner);
        }

        private void CanvasViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs for every property change, not just Scale, so the label always mirrors the
            // current scale: a scale of 1.2345 rounds to 1.23 and shows as 123.
            UpdateZoom(_canvas.ViewModel.Scale);

            var zoomLabel = GetTemplateChild(PartZoomLabel) as Label;
            if (zoomLabel != null)
            {
                zoomLabel.Content = string.Format(Properties.Resources.ZoomLevelFormat, Math.Round(_canvas.ViewModel.Scale, 2) * 100d);
            }

            // Only the block-time property toggles the overlay.
            if (e.PropertyName == BlockTimePropertyName)
            {
                AdornerLayerModels();
            }
        }

        private void SequenceEditor_Loaded(object sender, RoutedEventArgs e)
        {
            // Queues OnLoadedIdle at ContextIdle priority and waits for it, so work of higher
            // priority such as layout and rendering runs first.
            Dispatcher.Invoke(DispatcherPriority.ContextIdle, new Action(OnLoadedIdle));
        }

        protected override void OnSubjectChanging(object value)
        {
            // Detaching from the outgoing task here pairs with the subscribe in OnSubjectChanged,
            // so each task is handled at most once.
            base.OnSubjectChanging(value);

            if (Task != null)
            {
                Task.PropertyChanged -= Task_OnPropertyChanged;
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (Subject == null)
            {
                return;
            }

            // The cast throws InvalidCastException if the subject is not a Sequence.
            ViewModel.LoadSequence((Sequence)Subject);

            if (Task != null)
            {
                Task.PropertyChanged += Task_OnPropertyChanged;
            }
        }

        private void Task_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the task's start generator requires rebuilding the trigger
            // selector.
            if (e.PropertyName != nameof(Task.TaskStartGenerator))
            {
                return;
            }

            var selector = GetTaskTriggerSelectionControl();

            if (selector == null)
            {
                return;
            }

            // The old view model is detached first so it stops writing its selection back into the
            // task.
            selector.ViewModel.PropertyChanged -= TaskTriggerViewModel_PropertyChanged;

            // The generator is null when there is no task, and the new view model is still built
            // from it.
            var model = Task?.TaskStartGenerator;

            selector.ViewModel = new TaskTriggerSelectionViewModel(model);
            selector.ViewModel.PropertyChanged += TaskTriggerViewModel_PropertyChanged;
        }

        // Updates the task trigger so that it is aligned with the selected trigger
        private void TaskTriggerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(TaskTriggerSelectionViewModel.SelectedTaskTrigger))
            { 
                // Copies the trigger chosen in the selector's current view model into the task
                // through SetTaskTrigger.
                Task.SetTaskTrigger(((TaskTriggerSelectionViewModel)GetTaskTriggerSelectionControl().ViewModel).SelectedTaskTrigger);
            }
        }

        /// <summary>
        /// Returns the first TaskTriggerSelectionControl inside the template's toolbar tray, or
        /// null when there is no template or the tray part is missing.
        /// </summary>
        private TaskTriggerSelectionControl GetTaskTriggerSelectionControl()
        {
            var template = Template;
            var frameworkElement = template?.FindName(PartToolBarTray, this);
            if (frameworkElement is ToolBarTray)
            {
                return TreeHelper.FindChildren<TaskTriggerSelectionControl>((ToolBarTray)frameworkElement).FirstOrDefault();
            }

            return null;
        }

        protected override void OnActiveSet()
        {
            // Makes this editor the BlockSelectionManager's current editor on activation, then
            // focuses its canvas.
            BlockSelectionManager.SelectEditor(this);
            TakeFocus();
        }

        public void TakeFocus()
        {
            // Before the template is applied there is no canvas, so the call does nothing.
            var parent = _canvas;
            if (parent == null)
            {
                return;
            }

            parent.Focus();
        }

        public void RunSequence()
        {
            // Requests are ignored when the view model reports the sequence cannot run.
            if (ViewModel.CanRunSequence)
            {
                ViewModel.RunSequence();
            }
        }
    }
}
