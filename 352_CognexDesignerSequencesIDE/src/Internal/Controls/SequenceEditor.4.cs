/*
 * Hosts one sequence document as an editable diagram on a template-supplied canvas, with a view
 * model built in the constructor as its data context. Once the template is applied, the canvas is
 * wired to the view model's selection, to a drag-and-drop manager and to a mouse handler that
 * draws links between pins. Zoom is driven from the buttons, the slider and the canvas scale, and
 * two conversions keep the slider and the scale in step without feeding back into each other.
 * Keyboard shortcuts, running the sequence and the shared block selection (cleared when the
 * document stops being current and restored when it becomes current again) are routed through the
 * same view model.
 */
using Cognex.ServiceLocator;
using Cognex.Designer.Communications;
using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Internal.Adorners;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Internal.Shapes;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    [TemplatePart(Name = "PART_Canvas", Type = typeof(SmartCanvas))]
    public partial class SequenceEditor : Designer.IDE.Documents.DocumentEditor
    {
        /// <summary>
        /// Attached flag that defaults to false; GetCanResize and SetCanResize read and write it
        /// only on BlockView instances.
        /// </summary>
        public static readonly DependencyProperty CanResizeProperty;
        /// <summary>
        /// Read-only key, so only this class can assign ViewModel; everyone else reads it through
        /// the key's public DependencyProperty.
        /// </summary>
        private static readonly DependencyPropertyKey ViewModelPropertyKey;
        /// <summary>
        /// Static, so one value is shared by all editors; changing it affects a canvas only when
        /// UpdateGrid is next called on that editor.
        /// </summary>
        private static bool snapToGrid;
        /// <summary>
        /// Assigned from the PART_Canvas template part in OnApplyTemplate and null before that,
        /// which is why UpdateGrid and OnLoadedIdle test it.
        /// </summary>
        private SmartCanvas Panel;
        private Slider ZoomSlider;
        private DragDropManager dragDropManager;
        /// <summary>
        /// Stays true until the first idle pass after Loaded in which the canvas exists, so later
        /// Loaded events keep the user's zoom.
        /// </summary>
        private bool zoomToFitOnLoad = true;

        public SequenceEditor(IDocumentManager documentManager, IResultProviderFactory resultProviderFactory, IDevEnvModeProvider modeProvider,
            ISequenceRunnerFactory sequenceRunnerFactory, ISequenceToolBarProvider[] toolBarProviders)
            : base(modeProvider)
        {
            // The view model is created and set as DataContext before InitializeComponent, so XAML
            // bindings have a source as soon as they are built.
            ViewModel = new SequenceEditorViewModel(documentManager, resultProviderFactory, modeProvider, sequenceRunnerFactory, toolBarProviders);
            DataContext = ViewModel;
            InitializeComponent();
            Loaded += OnLoaded;
            PreviewKeyDown += OnPreviewKeyDown;
        }

        /// <summary>Whether moved blocks snap to the grid; shared by every sequence editor.</summary>
        public static bool SnapToGrid
        {
            get { return snapToGrid; }
            set { snapToGrid = value; }
        }

        /// <summary>
        /// Copies the shared SnapToGrid value onto this editor's canvas; before the template is
        /// applied there is no canvas and the call does nothing.
        /// </summary>
        public void UpdateGrid()
        {
            if (Panel != null)
                Panel.SnapToGrid = SnapToGrid;
        }

        public SequenceEditorViewModel ViewModel
        {
            get { return (SequenceEditorViewModel)GetValue(ViewModelPropertyKey.DependencyProperty); }
            private set { SetValue(ViewModelPropertyKey, value); }
        }

        public bool SequenceIsRunning
        {
            get { return ViewModel.Model.IsRunning; }
        }

        static SequenceEditor()
        {
            // The default of false means blocks cannot be resized unless SetCanResize has been
            // called for them.
            CanResizeProperty = DependencyProperty.RegisterAttached("CanResize", typeof(bool), typeof(SequenceEditor), new PropertyMetadata(false));

            ViewModelPropertyKey = DependencyProperty.RegisterReadOnly("ViewModel", typeof(SequenceEditorViewModel),
                typeof(SequenceEditor), new PropertyMetadata(null));
        }

        public static bool GetCanResize(BlockView block)
        {
            if (block == null)
                throw new ArgumentNullException(nameof(block));

            return (bool)block.GetValue(CanResizeProperty);
        }

        public static void SetCanResize(BlockView block, bool value)
        {
            if (block == null)
                throw new ArgumentNullException(nameof(block));

            block.SetValue(CanResizeProperty, value);
        }

        public override void OnApplyTemplate()
        {
            // OnApplyTemplate can run more than once, so the manager bound to the previous canvas
            // is disposed before a new one is made.
            dragDropManager?.Dispose();

            // Panel and ZoomSlider are taken from named template parts; the steps below assume the
            // canvas part is present.
            Panel = GetTemplateChild("PART_Canvas") as SmartCanvas;

            ZoomSlider = GetTemplateChild("PART_Slider") as Slider;
            UpdateGrid();

            //Register actions with canvas
            Panel.RegisterMouseEventHandler(new OutputPinDrawingMouseEventHandler(Panel), Double.PositiveInfinity);

            // The cast hands the view model the canvas's own SelectedItems collection, so both see
            // the same selection; it throws if that collection is not an
            // ObservableCollection<object>.
            ViewModel.SelectedElements = (ObservableCollection<object>)Panel.SelectedItems;

            dragDropManager = new DragDropManager(this, Panel, Locator.Current.GetInstance<Cognex.Designer.Core.Internal.IComponentFactory>());
            // The drag-and-drop manager receives the model that is current at template time.
            dragDropManager.Sequence = ViewModel.Model;

            Panel.ViewModel.PropertyChanged += OnPanelPropertyChanged;
            Panel.SelectionChanged += OnSelectionChanged;

            base.OnApplyTemplate();
        }

        #region Zoom controls

        /// <summary>
        /// Runs on any property change of the canvas view model, not only Scale, and refreshes both
        /// the slider and the label each time.
        /// </summary>
        private void OnPanelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            updateZoomSlider(Panel.ViewModel.Scale);

            var label = GetTemplateChild("PART_ZoomText") as Label;

            if (label == null) return;

            // The scale is rounded to two decimals before scaling to a percentage, e.g. 1.257
            // becomes 1.26 and shows as 126.
            label.Content = string.Format(Properties.Resources.ZoomPercentageFormatString, (Math.Round(Panel.ViewModel.Scale, 2) * 100));
        }

        /// <summary>
        /// Updates the Zoom slider's value without running the slider's value changed handler.
        /// </summary>
        /// <param name="newScale">a new scale will be applied to the zoom slider</param>
        private void updateZoomSlider(double newScale)
        {
            // Detaching the handler stops this programmatic value change from reaching
            // OnZoomSliderValueChanged, which would otherwise zoom the canvas a second time.
            ZoomSlider.ValueChanged -= OnZoomSliderValueChanged;
            ZoomSlider.Value = CalculateSliderValueFromScale(newScale);
            ZoomSlider.ValueChanged += OnZoomSliderValueChanged;
        }

        /// <summary>
        /// Inverse of CalculateNewScale: scale is turned into a count of steps, then multiplied by
        /// SmallChange. With a SmallChange of 0.1, scale 0.5 gives 5 steps and 0.5, while scale 1.5
        /// gives 2 steps above 100% plus 10, so 1.2. A scale between 1.0 and 1.001 falls into the
        /// first branch and rounds to 10 steps. The final return is reached only for NaN, since
        /// every other value satisfies one of the tests.
        /// </summary>
        private double CalculateSliderValueFromScale(double scale)
        {
            if (scale == 1.0)
            {
                return 1.0;
            }

            if (scale - 0.001 < 1.0)
            {
                return Math.Round(scale / 0.1, 0) * ZoomSlider.SmallChange;
            }

            // Above 100% one slider step is 0.25 of scale, counted on top of a fixed base of 10
            // steps.
            if (scale + 0.001 > 1.0)
            {
                return (Math.Round((scale - 1.0) / 0.25, 0) + 10) * ZoomSlider.SmallChange;
            }

            return 1.0;
        }

        #endregion

        /// <summary>
        /// A null subject leaves the previous model on the view model; a non-null subject must be a
        /// Sequence or the cast throws.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (Subject != null)
            {
                ViewModel.Model = (Sequence)Subject;
            }
        }

        /// <summary>
        /// Registers this editor with the block selection manager, then takes keyboard focus so
        /// OnPreviewKeyDown receives shortcuts.
        /// </summary>
        protected override void OnActiveSet()
        {
            BlockSelectionManager.SelectEditor(this);
            TakeFocus();
        }

        public void TakeFocus()
        {
            // Both logical focus and keyboard focus are set on the editor.
            base.Focus();
            Keyboard.Focus(this);
        }

        /// <summary>
        /// Runs the sequence.
        /// </summary>
        public void RunSequence()
        {
            // Outside program mode the call does nothing. The F6 path also requires Edit mode, so
            // both conditions must hold for F6 to run the sequence.
            if (ViewModel.IsInProgramMode)
            {
                ViewModel.RunSequence();
            }
        }
        /// <summary>
        /// Selects the elements in a diagonal region
        /// </summary>
        /// <param name="startX">Starting x-coordinate of the region at the start.</param>
        /// <param name="startY">Starting y-coordinate of the region at the start.</param>
        /// <param name="endX">Starting x-coordinate of the region at the end.</param>
        /// <param name="endY">Starting y-coordinate of the region at the end.</param>
        /// <param name="clearSelection">if set to <c>true</c> removes anything that was previously selected.</param>
        public void SelectRegionElements(double startX, double startY, double endX, double endY, bool clearSelection = true)
        {
            ViewModel.SelectRegionElements(startX, startY, endX, endY, clearSelection);
        }

        public void GoToBlock(IBlock block)
        {
            if (block == null)
                return;

            // Before the editor is loaded the request is dropped, not queued.
            if (IsLoaded)
            {
                Panel.ZoomToItem(block);
            }
        }

        public Point GetLastRightClickUpPositionOnCanvas()
        {
            return Panel.GetLastRightClickUpPositionOnCanvas();
        }

        public UIElement GetElement(IBlockViewModel bvm)
        {
            // Finds the item's generated container on the canvas and searches its visual children
            // for a BlockView, passing 2 to FindVisualChild.
            return Panel.ItemContainerGenerator.ContainerFromItem(bvm).FindVisualChild<BlockView>(2);
        }

        public IEnumerable<IBaseNode> GetSelectedNodes()
        {
            var selectedNodes = new List<IBaseNode>();

            // The selection is copied with ToList before iterating. Blocks are matched to view
            // models by handle name, so every element whose name matches a selected block is
            // added.
            foreach (var selectedBlock in BlockSelectionManager.Multiple.ToList())
            {
                foreach (var sequenceElement in ViewModel.SequenceElements)
                {
                    if (sequenceElement is IBlockViewModel bvm && bvm.Model.Handle.Name == selectedBlock.Handle.Name)
                    {
                        var blockView = Panel.ItemContainerGenerator.ContainerFromItem(sequenceElement).FindVisualChild<BlockView>(2);
                        selectedNodes.Add(blockView.ViewModel);
                    }
                }
            }

            // Add all the links between selected blocks
            foreach (var link in ViewModel.Model.Links)
            {
                if (selectedNodes.Any(i => i.Subject == link.Source) &&
                    selectedNodes.Any(i => i.Subject == link.Destination))
                {
                    selectedNodes.Add(new SubjectNodeWrapper(link));
                }
            }

            return selectedNodes;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Deferring to ContextIdle lets layout finish first, so zoom-to-fit measures content
            // that has already been arranged.
            Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(OnLoadedIdle));
        }

        private void OnLoadedIdle()
        {
            if (!zoomToFitOnLoad) return;

            if (Panel == null) return;

            Panel.ZoomToFit();
            // The flag is cleared only after a fit has actually happened, so a Loaded event that
            // arrives before the template is applied leaves the fit for a later load.
            zoomToFitOnLoad = false;
            // Results are displayed once, after the first fit.
            ViewModel.DisplayResults();
        }

        #region Input events

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Never assigned in this method, so keyboard paste always passes null to Edit.Paste.
            Point? pastePosition = null;

            // PreviewKeyDown tunnels from the root toward the focused element, so this runs before
            // the focused child sees the key. Delete is taken only if no earlier handler marked it
            // handled.
            if (!e.Handled && e.Key == Key.Delete)
            {
                Edit.Delete();
                e.Handled = true;
                return;
            }

            // F6 is tested before the Handled check, so it fires even when an earlier handler
            // handled the key. Outside Edit mode it returns without marking the event handled.
            if (e.Key == Key.F6)
            {
                if (DevEnvModeProvider.Mode != DevEnvMode.Edit) return;
                RunSequence();
                e.Handled = true;
                return;
            }

            if (e.Handled) return;

            // The test is a bitmask, so Ctrl with Shift or Alt also counts; only C, X and V are
            // acted on after it.
            if ((Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control) return;

            if (e.Key == Key.C)
            {
                Edit.Copy();
                e.Handled = true;
                return;
            }

            if (e.Key == Key.X)
            {
                Edit.Cut();
                e.Handled = true;
                return;
            }

            if (e.Key == Key.V)
            {
                Edit.Paste(pastePosition);
                e.Handled = true;
            }
        }

        #endregion

        protected override void OnClosed()
        {
            // The view model is disposed before the base class finishes closing.
            ViewModel.Dispose();
            base.OnClosed();
        }

        /// <summary>
        /// The global selection is rebuilt from ViewModel.SelectedElements, which is the canvas's
        /// own selection, so the canvas keeps its selection while the global one is cleared.
        /// </summary>
        protected override void OnCurrentDocumentChanged(bool isCurrent)
        {
            // Clear the block selection when the editor becomes inactive, restore it when the editor becomes current
            if (!isCurrent)
            {
                BlockSelectionManager.ClearSelection();
                return;
            }

            var selectedBlocks = new List<IBlock>();

            foreach (var blockViewModel in ViewModel.SelectedElements.OfType<IBlockViewModel>())
            {
                selectedBlocks.Add(blockViewModel.Model);
            }

            BlockSelectionManager.AddToSelection(selectedBlocks);
        }

        #region Events

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Focus is taken back on every selection change so shortcuts keep working after a
            // click on the canvas.
            TakeFocus();
        }

        private void OnPlayButtonClicked(object sender, MouseButtonEventArgs e)
        {
            RunSequence();
        }

        /// <summary>
        /// Event handler for the EditSubSequence button click.  When the edited sequence is a sub-sequence,
        /// the handler opens the editor of the sequence that contains it.
        /// </summary>
        /// <param name="sender">the instance which triggers the event. In this case, it is the EditSubSequence button.</param>
        /// <param name="e">the arguments which will be used to interpret the event</param>
        private void OnEditSubSequenceClicked(object sender, RoutedEventArgs e)
        {
            var curSubSequenceBlock = Subject as SubSequence;
            // Only a SubSequence whose Parent is a Sequence opens an editor; for any other subject
            // the click does nothing.
            if (curSubSequenceBlock != null && curSubSequenceBlock.Parent is Sequence)
            {
                DocumentManager.OpenEditor(curSubSequenceBlock.Parent as Sequence, string.Empty);
            }
        }

        /// <summary>
        /// Zooms In button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnZoomInButtonClick(object sender, RoutedEventArgs e)
        {
            Panel.ZoomIn();
            // The slider is resynced from the scale the canvas actually reached after the zoom.
            updateZoomSlider(Panel.ViewModel.Scale);
        }

        /// <summary>
        /// Zooms out button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnZoomOutButtonClick(object sender, RoutedEventArgs e)
        {
            Panel.ZoomOut();
            updateZoomSlider(Panel.ViewModel.Scale);
        }

        /// <summary>
        /// Zoom to fit button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnZoomToMaximumButtonClick(object sender, RoutedEventArgs e)
        {
            Panel.ZoomToFit();
            updateZoomSlider(Panel.ViewModel.Scale);
        }

        /// <summary>
        /// Zoom to default (100%) button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnZoomToDefaultButtonClick(object sender, RoutedEventArgs e)
        {
            Panel.ZoomTo100();
            updateZoomSlider(Panel.ViewModel.Scale);
        }

        /// <summary>
        /// Event handler fired when the slider value is changed.  Zooms the canvas to the scale calculated from the slider change.
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">arguments which will be used to interpret the event</param>
        private void OnZoomSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The new scale is computed from the canvas's current scale, plus the direction and
            // size of the slider change, not from the slider's old value.
            var newScale = CalculateNewScale(Panel.ViewModel.Scale, e.NewValue - e.OldValue > 0, e.NewValue - e.OldValue);

            Panel.ZoomToScale(newScale);
        }

        /// <summary>
        /// Calculates the new scale after a change of the Zoom slider.  Every 0.1 of slider change is one step;
        /// a step changes the scale by 0.1 below 100% and by 0.25 above 100%.
        /// </summary>
        /// <param name="oldScale">previous scale, prior to the slider value change</param>
        /// <param name="increased">if True, specfies that the new value is greater than the old value</param>
        /// <param name="change">the change of the slider value</param>
        /// <returns></returns>
        private double CalculateNewScale(double oldScale, bool increased, double change)
        {
            // Every 0.1 of slider movement is one step, rounded and made positive, e.g. a change
            // of -0.34 gives 3 steps.
            double steps = Math.Abs(Math.Round(change * 10, 0));

            if (increased)
            {
                // Counts the 0.1 steps that remain below 100%: scale 0.8 gives 2, and any scale at
                // or above 1.0 gives 0.
                double stepsBelowDefault = Math.Round(Math.Abs(oldScale - 1.0 < 0 ? oldScale - 1.0 : 0) * 10, 0);

                double smallSteps = 0;
                if (stepsBelowDefault > 0)
                {
                    smallSteps = Math.Min(stepsBelowDefault, steps);
                }

                // Steps left after reaching 100% are worth 0.25 each. For example, oldScale 0.8
                // with 4 steps gives 2 small and 2 large steps, so 0.8 + 0.2 + 0.5 = 1.5.
                double largeSteps = Math.Max(0, steps - smallSteps);

                return oldScale + smallSteps * 0.1 + largeSteps * 0.25;
            }

            // Decreasing mirrors the increase: 0.25 steps are spent first while above 100%. For
            // example, 1.5 with 4 steps gives 2 large and 2 small steps, so 1.5 - 0.5 - 0.2 = 0.8.
            double stepsAboveDefault = Math.Round((oldScale - 1.0 < 0 ? 0 : oldScale - 1.0) / 0.25);

            double largeDownSteps = 0;
            if (stepsAboveDefault > 0)
            {
                largeDownSteps = Math.Min(stepsAboveDefault, steps);
            }

            double smallDownSteps = Math.Max(0, steps - largeDownSteps);

            return oldScale - smallDownSteps * 0.1 - largeDownSteps * 0.25;
        }

        #endregion

        #region OutputPinDrawingMouseEventHandler Class

        private partial class OutputPinDrawingMouseEventHandler : SmartCanvas.SmartCanvasMouseMoveEventHandler
        {
            /// <summary>
            /// State for one drag, set in Start and read in Handle until the mouse button is
            /// released.
            /// </summary>
            private OutputPinShape startPin;
            private InputPinShape targetPin;
            private Point startPoint;
            private Point endPoint;
            private DrawLinkAdorner linkAdorner;

            public OutputPinDrawingMouseEventHandler(SmartCanvas owner)
                : base(owner)
            {
            }

            /// <summary>
            /// Accepts only a press that started on an output pin, with the left button alone,
            /// while the environment is in Edit mode.
            /// </summary>
            public override bool CanHandle(MouseButtonEventArgs e)
            {
                if (!base.CanHandle(e))
                    return false;

                if (!(e.OriginalSource is OutputPinShape))
                    return false;

                if (e.LeftButton != MouseButtonState.Pressed || e.RightButton != MouseButtonState.Released || e.MiddleButton != MouseButtonState.Released)
                    return false;

                return Locator.Current.GetInstance<IDevEnvModeProvider>(null).Mode == DevEnvMode.Edit;
            }

            public override void Start(MouseEventArgs e)
            {
                // The pin's hot point is converted into canvas coordinates so the adorner draws in
                // the canvas's space; the adorner starts with zero length at that point.
                startPin = (OutputPinShape)e.OriginalSource;
                Point hotPoint = startPin.HotPoint;
                GeneralTransform generalTransform = startPin.TransformToAncestor(Panel);
                startPoint = generalTransform.Transform(hotPoint);
                linkAdorner = new DrawLinkAdorner(Panel) { StartPoint = startPoint, EndPoint = startPoint };
                AdornerLayer.GetAdornerLayer(Panel).Add(linkAdorner);

                // Compatible input pins are highlighted for the start pin's model, which is null
                // if its DataContext is not a BlockPinViewModel. Without an enclosing
                // SequenceEditor no highlighting happens, but the adorner stays.
                Pin pin = (startPin.DataContext as BlockPinViewModel)?.Model;
                SequenceEditor sequenceEditor = DependencyObjectExtensions.FindAncestor<SequenceEditor>(Owner);
                if (sequenceEditor == null)
                {
                    return;
                }
                sequenceEditor.ViewModel.HighlightCompatibleInputPin(pin);
            }

            public override bool Handle(MouseEventArgs e)
            {
                // Leaving the canvas returns false without touching the adorner or the highlight.
                if (e.RoutedEvent == UIElement.MouseLeaveEvent)
                {
                    return false;
                }

                // When the cursor is not over an input pin, the line ends at the raw mouse
                // position and no blocks are chosen.
                targetPin = e.OriginalSource as InputPinShape;

                Pin sourcePin = null;
                Pin destinationPin = null;
                IBlock sourceBlock = null;
                IBlock destinationBlock = null;

                if (targetPin == null)
                {
                    endPoint = e.GetPosition(Panel);
                }
                else
                {
                    Point hotPoint = targetPin.HotPoint;
                    GeneralTransform generalTransform = targetPin.TransformToAncestor(Panel);
                    endPoint = generalTransform.Transform(hotPoint);

                    // Blocks are set only when both pins have models and SequenceLink.IsValidLink
                    // accepts the pair; the parent casts throw if a pin's parent is not an IBlock.
                    sourcePin = (startPin.DataContext as BlockPinViewModel)?.Model;
                    if (sourcePin != null)
                    {
                        destinationPin = (targetPin.DataContext as BlockPinViewModel)?.Model;
                        if (destinationPin != null && SequenceLink.IsValidLink(sourcePin, destinationPin))
                        {
                            sourceBlock = (IBlock)sourcePin.Parent;
                            destinationBlock = (IBlock)destinationPin.Parent;
                        }
                    }
                }

                // While the button is held, the adorner is updated with the end point and whether
                // a valid link is under the cursor, and true keeps the drag going.
                if (e.LeftButton != MouseButtonState.Released)
                {
                    linkAdorner.IsValidLink = sourceBlock != null && destinationBlock != null;
                    linkAdorner.EndPoint = endPoint;
                    this.FollowMouseCursor(e);
                    return true;
                }

                // On release, the link is added by pin name to the destination block's parent
                // sequence; if that parent is not a Sequence, nothing is added.
                if (sourceBlock != null && destinationBlock != null)
                {
                    Sequence sequence = destinationBlock.Parent as Sequence;
                    if (sequence != null)
                    {
                        sequence.AddLink(sourceBlock, sourcePin.Name, destinationBlock, destinationPin.Name);
                    }
                }

                // Exchange takes the adorner and clears the field in one step, so capture is
                // released and the adorner removed at most once per drag.
                DrawLinkAdorner drawLinkAdorner = Interlocked.Exchange<DrawLinkAdorner>(ref linkAdorner, null);
                if (drawLinkAdorner != null)
                {
                    Panel.ReleaseMouseCapture();
                    AdornerLayer.GetAdornerLayer(Panel).Remove(drawLinkAdorner);
                }

                // The pin highlight is cleared whether or not a link was made, and false ends the
                // drag.
                SequenceEditor sequenceEditor = DependencyObjectExtensions.FindAncestor<SequenceEditor>(Owner);
                if (sequenceEditor != null)
                {
                    sequenceEditor.ViewModel.RemoveHighlightFromPin();
                }
                return false;
            }
        }
        #endregion
    }
}
