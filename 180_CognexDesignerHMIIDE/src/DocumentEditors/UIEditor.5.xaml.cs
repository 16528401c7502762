/*
 * Hosts one page on a canvas that can be panned and zoomed, and turns mouse, wheel, button and
 * drag-and-drop input into selection, move, add and paste actions on that page. Every zoom change
 * goes through CurrentScale and then SetScale, which clamps the value, updates the `scale`
 * transform and keeps the zoom control's view model in step without feedback. Left-button handlers
 * drive EditorMode: a press picks an element, a move either drags the selection or stretches a
 * rubber-band adorner, and a release finishes a region selection. A right press starts panning
 * through `translate`. A zoom-to-element request is stored in pendingElement and carried out once
 * the editor is loaded and active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.HMI.Controls;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.IDE.Editors;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Controls;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
    /// <summary>
    /// Interaction logic for UIEditor.xaml
    /// </summary>
    public partial class UIEditor : DocumentEditor
    {
        /// <summary>
        /// Pan is set on a right-button press and goes back to None on any mouse move where the
        /// right button is no longer pressed.
        /// </summary>
        private enum UIEditorCursor
        {
            None = 0,
            Move = 1,
            Pan = 2
        }

        /// <summary>
        /// A left press over an element gives Selected, moving past the system drag distance gives
        /// Dragging, and a press on the page or with Shift gives MultiSelection (rubber band). A
        /// left release, or a move with the left button up, resets it to None.
        /// </summary>
        private enum UIEditorMode
        {
            None = 0,
            Selected = 1,
            Dragging = 2,
            MultiSelection = 3
        }

        private static readonly ILogger Logger = LogManager.GetLogger(typeof(UIEditor));

        private ZoomControlViewModel zoomControlViewModel;

        private Page page;

        /// <summary>
        /// Element waiting to be zoomed to. ZoomToElement returns early without clearing it while
        /// the editor is not loaded, and clears it in every other case.
        /// </summary>
        private IElement pendingElement;

        private IElement rightClickedElement;

        /// <summary>
        /// The rubber-band adorner of the current region selection; at most one exists, because
        /// ActivateHighlightAdorner does nothing while this is set.
        /// </summary>
        private SelectionAdorner prevHighlightElement;

        /// <summary>
        /// Worked out once in Hmi_DragEnter and reported back on every Hmi_DragOver.
        /// </summary>
        private DragDropEffects dragEffect;

        /// <summary>
        /// Reference point for movement deltas. Left-button dragging stores it in page coordinates,
        /// while panning stores it in topLevelHost coordinates.
        /// </summary>
        private Point lastMousePosition;

        private Point lastRightClickPosition;

        private Point mouseRightClickFromVisibleArea;

        /// <summary>
        /// Time of the last left release outside a region selection; a second release within 500 ms
        /// counts as a double click.
        /// </summary>
        private DateTime _lastMouseSelectionDownTime;

        /// <summary>
        /// Keeps OnLoadedEvent from being subscribed to Loaded more than once.
        /// </summary>
        private bool loadedHandlerAttached;

        public double CurrentScale
        {
            get
            {
                // Before the `scale` transform exists, the last scale set by any editor instance
                // is reported.
                return scale != null ? scale.ScaleX : SharedCurrentScale;
            }
            set
            {
                // SetScale may ignore or clamp the value; the change notification is raised either
                // way.
                SetScale(value);
                RaisePropertyChanged(nameof(CurrentScale));
            }
        }

        public double MaxScale => 6.0;

        public double MinScale => 0.1;

        /// <summary>
        /// Starts at 1.0, so the getter has a value before any editor has set a scale.
        /// </summary>
        public static double SharedCurrentScale { get; private set; } = 1.0;

        public ZoomControlViewModel ZoomControlViewModel => zoomControlViewModel;

        private UIEditorMode EditorMode
        {
            get;
            set;
        }

        private UIEditorCursor EditorCursor
        {
            get;
            set;
        }

        public Point GetLastRightClickUpPositionOnCanvas()
        {
            return lastRightClickPosition;
        }

        public void GoToElement(IElement element)
        {
            // If the editor is not loaded yet, ZoomToElement returns and leaves the element
            // stored, so OnActiveSet or OnLoadedEvent runs the zoom later.
            pendingElement = element;
            ZoomToElement(element);
        }

        internal void AdjustPan(double xAdj, double yAdj)
        {
            // The offsets are added to the current pan rather than replacing it.
            translate.X += xAdj;
            translate.Y += yAdj;
        }

        internal void FitView()
        {
            // Fits the whole content into the visible host. The new scale is the smaller of the
            // two ratios, truncated to one decimal, and content that is larger than the host is
            // re-centered.
            double canvasWidth = contentHost.ActualWidth;
            double canvasHeight = contentHost.ActualHeight;
            double availableWidth = topLevelHost.ActualWidth;
            double availableHeight = topLevelHost.ActualHeight;
            // Example: content 2000x1000 in a host of 1000x800 gives scaleX 0.5 and scaleY 0.8, so
            // newScale is 0.5. adjX = 500 - 1000 = -500 and adjY = 400 - 500 = -100, then both are
            // divided by 0.5, giving a translate of (-1000, -200).
            double scaleX = availableWidth / canvasWidth;
            double scaleY = availableHeight / canvasHeight;
            // Truncation only rounds down (0.87 becomes 0.8), so the scaled content is never
            // larger than the host.
            double newScale = Math.Truncate(Math.Min(scaleX, scaleY) * 10) / 10;
            double canvasCenterX = canvasWidth / 2;
            double canvasCenterY = canvasHeight / 2;
            double availableCenterX = availableWidth / 2;
            double availableCenterY = availableHeight / 2;
            // An axis that already fits (ratio 1 or more) gets no offset.
            double adjX = (scaleX < 1) ? availableCenterX - canvasCenterX : 0;
            double adjY = (scaleY < 1) ? availableCenterY - canvasCenterY : 0;
            // Dividing by the scale turns host pixels into translate units. The MinScale floor
            // avoids dividing by zero when a ratio below 0.1 truncates to 0; SetScale then clamps
            // that 0 up to MinScale.
            adjX /= Math.Max(newScale, MinScale);
            adjY /= Math.Max(newScale, MinScale);
            translate.X = adjX;
            translate.Y = adjY;
            CurrentScale = newScale;
        }

        internal void ResetView()
        {
            // Unlike reset_Click, this also clears the pan.
            CurrentScale = 1;
            translate.X = 0;
            translate.Y = 0;
        }

        internal void SetScale(double value)
        {
            // Changes smaller than 0.005 are ignored. The check runs before clamping, so a request
            // of 6.1 at 6.0 gets through and is clamped back to 6.0.
            if (Math.Abs(CurrentScale - value) < 0.005)
            {
                return;
            }

            // Before the visual tree exists there is nothing to scale, so the request is dropped.
            if (contentHost == null)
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
            // The handler is detached while the zoom control is updated, so its ValueChanged does
            // not call back into CurrentScale and loop.
            ZoomControlViewModel.ValueChanged -= ZoomControlViewModel_ValueChanged;
            ZoomControlViewModel.SetScaleValue(value);
            ZoomControlViewModel.ValueChanged += ZoomControlViewModel_ValueChanged;
            // The scale is also stored statically, so the last scale set by any editor instance
            // stays available.
            SharedCurrentScale = value;
        }

        protected override void OnActiveSet()
        {
            base.OnActiveSet();
            // Puts the shared selection on this editor's page before any deferred zoom, which
            // clears the selection and then selects the target element.
            UIHelper.Selection.SelectPage(page);
            ZoomToElement(pendingElement);
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            if (Subject != null)
            {
                // Subscribes once for a non-null subject. It unsubscribes when the subject
                // becomes null.
                UIHelper.Selection.SelectionChanged -= Selection_SelectionChanged;
                UIHelper.Selection.SelectionChanged += Selection_SelectionChanged;
                // A non-Page subject makes this cast throw an InvalidCastException.
                page = (Page)base.Subject;
                ((UIElement)page).AllowDrop = true;
                pageBorder.Child = page;
                page.Focus();
                if (Logger.IsTraceEnabled)
                {
                    Logger.Trace("Selected page is: {0}", ((Element)page).Handle.Name);
                }

                // Each newly shown page starts at 100% zoom.
                CurrentScale = 1;
                return;
            }

            // A null subject detaches the page from both hosts and clears the shared selection
            // before the page reference is dropped.
            pageBorder.Child = null;
            topLevelHost.Child = null;
            UIHelper.Selection.ClearSelection();
            if (page != null)
            {
                if (Logger.IsTraceEnabled)
                {
                    Logger.Trace("Released page: {0}", ((Element)page).Handle.Name);
                }

                ((UIElement)page).AllowDrop = false;
                page = null;
            }

            UIHelper.Selection.SelectionChanged -= Selection_SelectionChanged;
        }

        private void UpdateDragEffect(List<IBaseNode> tdkTemplateImport)
        {
            Page container = (Page)base.Subject;
            // Whether the dragged template nodes may be dropped is decided by TemplateUtils for
            // these nodes and the current page.
            dragEffect = TemplateUtils.GetDragEffect(tdkTemplateImport, container);
        }

        /// <summary>
        /// Imports dropped template files into the page by queueing an HmiPasteCommand at the drop
        /// point. Exceptions are collected and shown in one import error dialog afterwards.
        /// </summary>
        private void DoPasteFromDataObject(IEnumerable<IBaseNode> templateNodes, Point targetPosition)
        {
            List<ErrorItem> list = new List<ErrorItem>();
            try
            {
                IProjectComponentContainer parentContainer = page;
                // A node whose subject is not a Template becomes a null entry, because the `as`
                // cast yields null.
                Template[] imports = templateNodes.Select((IBaseNode n) => n.Subject as Template).ToArray();
                var importVM =
                    ImportExportHelper.CreateImportWizardViewModel(parentContainer, imports);
                // When PrepareImport returns false, the method returns without showing any dialog.
                if (!importVM.PrepareImport())
                {
                    return;
                }

                ProjectContent[] importContent = importVM.GetAllProjectContents().ToArray();
                HmiPasteCommand cmd = new HmiPasteCommand(parentContainer, importContent, targetPosition);
                // The paste is not applied directly; it is appended to the current document's
                // command queue.
                Locator.Current.GetInstance<IDocumentManager>()
                    .CurrentDocument.Queue.AppendNewCommand(cmd);
            }
            catch (Exception ex)
            {
                list.Add(new ErrorItem(ex.Message, ex, Properties.Resources.ImportError));
            }

            if (list.Any())
            {
                TemplateUtils.ShowImportErrorDialog(list);
            }
        }

        /// <summary>
        /// Removes the rubber-band adorner from its element's adorner layer; does nothing when no
        /// band exists.
        /// </summary>
        private void RemoveOldSelectionHighlight()
        {
            if (prevHighlightElement == null)
            {
                return;
            }

            UIElement adornedElement = prevHighlightElement.AdornedElement;
            AdornerLayer.GetAdornerLayer(adornedElement).Remove(prevHighlightElement);
            prevHighlightElement = null;
        }

        private void HandleKeyPress(object sender, KeyEventArgs e)
        {
            // Keys go to the shared key handler together with the modifiers held at that moment.
            UIHelper.KeyHandler.ProcessKeyPress(e.Key, Keyboard.Modifiers, e);
        }

        private void ActivateHighlightAdorner(IElement element, Point point)
        {
            if (prevHighlightElement != null)
            {
                return;
            }

            UIElement content = (UIElement)element.Content;
            // The band starts with the same start and end point, so it has zero size until the
            // mouse moves.
            prevHighlightElement = new SelectionAdorner(content);
            prevHighlightElement.StartPoint = point;
            AdornerLayer.GetAdornerLayer(content).Add(prevHighlightElement);
            prevHighlightElement.EndPoint = point;
        }

        /// <summary>
        /// Centers the view on an element at 200% zoom and selects it. For a page it only clears
        /// the selection.
        /// </summary>
        private void ZoomToElement(IElement element)
        {
            // Returning here leaves pendingElement set, so the zoom can be retried on activation
            // or load.
            if (element == null || !IsLoaded)
            {
                return;
            }

            try
            {
                UIHelper.Selection.ClearSelection();
                if (element is Page)
                {
                    return;
                }

                double centerX = ((IRectangle)element).X + ((IRectangle)element).Width / 2.0;
                double centerY = ((IRectangle)element).Y + ((IRectangle)element).Height / 2.0;
                // The translate moves the element's center to the center of contentHost. Example:
                // X 100 and Width 200 give centerX 200; with a host width of 1000, translate.X =
                // -200 + 500 = 300.
                translate.X = -centerX + contentHost.ActualWidth / 2.0;
                translate.Y = -centerY + contentHost.ActualHeight / 2.0;
                CurrentScale = 2.0;
                UIHelper.Selection.SelectElement(element);
            }
            finally
            {
                // Cleared in finally, so a page target or an exception also ends the pending
                // request.
                pendingElement = null;
            }
        }

        /// <summary>
        /// Activates this editor and gives keyboard focus to the page that contains the element,
        /// walking Parent links up until a Page is reached.
        /// </summary>
        private void FocusElement(IElement element)
        {
            base.Activate();
            if (element is Page)
            {
                ((FrameworkElement)element).Focus();
                return;
            }

            IProjectComponentContainer container = ((IProjectComponent)element).Parent;
            while (!(container is Page))
            {
                container = (IProjectComponentContainer)((IProjectComponent)container).Parent;
            }

            ((FrameworkElement)container).Focus();
        }

        /// <summary>
        /// Shows the single selected element in the position editor, or the current page when
        /// nothing is selected. With more than one element selected, the position editor is
        /// emptied.
        /// </summary>
        private void Selection_SelectionChanged(object sender, EventArgs e)
        {
            if (UIHelper.Selection.Multiple.Length > 1)
            {
                positionEditor.SelectedElement = null;
                return;
            }

            Cognex.Designer.HMI.IDE.Editors.ElementPositionEditor elementPositionEditor = positionEditor;
            Cognex.Designer.HMI.Internal.IElement element = UIHelper.Selection.Single;
            if (element == null)
            {
                element = UIHelper.Selection.CurrentPage;
            }

            elementPositionEditor.SelectedElement = element;
        }

        private void AttachLoadedHandler()
        {
            if (loadedHandlerAttached)
            {
                return;
            }

            loadedHandlerAttached = true;
            Loaded += OnLoadedEvent;
        }

        private void AddNewElement(IElement parent, ComponentMetadata metadata, Point position)
        {
            // Only metadata whose type is compatible with IElement can be added; anything else is
            // ignored.
            if (!TypeHelper.IsTypeCompatible(metadata.Type, typeof(IElement)))
            {
                return;
            }

            try
            {
                // The position is in the parent's coordinates, as taken by Hmi_Drop, and the
                // returned name is used to look the new component up in the register.
                string name = DevCommands.AddNewElement(((IApplicationComponent)parent).Handle, metadata, position.X, position.Y);
                if (!((IRegister)Host.Register).Exists(name))
                {
                    return;
                }

                try
                {
                    // Holding Ctrl adds the new element to the current selection instead of
                    // replacing it.
                    if (Keyboard.Modifiers != ModifierKeys.Control)
                    {
                        UIHelper.Selection.ClearSelection();
                    }

                    UIHelper.Selection.SelectElement((IElement)((IRegister)Host.Register).GetComponent(name));
                }
                catch (InvalidCastException ex)
                {
                    Logger.DebugException("Unable to select the new component.", ex);
                }
            }
            catch (Exception ex)
            {
                string logMessage = "Error while creating component '" + metadata.DisplayName + "'." +
                                    Environment.NewLine + ex.Message;
                string message = string.Format(Properties.Resources.ErrorWhileCreating0Component12,
                    metadata.DisplayName, Environment.NewLine, ex.Message);
                Logger.TraceException(logMessage, ex);
                MessageBox.Show(message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error,
                    MessageBoxResult.OK);
            }
        }

        /// <summary>
        /// A component being dragged may be dropped only over an element that is a container.
        /// </summary>
        private void UpdateComponentDragEffect(object source)
        {
            FrameworkElement frameworkElement = source as FrameworkElement;
            if (frameworkElement == null)
            {
                dragEffect = DragDropEffects.None;
                return;
            }

            IElement element = ElementTreeHelper.GetElement(frameworkElement, ignoreArranged: false);
            if (element == null)
            {
                dragEffect = DragDropEffects.None;
                return;
            }

            dragEffect = element.IsContainer ? DragDropEffects.All : DragDropEffects.None;
        }

        /// <summary>
        /// Resolves the element that a drop should go into. A non-container is replaced by its
        /// parent, and a Group reached this way, or dropped on directly, is replaced by its own
        /// parent. Example: a button inside a Group resolves to the Group's parent.
        /// </summary>
        private static IElement FindElementParentParam(object src)
        {
            if (!(src is FrameworkElement frameworkElement))
            {
                return null;
            }

            IElement element = ElementTreeHelper.GetElement(frameworkElement, ignoreArranged: false);
            if (element == null)
            {
                return null;
            }

            if (!element.IsContainer)
            {
                element = (IElement)((IProjectComponent)element).Parent;
            }

            if (element is Group)
            {
                element = (IElement)((IProjectComponent)element).Parent;
            }

            return element;
        }

        private void Hmi_DragOver(object sender, DragEventArgs e)
        {
            // Marking the event handled keeps the effect chosen in Hmi_DragEnter from being
            // overwritten further along the route.
            e.Effects = dragEffect;
            e.Handled = true;
        }

        private void Hmi_Drop(object sender, DragEventArgs e)
        {
            IElement element = FindElementParentParam(e.Source);
            if (element == null)
            {
                return;
            }

            // New components are placed relative to the resolved container, not the page.
            Point position = e.GetPosition((IInputElement)element);
            if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
            {
                ComponentMetadata dragData = (ComponentMetadata)e.Data.GetData(typeof(ComponentMetadata));
                AddNewElement(element, dragData, position);
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<IBaseNode> graphicalNodes = DropDataFormat.GetBaseNodeList(e.Data);
                // Templates are pasted into the page, so the point is taken relative to the page.
                DoPasteFromDataObject(graphicalNodes, e.GetPosition((IInputElement)page));
            }
        }

        private void Hmi_DragEnter(object sender, DragEventArgs e)
        {
            // Component metadata is judged by the element under the pointer. Files are judged by
            // their template contents, and any other data is refused.
            if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
            {
                UpdateComponentDragEffect(e.Source);
            }
            else
            {
                if (!e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    dragEffect = DragDropEffects.None;
                }
                else
                {
                    List<IBaseNode> baseNodeList = DropDataFormat.GetBaseNodeList(e.Data);
                    UpdateDragEffect(baseNodeList);
                }
            }

            e.Effects = dragEffect;
        }

        private void topLevelHost_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement frameworkElement = e.OriginalSource as FrameworkElement;
            if (frameworkElement == null)
            {
                return;
            }

            // Resolves what was clicked. A visual with no element falls back to the page unless
            // its Tag is -1.
            IElement element = ElementTreeHelper.GetElement(frameworkElement, ignoreArranged: false);
            if (element == null)
            {
                // Visuals tagged -1 are ignored by the editor. Untagged visuals are not skipped.
                if (object.Equals(frameworkElement.Tag, -1))
                {
                    return;
                }

                element = (IElement)Subject;
            }

            Page clickedPage = element as Page;
            if (clickedPage != null)
            {
                // On a page click, the GraphicControl containing the point with the highest ZOrder
                // wins. The comparison is strict, so with equal ZOrders the first child found is
                // kept.
                int topZOrder = int.MinValue;
                foreach (IElement child in clickedPage.ChildElements)
                {
                    GraphicControl control = child as GraphicControl;
                    if (control != null && control.ContainsPoint(e.GetPosition(clickedPage)) &&
                        control.ZOrder > topZOrder)
                    {
                        topZOrder = control.ZOrder;
                        element = control;
                    }
                }
            }

            e.MouseDevice.Capture((IInputElement)element.Content);
            e.Handled = true;
            FocusElement(element);
            // Taken in page coordinates, because Dragging in topLevelHost_PreviewMouseMove
            // measures its deltas against the page.
            lastMousePosition = e.GetPosition((IInputElement)page);
            e.MouseDevice.Capture((IInputElement)element.Content);
            // Ctrl-clicking a selected element removes it and leaves the mode unchanged. A plain
            // click on a selected element keeps the selection, so a drag moves the whole group. A
            // click on an unselected element without Ctrl replaces the selection.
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
                UIHelper.Selection.ClearSelection();
            }

            // A press on the page, or any press with Shift, starts a rubber band instead of
            // selecting.
            if (element is Page || Keyboard.Modifiers == ModifierKeys.Shift)
            {
                EditorMode = UIEditorMode.MultiSelection;
                ActivateHighlightAdorner(element, e.GetPosition((IInputElement)element.Content));
                return;
            }

            EditorMode = UIEditorMode.Selected;
            UIHelper.Selection.SelectElement(element);
        }

        private void topLevelHost_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (EditorMode == UIEditorMode.MultiSelection && prevHighlightElement != null)
            {
                Rect region;
                // The adorned visual is either the element itself or a visual whose Tag holds the
                // element.
                IElement container = prevHighlightElement.AdornedElement as IElement;
                if (container == null)
                {
                    container = ((FrameworkElement)prevHighlightElement.AdornedElement).Tag as IElement;
                }

                // A container is searched in its own coordinates. Otherwise the band is translated
                // into the parent's content coordinates and the parent is searched.
                if (container.IsContainer)
                {
                    region = new Rect(prevHighlightElement.StartPoint, prevHighlightElement.EndPoint);
                }
                else
                {
                    container = (IElement)((IProjectComponent)container).Parent;
                    Point start = prevHighlightElement.AdornedElement.TranslatePoint(prevHighlightElement.StartPoint,
                        (UIElement)container.Content);
                    Point end = prevHighlightElement.AdornedElement.TranslatePoint(prevHighlightElement.EndPoint,
                        (UIElement)container.Content);
                    region = new Rect(start, end);
                }

                // A band of 25 or less in either dimension selects nothing, so a plain click on
                // the page leaves the selection empty.
                if (region.Width > 25.0 && region.Height > 25.0)
                {
                    ElementTreeHelper.SelectControlsWithRegion(container, region);
                }
            }
            else
            {
                // Two releases less than 500 ms apart open the event data tool window.
                TimeSpan timeSpan = DateTime.Now - _lastMouseSelectionDownTime;
                if (timeSpan.TotalMilliseconds < 500.0)
                {
                    RightPaneViewHelper.ShowToolWindow("View.EventData");
                }

                _lastMouseSelectionDownTime = DateTime.Now;
            }

            // Runs after either branch: it releases capture, removes any band and ends the mode.
            e.MouseDevice.Capture(null);
            RemoveOldSelectionHighlight();
            EditorMode = UIEditorMode.None;
        }

        private void topLevelHost_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            FrameworkElement frameworkElement = e.OriginalSource as FrameworkElement;
            // Visuals tagged -1 are left to their own handling and neither drag nor pan.
            if (frameworkElement != null && object.Equals(frameworkElement.Tag, -1))
            {
                return;
            }

            e.Handled = true;
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                EditorMode = UIEditorMode.None;
            }

            if (e.RightButton != MouseButtonState.Pressed)
            {
                EditorCursor = UIEditorCursor.None;
            }

            Point position = e.GetPosition((IInputElement)page);
            // The offset is last minus current, so a move of 5 to the right gives X = -5; this
            // value is passed to DevCommands.Move.
            Vector offset = Point.Subtract(lastMousePosition, position);
            switch (EditorMode)
            {
                case UIEditorMode.Selected:
                    // Dragging begins only after the pointer has moved the system minimum drag
                    // distance from the press point on either axis.
                    if (Math.Abs(offset.X) >= SystemParameters.MinimumHorizontalDragDistance ||
                        Math.Abs(offset.Y) >= SystemParameters.MinimumVerticalDragDistance)
                    {
                        EditorMode = UIEditorMode.Dragging;
                    }

                    break;
                case UIEditorMode.Dragging:
                    if (offset.LengthSquared > 0.0)
                    {
                        DevCommands.Move(UIHelper.Selection.Multiple, new Point(offset.X, offset.Y));
                        // The reference point moves only after a real move, so each Move call gets
                        // just the new step.
                        lastMousePosition = position;
                    }

                    break;
                case UIEditorMode.MultiSelection:
                    if (prevHighlightElement != null)
                    {
                        prevHighlightElement.EndPoint = e.GetPosition(prevHighlightElement.AdornedElement);
                        prevHighlightElement.Update();
                    }

                    break;
            }

            if (EditorCursor != UIEditorCursor.Pan)
            {
                return;
            }

            // Panning reuses lastMousePosition, now in topLevelHost coordinates.
            Point panPosition = e.GetPosition(topLevelHost);
            Vector panOffset = Point.Subtract(lastMousePosition, panPosition);
            lastMousePosition = panPosition;
            // A jump larger than 100 in either axis is skipped, but the reference point has
            // already moved to the new position.
            if (Math.Abs(panOffset.X) > 100.0 || Math.Abs(panOffset.Y) > 100.0)
            {
                return;
            }

            // Dividing by the scale turns screen movement into translate units. Example: moving
            // the mouse 20 right at scale 2 gives panOffset.X = -20, so translate.X grows by 10
            // and the content follows the mouse.
            translate.X = translate.X - panOffset.X / scale.ScaleX;
            translate.Y = translate.Y - panOffset.Y / scale.ScaleY;
        }

        private void topLevelHost_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The press point starts the pan, and capture on topLevelHost keeps move events coming
            // while the right button is held.
            mouseRightClickFromVisibleArea = (lastMousePosition = e.GetPosition(topLevelHost));
            e.MouseDevice.Capture(topLevelHost);
            EditorCursor = UIEditorCursor.Pan;
            e.Handled = true;
            FrameworkElement frameworkElement = e.OriginalSource as FrameworkElement;
            if (frameworkElement == null)
            {
                return;
            }

            rightClickedElement = ElementTreeHelper.GetElement(frameworkElement, ignoreArranged: false);
            if (rightClickedElement == null)
            {
                return;
            }

            // Right-clicking an element already in a multi-selection keeps that selection;
            // otherwise the clicked element becomes the only one selected.
            if (!UIHelper.Selection.Multiple.Contains(rightClickedElement))
            {
                UIHelper.Selection.ClearSelection();
            }

            UIHelper.Selection.SelectElement(rightClickedElement);
        }

        private void topLevelHost_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A standard wheel notch of 120 changes the scale by 0.1, and SetScale clamps the
            // result.
            CurrentScale += (double)e.Delta / 1200.0;
        }

        private void OnLoadedEvent(object sender, RoutedEventArgs e)
        {
            // Carries out a zoom requested through GoToElement before the editor was loaded.
            ZoomToElement(pendingElement);
        }

        private void OnFitView(object sender, RoutedEventArgs e)
        {
            FitView();
        }

        private void reset_Click(object sender, RoutedEventArgs e)
        {
            // Resets only the zoom; the pan stays as it is.
            CurrentScale = 1.0;
        }

        private void BtnPlus_Click(object sender, RoutedEventArgs e)
        {
            // Steps by 0.1 below 100% and by 0.25 from 100% up; for example 0.9 goes to 1.0 and
            // then 1.25.
            CurrentScale = CurrentScale < 1.0 ? CurrentScale + 0.1 : CurrentScale + 0.25;
        }

        private void BtnMinus_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors BtnPlus_Click, so 1.25 goes back to 1.0 and then 0.9.
            CurrentScale = CurrentScale > 1.0 ? CurrentScale - 0.25 : CurrentScale - 0.1;
        }

        private void ZoomControlViewModel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The zoom control's view model turns the current scale, the direction of the change
            // and its size into a new zoom level, which is then applied through CurrentScale.
            double zoomLevel = ZoomControlViewModel.CalculateZoomValue(CurrentScale, e.NewValue - e.OldValue > 0.0,
                e.NewValue - e.OldValue);
            CurrentScale = zoomLevel;
        }
    }
}
