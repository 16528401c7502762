/*
 * Implements the editing surface for one page: it shows the page, pans and zooms it through the
 * translate and scale transforms, and turns mouse, keyboard and drag-drop input into selection
 * changes and editing commands. Left-button handlers keep a small state machine (possible drag,
 * drag, region select) across down, move and up, and right-button handlers reuse lastMousePosition
 * to pan and open a context menu. The zoom control view model and the CurrentScale setter feed
 * each other, so SetScale detaches the view model handler while pushing a value back. A pending
 * navigation target is kept until the editor is both loaded and active, and selection events are
 * subscribed only while a page is the subject.
 */
namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.HMI.Controls;
    using Cognex.Designer.HMI.Controls.Internal;
    using Cognex.Designer.HMI.IDE.Commands;
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.IDE.Internal.Controls;
    using Cognex.Designer.IDE.Internal.Templating;
    using Cognex.Designer.Templates.IDE.Internal;
    using Cognex.Designer.Templates.IDE.Internal.ViewModel;
    using Cognex.Designer.UI.Utils;
    using Cognex.Diagnostics.Logging;
    using Cognex.ServiceLocator;

    /// <summary>
    /// Interaction logic for UIEditor.xaml
    /// </summary>
    public partial class UIEditor : DocumentEditor
    {
        /// <summary>
        /// Created once in the static constructor, before any instance exists.
        /// </summary>
        private static readonly ILogger Logger;
        /// <summary>
        /// The last scale set by any editor instance, readable through SharedCurrentScale; each
        /// editor's CurrentScale reports its own scale.
        /// </summary>
        private static double sharedCurrentScale = 1.0;

        /// <summary>
        /// Backs the zoom slider and buttons; its events are routed to the zoom handlers wired in
        /// the constructor.
        /// </summary>
        private ZoomControlViewModel zoomControlViewModel;
        /// <summary>
        /// Mouse position at the last right-button release that opened a context menu, relative to
        /// pageBorder; returned by GetLastRightClickUpPositionOnCanvas.
        /// </summary>
        private Point lastRightClickUpPosition;
        /// <summary>
        /// Target kept by GoToElement until NavigateToElement can run, because navigation needs the
        /// editor to be loaded; NavigateToElement clears it in every case past its first two
        /// guards.
        /// </summary>
        private IElement pendingElement;
        /// <summary>
        /// Effect computed in DragEnter and reported again on every DragOver, so it changes only
        /// when DragEnter fires again.
        /// </summary>
        private DragDropEffects dragEffects;
        private SelectionAdorner selectionAdorner;
        /// <summary>
        /// The page being edited, set from Subject and hosted in pageBorder; null while no subject
        /// is set.
        /// </summary>
        private Cognex.Designer.HMI.Controls.Internal.Page page;
        /// <summary>
        /// Element under the last right-button press; the context menu is shown only when this is
        /// not null.
        /// </summary>
        private IElement rightClickElement;
        /// <summary>
        /// Press position in topLevelHost coordinates, compared on release to tell a click from a
        /// pan.
        /// </summary>
        private Point rightButtonDownPosition;
        /// <summary>
        /// Holds page coordinates while the left button drags and topLevelHost coordinates while
        /// the right button pans, so each handler reads it in its own coordinate space.
        /// </summary>
        private Point lastMousePosition;
        /// <summary>
        /// Time of the last left-button release outside region selection, used to spot a double
        /// click.
        /// </summary>
        private DateTime lastLeftClickTime;
        private IDocumentManager documentManager;
        /// <summary>
        /// Set once by AttachLoadedHandler so that OnEditorLoaded is added to Loaded at most one
        /// time.
        /// </summary>
        private bool isLoadedHandlerAttached;

        static UIEditor()
        {
            Logger = LogManager.GetLogger(typeof(UIEditor));
        }

        /// <summary>
        /// The editor of one page; the document provider passes the document manager and the mode
        /// provider (no file of this copy held the constructor; it wires the handlers this copy holds).
        /// </summary>
        public UIEditor(IDocumentManager documentManager, IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            this.documentManager = documentManager;
            // CurrentScale is read before InitializeComponent, while scale is still null, so a new
            // editor's slider starts at the scale most recently set by any editor.
            this.zoomControlViewModel = new ZoomControlViewModel { MinScale = MinScale, MaxScale = MaxScale, SliderValue = CurrentScale, SmallChange = 0.1, LargeChange = 0.1 };
            this.zoomControlViewModel.ValueChanged += OnZoomControlValueChanged;
            this.zoomControlViewModel.OnFitZoom += OnFitViewClick;
            this.zoomControlViewModel.OnReset += OnResetZoomClick;
            this.zoomControlViewModel.OnZoomIn += OnZoomInClick;
            this.zoomControlViewModel.OnZoomOut += OnZoomOutClick;
            // Runs before ZoomControl, contentHost and the transforms are used, because they come
            // from the markup.
            InitializeComponent();
            ZoomControl.DataContext = this.zoomControlViewModel;
            // Passing true as the last argument delivers key presses to OnEditorKeyDown even when
            // a child control has already marked them handled.
            contentHost.AddHandler(PreviewKeyDownEvent, new KeyEventHandler(OnEditorKeyDown), true);
            AttachLoadedHandler();
        }

        /// <summary>
        /// Down moves the mode to PossibleDrag or SelectRegion, a move past the system drag
        /// distance promotes PossibleDrag to Drag, and a release or any move with the button up
        /// returns it to None.
        /// </summary>
        private enum LeftButtonMode
        {
            None,
            PossibleDrag,
            Drag,
            SelectRegion
        }

        private enum RightButtonMode
        {
            None,
            /// <summary>
            /// Pan has the explicit value 2 while None keeps 0; only these two values are used.
            /// </summary>
            Pan = 2
        }

        public double CurrentScale
        {
            // Before the markup creates scale, the shared static scale stands in, which lets the
            // constructor seed the slider.
            get { return this.scale != null ? this.scale.ScaleX : SharedCurrentScale; }
            set
            {
                // SetScale clamps and may ignore the value; the change notification is raised
                // either way.
                this.SetScale(value);
                this.RaisePropertyChanged(GetString(4138));
            }
        }

        public double MaxScale
        {
            // Upper clamp in SetScale and the slider maximum; 6.0 means 600 percent.
            get { return 6.0; }
        }

        public double MinScale
        {
            // Lower clamp in SetScale and the minimum divisor in FitView.
            get { return 0.1; }
        }

        public static double SharedCurrentScale
        {
            get { return sharedCurrentScale; }

            // Written only by SetScale, so it always holds a value already clamped to the range
            // 0.1 to 6.0.
            private set { sharedCurrentScale = value; }
        }

        public ZoomControlViewModel ZoomControlViewModel
        {
            get { return zoomControlViewModel; }
        }

        private LeftButtonMode CurrentLeftButtonMode { get; set; }

        private RightButtonMode CurrentRightButtonMode { get; set; }

        public Point GetLastRightClickUpPositionOnCanvas()
        {
            return lastRightClickUpPosition;
        }

        /// <summary>
        /// Goes to element.
        /// </summary>
        /// <param name="element">The element.</param>
        public void GoToElement(IElement element)
        {
            // Stored first so that, if the editor is not loaded yet, OnEditorLoaded or OnActiveSet
            // can repeat the navigation later.
            pendingElement = element;
            NavigateToElement(element);
        }

        /// <summary>
        /// Adjusts the pan.
        /// </summary>
        /// <param name="xAdj">X adj.</param>
        /// <param name="yAdj">Y adj.</param>
        internal void AdjustPan(double xAdj, double yAdj)
        {
            // Offsets are added straight to the translation, without dividing by the current
            // scale.
            translate.X += xAdj;
            translate.Y += yAdj;
        }

        /// <summary>
        /// Fit to available screen area
        /// </summary>
        internal void FitView()
        {
            // Scale comes from the smaller of the two diagram to area ratios, cut down to one
            // decimal; for a 500 by 400 diagram in a 1000 by 800 area both ratios are 0.5, and a
            // ratio of 0.57 becomes 0.5.
            double areaWidth = contentHost.ActualWidth;
            double areaHeight = contentHost.ActualHeight;
            double diagramWidth = topLevelHost.ActualWidth;
            double diagramHeight = topLevelHost.ActualHeight;
            double scaleX = diagramWidth / areaWidth;
            double scaleY = diagramHeight / areaHeight;
            double scale = Math.Truncate(Math.Min(scaleY, scaleX) * 10) / 10.0;

            double xAdjust,
                      yAdjust,
                      centerBoundsWidth = diagramWidth / 2,
                      centerBoundsHeight = diagramHeight / 2,
                      centerAreaWidth = areaWidth / 2,
                      centerAreaHeight = areaHeight / 2;

            // An axis is offset only when the diagram is smaller than the area on that axis; with
            // the numbers above xAdjust is 250 - 500 = -250 and yAdjust is 200 - 400 = -200.
            if (scaleX < 1)
            {
                xAdjust = centerBoundsWidth - centerAreaWidth;
            }
            else
            {
                xAdjust = 0;
            }

            if (scaleY < 1)
            {
                yAdjust = centerBoundsHeight - centerAreaHeight;
            }
            else
            {
                yAdjust = 0;
            }

            // The offsets are divided by the scale, but never by less than MinScale, so a scale
            // truncated to 0 cannot divide by zero; at scale 0.5 the example gives a translation
            // of -500, -400.
            double divisor = Math.Max(scale, MinScale);
            xAdjust /= divisor;
            yAdjust /= divisor;

            translate.X = xAdjust;
            translate.Y = yAdjust;

            // A truncated scale of 0 is raised to 0.1 by the clamp in SetScale.
            this.CurrentScale = scale;
        }

        /// <summary>
        /// Resets to 100% scaling and 0,0 translation.
        /// </summary>
        internal void ResetView()
        {
            // OnResetZoomClick sets only the scale, so the translation is cleared only here.
            this.CurrentScale = 1.0;
            translate.X = 0;
            translate.Y = 0;
        }

        /// <summary>
        /// Sets the zoom.
        /// </summary>
        /// <param name="value">The value.</param>
        internal void SetScale(double value)
        {
            // Break if we are essentially re-setting the same value
            if (Math.Abs(this.CurrentScale - value) < 0.005)
            {
                return;
            }

            // Also keeps scale from being touched before the markup has been loaded.
            if (this.contentHost == null)
            {
                return;
            }

            if (value < MinScale)
            {
                value = MinScale;
            }

            if (value > MaxScale)
            {
                value = MaxScale;
            }

            scale.ScaleX = value;
            scale.ScaleY = value;

            // The handler is detached while the view model is updated, so any ValueChanged it
            // raises does not call back into CurrentScale and set the scale again.
            this.ZoomControlViewModel.ValueChanged -= this.OnZoomControlValueChanged;
            this.ZoomControlViewModel.SetScaleValue(value);
            this.ZoomControlViewModel.ValueChanged += this.OnZoomControlValueChanged;

            // Every editor instance shares this value, so it tracks whichever editor zoomed last.
            UIEditor.SharedCurrentScale = value;
        }

        protected override void OnActiveSet()
        {
            base.OnActiveSet();
            // Selecting the page first leaves it selected if there is no pending element or
            // navigation cannot run yet.
            UIHelper.Selection.SelectPage(this.page);
            NavigateToElement(this.pendingElement);
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (this.Subject != null)
            {
                // Subscribed only while a subject is set and removed in the else branch, so
                // selection events reach the position editor only for an open page.
                UIHelper.Selection.SelectionChanged += OnSelectionChanged;

                // The subject must be a Page; any other type makes this cast throw.
                this.page = (Cognex.Designer.HMI.Controls.Internal.Page)this.Subject;
                ((UIElement)this.page).AllowDrop = true;
                this.pageBorder.Child = this.page;

                if (Logger.IsTraceEnabled)
                {
                    Logger.Trace("Editor Loaded, new element tree creation: {0}", ((Cognex.Designer.HMI.Controls.Element)this.page).Handle.Name);
                }

                // Each newly assigned page starts at 100 percent zoom.
                this.CurrentScale = 1d;
            }
            else
            {
                // Both hosts are emptied before the page reference is dropped, so the page no
                // longer sits in this editor's visual tree.
                this.pageBorder.Child = null;
                this.topLevelHost.Child = null;

                UIHelper.Selection.ClearSelection();

                if (this.page != null)
                {
                    if (Logger.IsTraceEnabled)
                    {
                        // The message format comes from GetString and takes the page handle name
                        // as its one argument.
                        Logger.Trace(GetString(4226), ((Cognex.Designer.HMI.Controls.Element)this.page).Handle.Name);
                    }

                    ((UIElement)this.page).AllowDrop = false;
                    this.page = null;
                }

                UIHelper.Selection.SelectionChanged -= OnSelectionChanged;
            }
        }

        private static string GetString(int id)
        {
            // Whatever the lookup returns for the id is cast with as, so any value that is not a
            // string comes back as null.
            return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id) as string;
        }

        private void UpdateTemplateDragEffect(List<IBaseNode> nodes)
        {
            // TemplateUtils decides the effect from the dragged nodes and the page they would land
            // in.
            var model = (Cognex.Designer.HMI.Controls.Internal.Page)base.Subject;
            dragEffects = TemplateUtils.GetDragEffect(nodes, model);
        }

        private void ImportTemplates(IEnumerable<IBaseNode> nodes, Point position)
        {
            var errors = new List<ErrorItem>();
            try
            {
                IProjectComponentContainer model = this.page;
                // Nodes whose subject is not a Template contribute null entries rather than being
                // filtered out.
                var templateSubjects = nodes.Select(x => x.Subject as Template).ToArray();
                var wizardViewModel = ImportExportHelper.CreateImportWizardViewModel(
                    model,
                    templateSubjects);
                // When PrepareImport returns false, the method returns without adding a command
                // and without showing an error.
                if (!wizardViewModel.PrepareImport())
                {
                    return;
                }

                var contents = wizardViewModel.GetAllProjectContents().ToArray();
                // The import goes in as a single paste command on the current document's queue, at
                // the page position given by the caller.
                var command = new HmiPasteCommand(model, contents, position);
                Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(
                    command);
            }
            catch (Exception ex)
            {
                // Any exception from building or queuing the import is collected and shown in the
                // import error dialog instead of being thrown.
                errors.Add(new ErrorItem(ex.Message, ex, Properties.Resources.ImportError));
            }

            if (errors.Any())
            {
                TemplateUtils.ShowImportErrorDialog(errors);
            }
        }

        private void RemoveSelectionAdorner()
        {
            if (selectionAdorner != null)
            {
                // The adorner is taken off the layer of the element it adorns before the field is
                // cleared.
                AdornerLayer.GetAdornerLayer(selectionAdorner.AdornedElement).Remove(selectionAdorner);
            }

            selectionAdorner = null;
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            // Every key, with the modifiers held at that moment, goes to the shared key handler,
            // which receives the event arguments as well.
            UIHelper.KeyHandler.ProcessKeyPress(e.Key, Keyboard.Modifiers, e);
        }

        /// <summary>
        /// Creates the selection adorner for a region selection starting at the given point.
        /// </summary>
        private void BeginRegionSelection(IElement element, Point position)
        {
            if (selectionAdorner != null)
            {
                // Only one region selection can be active at a time; an existing adorner is kept
                // and its start point is not moved.
                return;
            }

            selectionAdorner = new SelectionAdorner((UIElement)element.Content);
            // Start and end are set to the same point, so the region is empty until the first
            // mouse move updates EndPoint.
            selectionAdorner.StartPoint = position;

            AdornerLayer.GetAdornerLayer((Visual)element.Content).Add(selectionAdorner);
            selectionAdorner.EndPoint = position;
        }

        private void NavigateToElement(IElement element)
        {
            if (element == null)
            {
                return;
            }

            // Navigation is deferred while the editor is not loaded; pendingElement stays set so
            // that OnEditorLoaded or OnActiveSet can retry.
            if (!this.IsLoaded)
            {
                return;
            }

            try
            {
                UIHelper.Selection.ClearSelection();

                // Navigating to the page itself only clears the selection, without moving or
                // zooming the view.
                if (element is Cognex.Designer.HMI.Controls.Internal.Page)
                {
                    return;
                }

                // The element's center is moved to the middle of contentHost; for X 100, Y 50,
                // width 200, height 100 in an 800 by 600 host the center is 200, 100 and the
                // translation becomes 200, 200.
                double x = element.X + element.Width / 2;
                double y = element.Y + element.Height / 2;
                translate.X = (-x + this.contentHost.ActualWidth / 2);
                translate.Y = (-y + this.contentHost.ActualHeight / 2);
                // The zoom is fixed at 200 percent, whatever the element's size.
                this.CurrentScale = 2;
                UIHelper.Selection.SelectElement(element);
            }
            finally
            {
                // Cleared in finally, so the target is dropped even after the early return for a
                // page or an exception.
                pendingElement = null;
            }
        }

        private void ActivateElement(IElement element)
        {
            // The editor is activated before focus moves, so focus lands in the editor that was
            // clicked.
            this.Activate();

            if (element is Cognex.Designer.HMI.Controls.Internal.Page)
            {
                ((UIElement)element).Focus();
                return;
            }

            // The loop climbs Parent links until it reaches a Page; it relies on every element
            // here having a Page as an ancestor.
            var model = (IProjectComponentContainer)((IProjectComponent)element).Parent;
            while (!(model is Cognex.Designer.HMI.Controls.Internal.Page))
            {
                model = (IProjectComponentContainer)((IProjectComponent)model).Parent;
            }

            ((UIElement)model).Focus();
        }

        private static IElement FindDropTarget(object source)
        {
            var elementFrameworkElement = source as FrameworkElement;
            if (elementFrameworkElement == null)
            {
                return null;
            }

            IElement element = ElementTreeHelper.GetElement(elementFrameworkElement, false);
            if (element == null)
            {
                return null;
            }

            // A non-container is replaced by its parent, so new content goes in beside the element
            // under the mouse rather than into it.
            if (!element.IsContainer)
            {
                element = (IElement)((IProjectComponent)element).Parent;
            }

            // A Group is also skipped up to its parent, so drops never land in a Group directly; a
            // control inside a group first climbs to the group and then to the group's parent.
            if (element is Cognex.Designer.HMI.Controls.Internal.Group)
            {
                element = (IElement)((IProjectComponent)element).Parent;
            }

            return element;
        }

        private void OnPageBorderDragEnter(object sender, DragEventArgs e)
        {
            // Component metadata is checked before the template format, so data carrying both is
            // handled as a new component.
            if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
            {
                // The effect depends on the element under the mouse when the drag enters it.
                this.UpdateElementDragEffect(e.Source);
            }
            else if (e.Data.GetDataPresent(GetString(4288)))
            {
                this.UpdateTemplateDragEffect(DropDataFormat.GetBaseNodeList(e.Data));
            }
            else
            {
                this.dragEffects = DragDropEffects.None;
            }

            e.Effects = this.dragEffects;
        }

        private void OnPageBorderDragOver(object sender, DragEventArgs e)
        {
            e.Effects = dragEffects;
            // Marking the event handled keeps the bubbling drag-over from replacing the effect set
            // here.
            e.Handled = true;
        }

        private void OnPageBorderDrop(object sender, DragEventArgs e)
        {
            // Drops where no target element can be found are ignored.
            IElement refElement = FindDropTarget(e.Source);

            if (refElement == null)
            {
                return;
            }

            // New components are placed relative to the target element, so their coordinates are
            // local to the container that receives them.
            var pos = e.GetPosition((IInputElement)refElement);
            if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
            {
                var metadata = (ComponentMetadata)e.Data.GetData(typeof(ComponentMetadata));
                this.AddNewElement(refElement, metadata, pos);
                return;
            }

            if (e.Data.GetDataPresent(GetString(4288)))
            {
                List<IBaseNode> templateNodes = DropDataFormat.GetBaseNodeList(e.Data);
                // Templates are pasted into the page, so the point is taken relative to the page.
                this.ImportTemplates(templateNodes, e.GetPosition((IInputElement)this.page));
            }
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            // With more than one element selected the position editor is cleared; otherwise it
            // shows the single selection or, with none, the current page.
            if (UIHelper.Selection.Multiple.Length > 1)
            {
                positionEditor.SelectedElement = null;
            }
            else
            {
                this.positionEditor.SelectedElement = UIHelper.Selection.Single ?? UIHelper.Selection.CurrentPage;
            }
        }

        private void AttachLoadedHandler()
        {
            // Eliminate multiple hookups of these events
            if (isLoadedHandlerAttached)
            {
                return;
            }
            // The flag is set before subscribing, and nothing clears it, so later calls do
            // nothing.
            isLoadedHandlerAttached = true;

            this.Loaded += this.OnEditorLoaded;
        }

        private void AddNewElement(IElement parent, ComponentMetadata metadata, Point position)
        {
            // Metadata for types that are not elements is ignored without an error.
            if (!TypeHelper.IsTypeCompatible(metadata.Type, typeof(IElement)))
            {
                return;
            }

            try
            {
                // DevCommands returns the new component's handle, which is looked up in the
                // register to select the new element.
                var newComponentHandle = (string)DevCommands.AddNewElement(
                    parent.Handle,
                    metadata,
                    position.X,
                    position.Y);

                // Select the new element/control
                if (Host.Register.Exists(newComponentHandle))
                {
                    try
                    {
                        // Holding only Ctrl adds the new element to the current selection; any
                        // other modifier state replaces the selection.
                        if (Keyboard.Modifiers != ModifierKeys.Control)
                        {
                            UIHelper.Selection.ClearSelection();
                        }

                        UIHelper.Selection.SelectElement((IElement)Host.Register.GetComponent(newComponentHandle));
                    }
                    catch (InvalidCastException)
                    {
                        // ignore if not the right type
                    }
                }
            }
            catch (Exception ex)
            {
                // Both messages take the display name, a line break and the exception message; the
                // format from GetString is logged and the resource one is shown to the user.
                var msg = string.Format(
                    GetString(4316),
                    metadata.DisplayName,
                    Environment.NewLine,
                    ex.Message);

                var errMsg = string.Format(
                                Properties.Resources.ErrorWhileCreating0Component12,
                                metadata.DisplayName,
                                Environment.NewLine,
                                ex.Message);

                Logger.TraceException(msg, ex);

                MessageBox.Show(errMsg, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
            }
        }

        private void UpdateElementDragEffect(object source)
        {
            var fe = source as FrameworkElement;
            if (fe == null)
            {
                dragEffects = DragDropEffects.None;
                return;
            }

            var element = ElementTreeHelper.GetElement(fe, false);

            if (element == null)
            {
                dragEffects = DragDropEffects.None;
                return;
            }

            // Only containers accept new components directly, so dropping over a non-container
            // reports no effect, though FindDropTarget would climb to its parent.
            if (element.IsContainer)
            {
                dragEffects = DragDropEffects.All;
            }
            else
            {
                dragEffects = DragDropEffects.None;
            }
        }

        private void OnHostPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var fireFrameworkElement = e.OriginalSource as FrameworkElement;
            if (fireFrameworkElement == null)
            {
                return;
            }

            // Elements whose Tag is -1 are excluded from editing clicks; any other source without
            // an element counts as a click on the page.
            var fireElement = ElementTreeHelper.GetElement(fireFrameworkElement, false);
            if (fireElement == null)
            {
                if (object.Equals(fireFrameworkElement.Tag, -1))
                {
                    return;
                }

                fireElement = (IElement)this.Subject;
            }

            var clickedPage = fireElement as Cognex.Designer.HMI.Controls.Internal.Page;
            if (clickedPage != null)
            {
                // search children instead of parents to get the highest z-order
                int maxZ = int.MinValue;
                foreach (var child in clickedPage.ChildElements)
                {
                    var control = child as Cognex.Designer.HMI.Controls.Internal.GraphicControl;
                    if (control == null)
                    {
                        continue;
                    }

                    if (!control.ContainsPoint(e.GetPosition(clickedPage)))
                    {
                        continue;
                    }

                    if (control.ZOrder <= maxZ)
                    {
                        continue;
                    }

                    maxZ = control.ZOrder;
                    fireElement = control;
                }
            }

            // Capturing the mouse on the element's content keeps move and up events flowing to
            // these handlers even when the pointer leaves it.
            e.MouseDevice.Capture((IInputElement)fireElement.Content);
            e.Handled = true;

            ActivateElement(fireElement);
            // Recorded in page coordinates, the same space OnHostPreviewMouseMove uses when
            // measuring a drag.
            lastMousePosition = e.GetPosition(this.page);
            e.MouseDevice.Capture((IInputElement)fireElement.Content);

            if (UIHelper.Selection.Multiple.Contains(fireElement))
            {
                // Ctrl-clicking a selected element removes it from the selection and ends the
                // click with the left-button mode unchanged; the comparison is exact, so Ctrl with
                // Shift does not count.
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    UIHelper.Selection.RemoveSelection(fireElement);
                    return;
                }
            }
            else if (Keyboard.Modifiers != ModifierKeys.Control)
            {
                UIHelper.Selection.ClearSelection();
            }

            // A click on empty page area, or any click with only Shift held, starts a region
            // selection instead of selecting the element.
            if (fireElement is Cognex.Designer.HMI.Controls.Internal.Page || Keyboard.Modifiers == ModifierKeys.Shift)
            {
                CurrentLeftButtonMode = LeftButtonMode.SelectRegion;
                BeginRegionSelection(fireElement, e.GetPosition((IInputElement)fireElement.Content));
                return;
            }

            // The element is selected at once, and a move past the system drag distance turns the
            // press into a drag.
            CurrentLeftButtonMode = LeftButtonMode.PossibleDrag;
            UIHelper.Selection.SelectElement(fireElement);
        }

        private void OnHostPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.CurrentLeftButtonMode == LeftButtonMode.SelectRegion && this.selectionAdorner != null)
            {
                Rect bounds;
                // The adorned element is either the element itself or a FrameworkElement whose Tag
                // holds the element.
                IElement element = this.selectionAdorner.AdornedElement as IElement;

                if (element == null)
                {
                    element = ((FrameworkElement)this.selectionAdorner.AdornedElement).Tag as IElement;
                }

                // For a container the region is already in its own coordinates; for any other
                // element both corners are translated into the parent's content coordinates, and
                // the parent's children are searched.
                if (element.IsContainer)
                {
                    bounds = new Rect(this.selectionAdorner.StartPoint, this.selectionAdorner.EndPoint);
                }
                else
                {
                    element = (IElement)((IProjectComponent)element).Parent;
                    Point start = this.selectionAdorner.AdornedElement.TranslatePoint(this.selectionAdorner.StartPoint, (UIElement)element.Content);
                    Point end = this.selectionAdorner.AdornedElement.TranslatePoint(this.selectionAdorner.EndPoint, (UIElement)element.Content);
                    bounds = new Rect(start, end);
                }

                // Regions no wider or taller than 25 units select nothing, so a short press on the
                // page does not run a region selection.
                if (bounds.Width > 25 && bounds.Height > 25)
                {
                    ElementTreeHelper.SelectControlsWithRegion(element, bounds);
                }
            }
            else
            {
                // Two releases within 500 milliseconds count as a double click and open the tool
                // window named by GetString(4400).
                if ((DateTime.Now - this.lastLeftClickTime).TotalMilliseconds < 500)
                {
                    this.documentManager.ShowToolWindow(GetString(4400));
                }

                this.lastLeftClickTime = DateTime.Now;
            }

            // Capture, the adorner and the mode are all reset on every release, whichever branch
            // ran.
            e.MouseDevice.Capture(null);
            RemoveSelectionAdorner();
            this.CurrentLeftButtonMode = LeftButtonMode.None;
        }

        private void OnHostPreviewMouseMove(object sender, MouseEventArgs e)
        {
            var selected = e.OriginalSource as FrameworkElement;
            // Sources whose Tag is -1 are left unhandled so that they keep their own mouse
            // behavior.
            if (selected != null && Equals(selected.Tag, -1))
            {
                return;
            }

            e.Handled = true;

            // Modes are reset when their button is not down, which covers a release that happened
            // outside the editor.
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                this.CurrentLeftButtonMode = LeftButtonMode.None;
            }

            if (e.RightButton != MouseButtonState.Pressed)
            {
                this.CurrentRightButtonMode = RightButtonMode.None;
            }

            var point = e.GetPosition(this.page);
            // The difference is last minus current, so moving right or down gives negative
            // components.
            var diff = Point.Subtract(this.lastMousePosition, point);

            switch (this.CurrentLeftButtonMode)
            {
                // lastMousePosition is not updated in this mode, so the distance is measured from
                // the press point until it crosses the threshold.
                case LeftButtonMode.PossibleDrag:
                    {
                        // Using the horizontal and vertical minimum distance system properties as these are the values
                        // which WPF uses internally to determine if a initial mouse-down on the drag/drop source shall
                        // be considered as intended for starting the drag/drop.
                        if (Math.Abs(diff.X) >= SystemParameters.MinimumHorizontalDragDistance
                            || Math.Abs(diff.Y) >= SystemParameters.MinimumVerticalDragDistance)
                        {
                            this.CurrentLeftButtonMode = LeftButtonMode.Drag;
                        }

                        break;
                    }

                case LeftButtonMode.Drag:
                    {
                        if (diff.LengthSquared > 0)
                        {
                            // The selection moves by the difference from the last processed
                            // position, and only then is that position updated, so each move event
                            // applies one step.
                            DevCommands.Move(UIHelper.Selection.Multiple, new Point(diff.X, diff.Y));
                            this.lastMousePosition = point;
                        }

                        break;
                    }

                case LeftButtonMode.SelectRegion:
                    {
                        if (this.selectionAdorner != null)
                        {
                            // The end point is taken in the adorned element's coordinates, the
                            // same space BeginRegionSelection used for the start point.
                            this.selectionAdorner.EndPoint = e.GetPosition(this.selectionAdorner.AdornedElement);
                            this.selectionAdorner.Update();
                        }

                        break;
                    }
            }

            if (this.CurrentRightButtonMode != RightButtonMode.Pan)
            {
                return;
            }

            // Panning measures in topLevelHost coordinates, matching the position stored by
            // OnHostPreviewMouseRightButtonDown.
            var pointMouse = e.GetPosition(this.topLevelHost);
            Vector vect = Point.Subtract(this.lastMousePosition, pointMouse);
            this.lastMousePosition = pointMouse;

            // A jump larger than 100 units on either axis is dropped, but lastMousePosition is
            // already updated, so the next move starts from the new point.
            if (Math.Abs(vect.X) > 100 || Math.Abs(vect.Y) > 100)
            {
                return;
            }

            // The step is divided by the scale; moving 20 units to the right at 200 percent gives
            // vect.X of -20 and adds 10 to translate.X.
            this.translate.X -= vect.X / this.scale.ScaleX;
            this.translate.Y -= vect.Y / this.scale.ScaleY;
        }

        private void OnHostPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Both fields are set from one position, so panning and the click-versus-drag test on
            // release start from the same point.
            this.lastMousePosition = this.rightButtonDownPosition = e.GetPosition(this.topLevelHost);
            // Capturing topLevelHost keeps move and up events arriving while the pointer pans
            // outside the element.
            e.MouseDevice.Capture(this.topLevelHost);
            this.CurrentRightButtonMode = RightButtonMode.Pan;
            e.Handled = true;

            var selected = e.OriginalSource as FrameworkElement;
            if (selected == null)
            {
                return;
            }

            this.rightClickElement = ElementTreeHelper.GetElement(selected, false);
            if (this.rightClickElement == null)
            {
                return;
            }

            // Right-clicking an element outside the current selection replaces the selection;
            // right-clicking one already selected keeps the whole selection.
            if (!UIHelper.Selection.Multiple.Contains(this.rightClickElement))
            {
                UIHelper.Selection.ClearSelection();
            }

            UIHelper.Selection.SelectElement(this.rightClickElement);
        }

        private void OnHostPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            e.MouseDevice.Capture(null);
            this.CurrentRightButtonMode = RightButtonMode.None;

            if (this.rightClickElement == null)
            {
                return;
            }

            Vector posDelta = rightButtonDownPosition - e.GetPosition(this.topLevelHost);
            // LengthSquared above 1 means the pointer moved more than one unit between press and
            // release.
            if (posDelta.LengthSquared > 1)
            {
                // only show the context menu when the mouse hasn't moved, so panning doesn't open it
                return;
            }

            // generate menu dynamically
            var elements = new List<ElementNode>();
            // The menu is built for every selected element, or for the page when the selection is
            // empty.
            elements.AddRange(UIHelper.Selection.Multiple.Select(element => new ElementNode(element)));
            if (!elements.Any())
            {
                elements.Add(new ElementNode(this.page));
            }

            IBaseNode[] nodesArray = elements.ToArray();
            System.Windows.Controls.ContextMenu menu = ContextMenuProvider.CreateMenu(nodesArray);
            if (menu == null)
            {
                return;
            }

            // Stored only when a menu actually opens, in pageBorder coordinates.
            lastRightClickUpPosition = e.GetPosition(pageBorder);
            menu.PlacementTarget = (UIElement)this.rightClickElement.Content;
            menu.IsOpen = true;
        }

        private void OnHostPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A standard wheel notch has a Delta of 120, so each notch changes the scale by 0.1,
            // before the clamp in SetScale.
            this.CurrentScale += e.Delta / 1200.0;
        }

        private void OnEditorLoaded(object sender, RoutedEventArgs e)
        {
            // Runs a navigation requested through GoToElement before the editor finished loading.
            this.NavigateToElement(this.pendingElement);
        }

        private void OnFitViewClick(object sender, RoutedEventArgs e)
        {
            FitView();
        }

        private void OnResetZoomClick(object sender, RoutedEventArgs e)
        {
            CurrentScale = 1d;
        }

        private void OnZoomInClick(object sender, RoutedEventArgs e)
        {
            // Steps are 0.1 below 100 percent and 0.25 from 100 percent up; 0.9 becomes 1.0 and
            // 1.0 becomes 1.25.
            CurrentScale = CurrentScale < 1d ? CurrentScale + .1 : CurrentScale + .25 ;
        }

        private void OnZoomOutClick(object sender, RoutedEventArgs e)
        {
            // Steps are 0.25 above 100 percent and 0.1 at or below it; 1.25 becomes 1.0 and 1.0
            // becomes 0.9.
            CurrentScale = CurrentScale > 1d ? CurrentScale -.25 : CurrentScale -.1;
        }

        /// <summary>
        /// Handle value changes for scalebox and zoomslider
        /// </summary>
        private void OnZoomControlValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The view model gets the current scale, whether the slider value rose, and the size
            // of the change, and returns the scale to apply.
            double scaleValue = this.ZoomControlViewModel.CalculateZoomValue(this.CurrentScale, e.NewValue - e.OldValue > 0, e.NewValue - e.OldValue);
            CurrentScale = scaleValue;
        }
    }
}
