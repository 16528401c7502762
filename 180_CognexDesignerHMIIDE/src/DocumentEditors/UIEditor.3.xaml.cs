/*
 * Hosts one page for visual editing and turns mouse, keyboard and drag-and-drop input into
 * selection changes, element moves, panning, zoom and context menus. Zoom and pan live in the
 * `scale` and `translate` fields; every zoom change goes through the CurrentScale setter into
 * SetScale, which clamps it and syncs ZoomControlViewModel. A left press sets LeftMouseMode, mouse
 * moves advance it, and the left release ends it. A right press sets panning and captures the
 * host, and the right release stops panning and may open a context menu. lastMousePosition,
 * selectionAdorner and dragEffects are the state shared between these handlers.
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
    using Cognex.Designer.HMI.Controls;
    using Cognex.Designer.HMI.Controls.Internal;
    using Cognex.Designer.HMI.IDE.Commands;
    using Cognex.Designer.HMI.IDE.Editors;
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Controls;
    using Cognex.Designer.IDE.Internal.Templating;
    using Cognex.Designer.Templates.IDE.Internal;
    using Cognex.Designer.Templates.IDE.Internal.ViewModel;
    using Cognex.Designer.UI.Utils;

    using Cognex.ServiceLocator;

    using Page = Cognex.Designer.HMI.Controls.Internal.Page;

    /// <summary>Interaction logic for UIEditor.xaml</summary>
    public partial class UIEditor : DocumentEditor
    {
        #region Private Static Members
        /// <summary>
        /// The current scale the item in the editor is scaled to.
        /// </summary>
        private static double sharedScale = 1;

        /// <summary>
        /// The UI logger object for debugging.
        /// </summary>
        private static readonly Cognex.Diagnostics.Logging.ILogger Logger;
        #endregion

        #region Private Members
        /// <summary>State of the left mouse button interaction.</summary>
        private enum MouseMode
        {
            /// <summary>
            /// No left-button gesture is active; the move handler also falls back to this whenever
            /// it sees the left button released.
            /// </summary>
            None = 0,
            /// <summary>
            /// Set when a non-page element is pressed without Shift; it turns into MovingElements
            /// only after the pointer passes the system drag distance, so a plain click never
            /// nudges the selection.
            /// </summary>
            ElementPressed = 1,
            /// <summary>
            /// In this mode each mouse move shifts every selected element by the pointer delta.
            /// </summary>
            MovingElements = 2,
            /// <summary>
            /// Set when the press lands on the page or Shift is held; the selection adorner then
            /// follows the pointer until release.
            /// </summary>
            SelectingRegion = 3
        }

        /// <summary>State of the right mouse button panning.</summary>
        private enum PanState
        {
            /// <summary>
            /// Panning is cleared by right-button release, or by any mouse move that sees the right
            /// button already released.
            /// </summary>
            None = 0,
            Panning = 2
        }

        /// <summary>Current View state.</summary>
        private MouseMode LeftMouseMode
        {
            // Written by the left-button handlers and the move handler; read only by the move
            // handler and the left-button release.
            get; set;
        }

        /// <summary>Current document drag state.</summary>
        private PanState CurrentPanState
        {
            // Set only by the right-button press; the move handler pans only while this is
            // Panning.
            get; set;
        }

        /// <summary>Element under the cursor when the right button was pressed, or null.</summary>
        private Cognex.Designer.HMI.Internal.IElement rightClickedElement;

        /// <summary>
        /// Keeps track whether we have already registered an event for when the element has loaded.
        /// </summary>
        private bool loadedHandlerRegistered;

        /// <summary>The page currently shown in the editor.</summary>
        private Page currentPage;

        /// <summary>The element to bring into view once the editor is loaded.</summary>
        private IElement elementToGoTo;

        /// <summary>The adorner drawing the selection region.</summary>
        private SelectionAdorner selectionAdorner;

        /// <summary>The effect of the current drag operation.</summary>
        private DragDropEffects dragEffects;

        /// <summary>The position on the page where the context menu was last opened.</summary>
        private Point lastRightClickUpPosition;

        /// <summary>The position where the right mouse button was pressed.</summary>
        private Point rightButtonDownPosition;

        /// <summary>The last tracked mouse position.</summary>
        private Point lastMousePosition;

        /// <summary>The time of the last left mouse button release.</summary>
        private DateTime lastClickTime;

        /// <summary>The document manager used to show tool windows.</summary>
        private IDocumentManager documentManager;

        /// <summary>Gets the viewmodel for zoom control.</summary>
        public Cognex.Designer.IDE.Internal.Controls.ZoomControlViewModel ZoomControlViewModel
        {
            get;
        }
        #endregion

        #region Internal Members
        /// <summary>
        /// Gets or sets the currently set scale.
        /// </summary>
        /// <value>The current scale.</value>
        public double CurrentScale
        {
            // One value stands for the whole zoom because SetScale always writes the same number
            // to both axes.
            get
            {
                return this.scale.ScaleX;
            }

            set
            {
                // SetScale may ignore or clamp the value: assigning 10 leaves the getter at 6, yet
                // the change notification below is still raised.
                this.SetScale(value);
                this.RaisePropertyChanged("CurrentScale");
            }
        }

        /// <summary>
        /// Gets the max scale.
        /// </summary>
        /// <value>The max scale.</value>
        public double MaxScale
        {
            get
            {
                // The same upper bound SetScale clamps to, though SetScale uses its own literal
                // rather than this property.
                return 6;
            }
        }

        /// <summary>
        /// Gets the min scale.
        /// </summary>
        /// <value>The min scale.</value>
        public double MinScale
        {
            get
            {
                // The lower bound; FitView also uses it as the smallest divisor when it converts
                // its centering offset.
                return 0.1;
            }
        }

        /// <summary>
        /// Starts at 1 before any editor sets a scale; the private setter keeps all writes inside
        /// this class.
        /// </summary>
        public static double SharedCurrentScale
        {
            get
            {
                return sharedScale;
            }

            private set
            {
                sharedScale = value;
            }
        }

        public Point GetLastRightClickUpPositionOnCanvas()
        {
            // Recorded in pageBorder coordinates only when a context menu actually opens; it reads
            // (0,0) until the first one does.
            return lastRightClickUpPosition;
        }

        /// <summary>
        /// Goes to a specific element.
        /// </summary>
        /// <param name="element">The element to go to.</param>
        public void GoToElement(IElement element)
        {
            // Stored first, so that if the editor is not loaded yet, OnLoaded or OnActiveSet can
            // retry; BringElementIntoView clears it once it gets past its null and loaded checks.
            this.elementToGoTo = element;
            this.BringElementIntoView(element);
        }
        #endregion

        #region Static Constructor
        /// <summary>Initializes class members.</summary>
        static UIEditor()
        {
            // One logger serves every instance; the constructors and handlers guard trace calls
            // with IsTraceEnabled.
            Logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(UIEditor));
        }
        #endregion

        #region Internal Methods
        internal void AdjustPan(double xAdj, double yAdj)
        {
            // Offsets add to the current pan instead of replacing it, and nothing limits how far
            // the view can be moved.
            this.translate.X += xAdj;
            this.translate.Y += yAdj;
        }

        /// <summary>Centers and zooms out the view onto the current page.</summary>
        internal void FitView()
        {
            // contentHost is the page content and topLevelHost the visible area; both sizes are
            // layout results in device-independent units.
            double panelWidthInWpfPixels = this.contentHost.ActualWidth;
            double panelHeightInWpfPixels = this.contentHost.ActualHeight;
            double hostWidthInWpfPixels = this.topLevelHost.ActualWidth;
            double hostHeightInWpfPixels = this.topLevelHost.ActualHeight;

            // Each ratio tells how many times the content fits into the visible area along that
            // axis.
            double heightRatio = hostHeightInWpfPixels / panelHeightInWpfPixels;
            double widthRatio = hostWidthInWpfPixels / panelWidthInWpfPixels;
            // Truncating to one decimal rounds down, so the content always fits: host 800x600 and
            // panel 1000x1000 give ratios 0.8 and 0.6, min 0.6, and a scale of 0.6.
            double scaleValue = Math.Truncate(Math.Min(heightRatio, widthRatio) * 10.0) / 10.0;

            double halfHostWidthInWpfPixels = hostWidthInWpfPixels / 2.0;
            double halfHostHeightInWpfPixels = hostHeightInWpfPixels / 2.0;
            double halfPanelWidthInWpfPixels = panelWidthInWpfPixels / 2.0;
            double halfPanelHeightInWpfPixels = panelHeightInWpfPixels / 2.0;

            // Centering is applied only on an axis where the content is bigger than the host
            // (ratio below 1): 400 - 500 gives -100 for the width above, otherwise 0.
            double xPos = widthRatio < 1.0 ? halfHostWidthInWpfPixels - halfPanelWidthInWpfPixels : 0.0;
            double yPos = heightRatio < 1.0 ? halfHostHeightInWpfPixels - halfPanelHeightInWpfPixels : 0.0;

            // The offset is divided by the scale because translate is in unscaled units; the
            // MinScale floor keeps a truncated scale of 0 from becoming the divisor. Example: -100
            // / 0.6 is about -166.7.
            double divisor = Math.Max(scaleValue, this.MinScale);
            xPos /= divisor;
            yPos /= divisor;

            this.translate.X = xPos;
            this.translate.Y = yPos;
            // Scale is set last and through the property, so clamping, the zoom control and
            // SharedCurrentScale follow the same path as any other zoom.
            this.CurrentScale = scaleValue;
        }

        /// <summary>
        /// Resizes the view back to 100% and centers on the top-left.
        /// </summary>
        internal void ResetView()
        {
            // The scale goes through the property so the zoom control stays in step; the pan is
            // reset directly.
            this.CurrentScale = 1;
            this.translate.X = 0;
            this.translate.Y = 0;
        }

        /// <summary>
        /// Sets the current scale value.
        /// </summary>
        /// <param name="value">The scale value to set.</param>
        internal void SetScale(double value)
        {
            // Changes smaller than 0.005 are dropped, so asking for 1.002 while at 1.0 does
            // nothing; the comparison uses the unclamped request.
            if (Math.Abs(this.CurrentScale - value) < 0.005)
            {
                return;
            }

            if (this.contentHost == null)
            {
                return;
            }

            // Clamp to the same range as MinScale and MaxScale: 0.05 becomes 0.1 and 7.5 becomes
            // 6.0.
            if (value < 0.1)
            {
                value = 0.1;
            }
            else if (value > 6.0)
            {
                value = 6.0;
            }

            // Both axes get the same value, which keeps the aspect ratio and lets CurrentScale
            // read only ScaleX.
            this.scale.ScaleX = value;
            this.scale.ScaleY = value;

            // The handler is detached while the value is pushed into the zoom control, so its
            // ValueChanged does not call OnZoomValueChanged and compute a second zoom step; it is
            // reattached right after.
            this.ZoomControlViewModel.ValueChanged -= this.OnZoomValueChanged;
            this.ZoomControlViewModel.SetScaleValue(value);
            this.ZoomControlViewModel.ValueChanged += this.OnZoomValueChanged;

            // The last scale set by any UIEditor instance is also kept in a static, readable
            // through SharedCurrentScale.
            SharedCurrentScale = value;
        }
        #endregion

        #region Protected Methods
        /// <summary>Overrides the OnActiveSet method.</summary>
        protected override void OnActiveSet()
        {
            // Base activation runs first; then this editor's page becomes the selected page, and
            // any GoToElement that arrived before loading is retried.
            base.OnActiveSet();

            UIHelper.Selection.SelectPage(this.currentPage);
            // When no element is pending this is null, and BringElementIntoView returns at once.
            this.BringElementIntoView(this.elementToGoTo);
        }

        /// <summary>Overrides the OnSubjectChanged method.</summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // A non-null subject means a page is being opened; null means the editor is being
            // emptied.
            if (this.Subject != null)
            {
                // Each non-null subject adds one subscription, and only the null-subject path
                // below removes one.
                UIHelper.Selection.SelectionChanged += this.OnSelectionChanged;

                // A subject that is not a Page makes this cast throw InvalidCastException.
                this.currentPage = (Page)this.Subject;
                // Drops are enabled on the page so drag events reach the page-border handlers;
                // they are turned off again on close.
                this.currentPage.AllowDrop = true;
                this.pageBorder.Child = this.currentPage;
                this.currentPage.Focus();

                if (Logger.IsTraceEnabled)
                {
                    Logger.Trace("Opening document '{0}'.", this.currentPage.Handle.Name);
                }

                // Every newly opened page starts at 100% zoom, while the pan offset is left as it
                // was.
                this.CurrentScale = 1.0;
                return;
            }

            // Both hosts are emptied and the selection is cleared before the page reference is
            // dropped.
            this.pageBorder.Child = null;
            this.topLevelHost.Child = null;
            UIHelper.Selection.ClearSelection();

            if (this.currentPage != null)
            {
                if (Logger.IsTraceEnabled)
                {
                    Logger.Trace("Closing document '{0}'.", this.currentPage.Handle.Name);
                }

                this.currentPage.AllowDrop = false;
                this.currentPage = null;
            }

            // Removes the subscription added when the page was opened, so a closed editor stops
            // updating its position editor.
            UIHelper.Selection.SelectionChanged -= this.OnSelectionChanged;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Gathers information about active droppable element templates.
        /// </summary>
        private void UpdateTemplateDragEffect(List<IBaseNode> c)
        {
            // Reads the subject as a Page, so this is only valid while a page is open.
            Page activeDocument = (Page)this.Subject;
            // The effect is stored here and returned on every DragOver, since OnPageBorderDragOver
            // never recomputes it.
            this.dragEffects = TemplateUtils.GetDragEffect(c, activeDocument);
        }

        private void ImportTemplates(IEnumerable<IBaseNode> c, Point e)
        {
            // A failure is gathered into this list and shown in the import error dialog instead of
            // propagating; at most one entry is added, because the catch ends the attempt.
            List<ErrorItem> n = new List<ErrorItem>();
            try
            {
                IProjectComponentContainer o = this.currentPage;
                // Nodes whose Subject is not a Template become null entries in this array.
                Template[] p = c.Select(node => node.Subject as Template).ToArray();
                TemplateImportWizardViewModel q = ImportExportHelper.CreateImportWizardViewModel(o, p);

                // When PrepareImport returns false, the import ends with nothing queued and no
                // dialog from this method.
                if (!q.PrepareImport())
                {
                    return;
                }

                ProjectContent[] r = q.GetAllProjectContents().ToArray();
                // The paste is queued as a command on the current document instead of being
                // applied directly; e is the drop point relative to the page.
                Commands.HmiPasteCommand command = new Commands.HmiPasteCommand(o, r, e);
                Cognex.ServiceLocator.Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument.Queue.AppendNewCommand(command);
            }
            catch (Exception ex)
            {
                n.Add(new ErrorItem(ex.Message, ex, Resources.ImportError));
            }

            if (n.Any())
            {
                TemplateUtils.ShowImportErrorDialog(n);
            }
        }

        private void RemoveSelectionAdorner()
        {
            // Safe to call on any release; it does nothing when no region is being drawn.
            if (this.selectionAdorner == null)
            {
                return;
            }

            // Removed from the adorner layer of the element it decorates, which is the same layer
            // StartSelectionRegion added it to.
            AdornerLayer.GetAdornerLayer(this.selectionAdorner.AdornedElement).Remove(this.selectionAdorner);
            this.selectionAdorner = null;
        }

        private void OnEditorKeyDown(object c, KeyEventArgs e)
        {
            // All key handling is passed on together with the modifiers held at that moment.
            UIHelper.KeyHandler.ProcessKeyPress(e.Key, Keyboard.Modifiers, e);
        }

        private void StartSelectionRegion(Cognex.Designer.HMI.Internal.IElement c, Point e)
        {
            // Only one region exists at a time; a second start keeps the existing adorner and its
            // start point.
            if (this.selectionAdorner != null)
            {
                return;
            }

            this.selectionAdorner = new SelectionAdorner(c.Content);
            // Start and end begin equal, giving an empty region until the mouse moves; both points
            // are in the coordinates of c.Content.
            this.selectionAdorner.StartPoint = e;
            AdornerLayer.GetAdornerLayer((Visual)c.Content).Add(this.selectionAdorner);
            this.selectionAdorner.EndPoint = e;
        }

        private void BringElementIntoView(Cognex.Designer.HMI.Internal.IElement c)
        {
            if (c == null)
            {
                return;
            }

            // Returning here keeps elementToGoTo set, so OnLoaded or OnActiveSet can try again
            // later.
            if (!this.IsLoaded)
            {
                return;
            }

            try
            {
                // The selection is cleared even when c is a Page, which then leaves nothing
                // selected.
                UIHelper.Selection.ClearSelection();

                if (c is Page)
                {
                    return;
                }

                // Centers the element in contentHost: X=100 and Width=50 give 125, and with an
                // 800-wide host translate.X becomes -125 + 400 = 275; the zoom is then set to
                // 200%.
                double num = c.X + c.Width / 2.0;
                double num2 = c.Y + c.Height / 2.0;
                this.translate.X = -num + this.contentHost.ActualWidth / 2.0;
                this.translate.Y = -num2 + this.contentHost.ActualHeight / 2.0;
                this.CurrentScale = 2;

                UIHelper.Selection.SelectElement(c);
            }
            finally
            {
                // Runs on every path past the two early returns, including the Page return, so a
                // pending target is tried only once.
                this.elementToGoTo = null;
            }
        }

        private void FocusPage(Cognex.Designer.HMI.Internal.IElement c)
        {
            // Activates this editor before moving keyboard focus into its page.
            base.Activate();

            if (c is Page)
            {
                ((FrameworkElement)c).Focus();
                return;
            }

            // Climbs the parent chain until it reaches a Page, which then receives focus; each
            // step casts the parent to the project interfaces.
            IProjectComponentContainer container = ((IProjectComponent)c).Parent;
            while (!(container is Page))
            {
                container = (IProjectComponentContainer)((IProjectComponent)container).Parent;
            }

            ((FrameworkElement)container).Focus();
        }

        /// <summary>
        /// Resolves where a drop should land: a non-container element is replaced by its parent,
        /// and a Group is replaced by its parent too. Example: a control inside a group resolves to
        /// the group, then to the group's container.
        /// </summary>
        private static Cognex.Designer.HMI.Internal.IElement GetDropTarget(object c)
        {
            FrameworkElement frameworkElement = c as FrameworkElement;
            if (frameworkElement == null)
            {
                return null;
            }

            IElement iElement = (IElement)ElementTreeHelper.GetElement(frameworkElement, false);
            if (iElement == null)
            {
                return null;
            }

            if (!iElement.IsContainer)
            {
                iElement = (IElement)((IProjectComponent)iElement).Parent;
            }

            if (iElement is Group)
            {
                iElement = (IElement)((IProjectComponent)iElement).Parent;
            }

            return iElement;
        }

        private void OnPageBorderDragEnter(object c, DragEventArgs e)
        {
            // Two payloads are accepted: component metadata, which creates an element, and
            // base-node lists under the custom data format, which import templates; anything else
            // gives no drop effect.
            if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
            {
                this.UpdateDragEffect(e.Source);
            }
            else if (e.Data.GetDataPresent("__IBaseNode_GetDataPresent__"))
            {
                List<IBaseNode> list = DropDataFormat.GetBaseNodeList(e.Data);
                this.UpdateTemplateDragEffect(list);
            }
            else
            {
                this.dragEffects = DragDropEffects.None;
            }

            // The chosen effect is reported to WPF, which sets the cursor shown during the drag.
            e.Effects = this.dragEffects;
        }

        private void OnPageBorderDragOver(object c, DragEventArgs e)
        {
            // Reuses the effect computed on DragEnter; marking the event handled keeps the default
            // handling from overriding it.
            e.Effects = this.dragEffects;
            e.Handled = true;
        }

        private void OnPageBorderDrop(object c, DragEventArgs e)
        {
            // If the source does not resolve to an element, the drop is ignored without any
            // message.
            IElement iElement = GetDropTarget(e.Source);
            if (iElement == null)
            {
                return;
            }

            // New elements are placed relative to the resolved container, not relative to the
            // page.
            Point o = e.GetPosition((IInputElement)iElement);

            if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
            {
                ComponentMetadata componentMetadata = (ComponentMetadata)e.Data.GetData(typeof(ComponentMetadata));
                this.AddElement(iElement, componentMetadata, o);
            }
            else if (e.Data.GetDataPresent("__IBaseNode_GetDataPresent__"))
            {
                List<IBaseNode> list = DropDataFormat.GetBaseNodeList(e.Data);
                // Templates are pasted into the page, so the point is taken relative to the page.
                this.ImportTemplates(list, e.GetPosition((IInputElement)this.currentPage));
            }
        }

        private void OnSelectionChanged(object c, EventArgs e)
        {
            // With more than one element selected the position editor is cleared; with one it
            // edits that element, and with none it edits the current page.
            if (UIHelper.Selection.Multiple.Length > 1)
            {
                this.positionEditor.SelectedElement = null;
            }
            else
            {
                this.positionEditor.SelectedElement = UIHelper.Selection.Single ?? UIHelper.Selection.CurrentPage;
            }
        }

        private void RegisterLoadedHandler()
        {
            // The flag makes sure OnLoaded is attached at most once, however often this is called.
            if (this.loadedHandlerRegistered)
            {
                return;
            }

            this.loadedHandlerRegistered = true;
            this.Loaded += this.OnLoaded;
        }

        private void AddElement(IElement c, ComponentMetadata e, Point n)
        {
            // Metadata whose type is not compatible with IElement is ignored silently.
            if (!TypeHelper.IsTypeCompatible(e.Type, typeof(IElement)))
            {
                return;
            }

            try
            {
                // The returned string is looked up in Host.Register to find the new component.
                string text = DevCommands.AddNewElement(((IApplicationComponent)c).Handle, e, n.X, n.Y);
                if (Host.Register.Exists(text))
                {
                    try
                    {
                        // Ctrl alone keeps the existing selection and adds the new element to it;
                        // the exact comparison means Ctrl+Shift also clears the selection.
                        if (Keyboard.Modifiers != ModifierKeys.Control)
                        {
                            UIHelper.Selection.ClearSelection();
                        }

                        UIHelper.Selection.SelectElement((Cognex.Designer.HMI.Internal.IElement)Host.Register.GetComponent(text));
                    }
                    catch (InvalidCastException e2)
                    {
                        // Thrown when the registered component is not an IElement; it is logged at
                        // debug level only, and the user sees nothing.
                        Logger.DebugException("Element was null after creation.", e2);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure is traced and shown in a modal error box that names the
                // component's display name.
                string logMessage = string.Concat("Error adding element ", e.DisplayName, ".", Environment.NewLine, ex.Message);
                string message = string.Format(Resources.ErrorWhileCreating0Component12, e.DisplayName, Environment.NewLine, ex.Message);
                Logger.TraceException(logMessage, ex);
                MessageBox.Show(message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
            }
        }

        private void UpdateDragEffect(object c)
        {
            FrameworkElement frameworkElement = c as FrameworkElement;
            if (frameworkElement == null)
            {
                this.dragEffects = DragDropEffects.None;
                return;
            }

            Cognex.Designer.HMI.Internal.IElement iElement = (Cognex.Designer.HMI.Internal.IElement)ElementTreeHelper.GetElement(frameworkElement, false);
            if (iElement == null)
            {
                this.dragEffects = DragDropEffects.None;
                return;
            }

            // Only container elements accept component drops; every other element and any
            // non-element source gives None.
            if (iElement.IsContainer)
            {
                this.dragEffects = DragDropEffects.All;
            }
            else
            {
                this.dragEffects = DragDropEffects.None;
            }
        }

        private void OnTopLevelHostPreviewMouseLeftButtonDown(object c, MouseButtonEventArgs e)
        {
            FrameworkElement frameworkElement = e.OriginalSource as FrameworkElement;
            if (frameworkElement == null)
            {
                return;
            }

            IElement element = (IElement)ElementTreeHelper.GetElement(frameworkElement, false);
            if (element == null)
            {
                // A click on a source whose Tag equals -1 is left untouched: there is no capture,
                // no selection and no Handled flag.
                if (object.Equals(frameworkElement.Tag, -1))
                {
                    return;
                }

                // Any other click outside an element counts as a click on the page itself.
                element = (IElement)this.Subject;
            }

            Page clickedPage = element as Page;
            if (clickedPage != null)
            {
                // When the click resolves to the page, its direct GraphicControl children are
                // hit-tested by point, and the highest ZOrder wins; because the comparison is
                // strict, a tie keeps the earlier child. Overlapping controls with ZOrder 3 and 5
                // resolve to the one with 5.
                int topZOrder = int.MinValue;
                foreach (IElement child in clickedPage.ChildElements)
                {
                    GraphicControl graphicControl = child as GraphicControl;
                    if (graphicControl == null)
                    {
                        continue;
                    }

                    if (graphicControl.ContainsPoint(e.GetPosition(clickedPage)) && graphicControl.ZOrder > topZOrder)
                    {
                        topZOrder = graphicControl.ZOrder;
                        element = graphicControl;
                    }
                }
            }

            // Capturing the element's content makes later moves and the release reach these
            // handlers even when the pointer leaves the element.
            e.MouseDevice.Capture((IInputElement)element.Content);
            e.Handled = true;
            this.FocusPage(element);

            // Stored in page coordinates, because the move handler compares page positions for the
            // left-button modes.
            this.lastMousePosition = e.GetPosition(this.currentPage);
            e.MouseDevice.Capture((IInputElement)element.Content);

            // Ctrl-clicking an element that is already selected removes it and ends here, so no
            // move or region starts.
            if (UIHelper.Selection.Multiple.Contains(element))
            {
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    UIHelper.Selection.RemoveSelection(element);
                    return;
                }
            }
            else if (Keyboard.Modifiers != ModifierKeys.Control)
            {
                // Without Ctrl, clicking an unselected element clears the selection, while
                // clicking an element that is already selected keeps the whole selection, so
                // dragging moves all of it.
                UIHelper.Selection.ClearSelection();
            }

            // A non-page element without Shift is selected and may be dragged; a page, or any
            // element with Shift held, starts a region selection on that element's content.
            if (!(element is Page) && Keyboard.Modifiers != ModifierKeys.Shift)
            {
                this.LeftMouseMode = MouseMode.ElementPressed;
                UIHelper.Selection.SelectElement(element);
                return;
            }

            this.LeftMouseMode = MouseMode.SelectingRegion;
            this.StartSelectionRegion(element, e.GetPosition((IInputElement)element.Content));
        }

        private void OnTopLevelHostPreviewMouseLeftButtonUp(object c, MouseButtonEventArgs e)
        {
            // The region is evaluated only when a region selection is in progress and an adorner
            // actually exists.
            if (this.LeftMouseMode == MouseMode.SelectingRegion && this.selectionAdorner != null)
            {
                Rect region;
                // The adorned element is either the IElement itself or a FrameworkElement whose
                // Tag holds it.
                IElement container = this.selectionAdorner.AdornedElement as IElement;
                if (container == null)
                {
                    container = ((FrameworkElement)this.selectionAdorner.AdornedElement).Tag as IElement;
                }

                // For a container the region is already in its own coordinates; otherwise the
                // parent becomes the container and both points are translated into its content's
                // coordinates.
                if (container.IsContainer)
                {
                    region = new Rect(this.selectionAdorner.StartPoint, this.selectionAdorner.EndPoint);
                }
                else
                {
                    container = (IElement)((IProjectComponent)container).Parent;
                    Point start = this.selectionAdorner.AdornedElement.TranslatePoint(this.selectionAdorner.StartPoint, (UIElement)container.Content);
                    Point end = this.selectionAdorner.AdornedElement.TranslatePoint(this.selectionAdorner.EndPoint, (UIElement)container.Content);
                    region = new Rect(start, end);
                }

                // A region must exceed 25 units in both directions, so a 30x20 drag selects
                // nothing.
                if (region.Width > 25.0 && region.Height > 25.0)
                {
                    ElementTreeHelper.SelectControlsWithRegion(container, region);
                }
            }
            else
            {
                // Outside region selection, two releases within 500 ms show the tool window with
                // that id; lastClickTime is updated on each such release.
                TimeSpan timeSinceLastClick = DateTime.Now - this.lastClickTime;
                if (timeSinceLastClick.TotalMilliseconds < 500.0)
                {
                    this.documentManager.ShowToolWindow("TOOL_WINDOW_ID");
                }

                this.lastClickTime = DateTime.Now;
            }

            // Capture, adorner and mode are reset on every release, whatever gesture was in
            // progress.
            e.MouseDevice.Capture(null);
            this.RemoveSelectionAdorner();
            this.LeftMouseMode = MouseMode.None;
        }

        private void OnTopLevelHostPreviewMouseMove(object c, MouseEventArgs e)
        {
            FrameworkElement frameworkElement = e.OriginalSource as FrameworkElement;
            if (frameworkElement != null && object.Equals(frameworkElement.Tag, -1))
            {
                return;
            }

            // Every move that does not come from a Tag -1 source is handled here.
            e.Handled = true;

            // Button states are checked on each move, so a release that never reached the up
            // handlers still ends the gesture.
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                this.LeftMouseMode = MouseMode.None;
            }

            if (e.RightButton != MouseButtonState.Pressed)
            {
                this.CurrentPanState = PanState.None;
            }

            Point position = e.GetPosition(this.currentPage);
            // The vector is last minus current, pointing opposite to the motion: last (100,100)
            // and now (110,100) give (-10,0), which is passed to DevCommands.Move as is.
            Vector vector = Point.Subtract(this.lastMousePosition, position);

            switch (this.LeftMouseMode)
            {
                case MouseMode.SelectingRegion:
                    if (this.selectionAdorner != null)
                    {
                        this.selectionAdorner.EndPoint = e.GetPosition(this.selectionAdorner.AdornedElement);
                        this.selectionAdorner.Update();
                    }

                    break;

                case MouseMode.ElementPressed:
                    // The threshold uses the system drag distances, measured from the press point
                    // because lastMousePosition does not change until moving starts.
                    if (Math.Abs(vector.X) >= SystemParameters.MinimumHorizontalDragDistance || Math.Abs(vector.Y) >= SystemParameters.MinimumVerticalDragDistance)
                    {
                        this.LeftMouseMode = MouseMode.MovingElements;
                    }

                    break;

                case MouseMode.MovingElements:
                    // lastMousePosition is advanced only after a real move, so each Move call gets
                    // just the change since the previous one.
                    if (vector.LengthSquared > 0.0)
                    {
                        DevCommands.Move(UIHelper.Selection.Multiple, new Point(vector.X, vector.Y));
                        this.lastMousePosition = position;
                    }

                    break;
            }

            if (this.CurrentPanState != PanState.Panning)
            {
                return;
            }

            // Panning uses topLevelHost coordinates, which the right press stored in
            // lastMousePosition; the left-button modes keep page coordinates in that same field.
            Point hostPosition = e.GetPosition(this.topLevelHost);
            Vector panOffset = Point.Subtract(this.lastMousePosition, hostPosition);
            this.lastMousePosition = hostPosition;

            // A jump of more than 100 units in one event is skipped, but lastMousePosition has
            // already moved, so the next event continues from here.
            if (Math.Abs(panOffset.X) > 100.0 || Math.Abs(panOffset.Y) > 100.0)
            {
                return;
            }

            // Dividing by the scale makes the content follow the pointer at any zoom: at scale 2,
            // a pointer moved 10 right gives offset.X = -10, and translate.X grows by 5.
            this.translate.X -= panOffset.X / this.scale.ScaleX;
            this.translate.Y -= panOffset.Y / this.scale.ScaleY;
        }

        private void OnTopLevelHostPreviewMouseRightButtonDown(object c, MouseButtonEventArgs e)
        {
            // The press point is also kept apart, so the release can tell a click from a pan.
            this.lastMousePosition = this.rightButtonDownPosition = e.GetPosition(this.topLevelHost);
            // Capturing the host keeps panning going while the pointer is outside the page.
            e.MouseDevice.Capture(this.topLevelHost);
            this.CurrentPanState = PanState.Panning;
            e.Handled = true;

            FrameworkElement frameworkElement = e.OriginalSource as FrameworkElement;
            if (frameworkElement == null)
            {
                return;
            }

            this.rightClickedElement = (Cognex.Designer.HMI.Internal.IElement)ElementTreeHelper.GetElement(frameworkElement, false);
            if (this.rightClickedElement == null)
            {
                return;
            }

            // Right-clicking inside an existing multi-selection keeps it; otherwise the selection
            // is reduced to the clicked element.
            if (!UIHelper.Selection.Multiple.Contains(this.rightClickedElement))
            {
                UIHelper.Selection.ClearSelection();
            }

            UIHelper.Selection.SelectElement(this.rightClickedElement);
        }

        private void OnTopLevelHostPreviewMouseRightButtonUp(object c, MouseButtonEventArgs e)
        {
            e.Handled = true;
            e.MouseDevice.Capture(null);
            this.CurrentPanState = PanState.None;

            // With no element under the press, the release only ends panning and opens no menu.
            if (this.rightClickedElement == null)
            {
                return;
            }

            Vector moved = this.rightButtonDownPosition - e.GetPosition(this.topLevelHost);
            // Any movement giving a squared length above 1 counts as a pan: a move of (1,1) gives
            // 2, so no menu opens.
            if (moved.LengthSquared > 1.0)
            {
                return;
            }

            List<ElementNode> nodeList = new List<ElementNode>();
            nodeList.AddRange(UIHelper.Selection.Multiple.Select(element => new ElementNode(element)));
            // An empty selection falls back to a menu for the page itself.
            if (!nodeList.Any())
            {
                nodeList.Add(new ElementNode(this.currentPage));
            }

            IBaseNode[] nodes = nodeList.ToArray();
            ContextMenu contextMenu = ContextMenuProvider.CreateMenu(nodes);
            // A null result means the provider has no menu for these nodes.
            if (contextMenu == null)
            {
                return;
            }

            // The position is recorded only when a menu really opens.
            this.lastRightClickUpPosition = e.GetPosition(this.pageBorder);
            contextMenu.PlacementTarget = (UIElement)this.rightClickedElement.Content;
            contextMenu.IsOpen = true;
        }

        private void OnTopLevelHostPreviewMouseWheel(object c, MouseWheelEventArgs e)
        {
            // One standard wheel notch (delta 120) changes the zoom by 0.1; the setter then clamps
            // the result.
            this.CurrentScale += ((double)e.Delta) / 1200.0;
        }

        private void OnLoaded(object c, RoutedEventArgs e)
        {
            // Attached once through RegisterLoadedHandler; it retries a GoToElement that was
            // requested before the editor loaded.
            this.BringElementIntoView(this.elementToGoTo);
        }

        private void OnFitViewClick(object c, RoutedEventArgs e)
        {
            this.FitView();
        }

        private void OnResetZoomClick(object c, RoutedEventArgs e)
        {
            this.CurrentScale = 1.0;
        }

        private void OnZoomInClick(object c, RoutedEventArgs e)
        {
            // Steps of 0.1 below 100% and 0.25 from there up: 0.9 goes to 1.0, and 1.0 goes to
            // 1.25.
            this.CurrentScale = ((this.CurrentScale < 1.0) ? (this.CurrentScale + 0.1) : (this.CurrentScale + 0.25));
        }

        private void OnZoomOutClick(object c, RoutedEventArgs e)
        {
            // The mirror of zoom in: 1.25 goes to 1.0, and 1.0 goes to 0.9.
            this.CurrentScale = ((this.CurrentScale > 1.0) ? (this.CurrentScale - 0.25) : (this.CurrentScale - 0.1));
        }

        private void OnZoomValueChanged(object c, RoutedPropertyChangedEventArgs<double> e)
        {
            // Passes the direction and size of the zoom control's change; the result goes through
            // the setter, which detaches this handler while it pushes the value back.
            double num = ZoomControlViewModel.CalculateZoomValue(CurrentScale, e.NewValue - e.OldValue > 0.0, e.NewValue - e.OldValue);
            CurrentScale = num;
        }
        #endregion
    }
}
