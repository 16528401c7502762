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
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.IDE.Editors;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.Internal.Controls;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Element = Cognex.Designer.HMI.Controls.Element;
using GraphicControl = Cognex.Designer.HMI.Controls.Internal.GraphicControl;
using Group = Cognex.Designer.HMI.Controls.Internal.Group;
using Page = Cognex.Designer.HMI.Controls.Internal.Page;

namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
	/// <summary>
	/// Interaction logic for UIEditor.xaml
	/// </summary>
	public partial class UIEditor : DocumentEditor
	{
		#region private fields
		private static readonly ILogger _logger = LogManager.GetLogger(typeof(UIEditor));

		private ZoomControlViewModel _zoomControlViewModel;
		private MouseStatus _currentMouseStatus;
		private PanStates _panState;
		private Page _page;
		private IElement _elementToGoTo;
		private IElement _rightClickElement;
		private SelectionAdorner _selectionAdorner;
		private DragDropEffects _dropEffect;
		private IDocumentManager _documentManager;
		private Point _previousMousePosition;
		private Point _rightClickDownPosition;
		private Point _lastRightClickUpPosition;
		private DateTime _lastClickTime;
		private bool _loadedHandlerAttached;
		#endregion

		static UIEditor()
		{
			// SharedCurrentScale reads 1 before any editor sets a scale.
			SharedCurrentScale = 1;
		}

		#region public properties
		/// <summary>
		/// The zoom level of the UI Editor's display as a scale from 10% to 600%.
		/// </summary>
		public double CurrentScale
		{
			get
			{
				return scale != null ? scale.ScaleX : SharedCurrentScale;
			}
			set
			{
				SetScale(value);
				RaisePropertyChanged( "CurrentScale" );
			}
		}

		/// <summary>
		/// The highest possible zoom value.
		/// </summary>
		public double MaxScale
		{
			get { return 6; }
		}

		/// <summary>
		/// The lowest possible zoom value.
		/// </summary>
		public double MinScale
		{
			get { return .1; }
		}

		/// <summary>
		/// The current zoom level of the UI Editor on a scale from 10% to 600%.  If no editor is open the default is 100% (1).
		/// </summary>
		public static double SharedCurrentScale { get; private set; }

		/// <summary>
		/// The ViewModel for the zoom controls in the UI Editor.
		/// </summary>
		public ZoomControlViewModel ZoomControlViewModel { get { return _zoomControlViewModel; } }
		#endregion

		#region private enums
		/// <summary>
		/// Tracks what mouse actions are currently being done within the UI Editor
		/// </summary>
		private enum MouseStatus
		{
			/// <summary>
			/// No current action
			/// </summary>
			None,
			/// <summary>
			/// Left click is being held down on an element, but it has not been dragged yet.
			/// </summary>
			ElementClick,
			/// <summary>
			/// A single element is being dragged inside a page this includes mutliple elements.
			/// </summary>
			ElementDrag,
			/// <summary>
			/// A region to selection multiple elements (also known as a rubber band) is being drawn inside the page.
			/// </summary>
			RubberBand
		}

		/// <summary>
		/// Tracks what is going on with the right mouse button
		/// </summary>
		private enum PanStates
		{
			None,
			Released,
			Pressed
		}
		#endregion

		#region private properties
		/// <summary>
		/// Keeps track of what mouse action is being done within the UI Editor
		/// </summary>
		private MouseStatus CurrentMouseStatus
		{
			get
			{
				return _currentMouseStatus;
			}
			set
			{
				_currentMouseStatus = value;
			}
		}

		/// <summary>
		/// Keeps track if the right mouse button is still held down (i.e. the user is panning).
		/// </summary>
		private PanStates PanState
		{
			get
			{
				return _panState;
			}
			set
			{
				_panState = value;
			}
		}
		#endregion

		#region public methods
		/// <summary>
		/// Gets the position where the context menu was last opened, relative to the page border.
		/// </summary>
		/// <returns>The position of the last right click.</returns>
		public Point GetLastRightClickUpPositionOnCanvas()
		{
			return _lastRightClickUpPosition;
		}

		/// <summary>
		/// Centers the view on the given element and selects it.
		/// </summary>
		/// <param name="element">The element to go to.</param>
		public void GoToElement(IElement element)
		{
			_elementToGoTo = element;
			GoToElementCore(element);
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Handles when a element is dropped onto an element in the UI Editor.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void PageBorder_Drop(object sender, DragEventArgs e)
		{
			IElement current = null;
			Point pointFromAdorner = new Point();
			ComponentMetadata metadata = null;
			List<IBaseNode> nodes = null;

			// Drops not over an element are ignored.
			current = GetContainerElement(e.Source);
			if (current == null)
			{
				return;
			}

			// The drop position is taken relative to the resolved container, which is where
			// AddElement places the element.
			pointFromAdorner = e.GetPosition((IInputElement)current);

			if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
			{
				metadata = (ComponentMetadata)e.Data.GetData(typeof(ComponentMetadata));
				AddElement(current, metadata, pointFromAdorner);
			}
			// For ElementTree > Templates Drag and Drop
			else if (e.Data.GetDataPresent(DropDataFormat.BaseNodeListDataFormat))
			{
				nodes = DropDataFormat.GetBaseNodeList(e.Data);
				// Templates are pasted into the page, so the point is taken relative to the page.
				pointFromAdorner = e.GetPosition((IInputElement)_page);
				DropTemplates(nodes, pointFromAdorner);
			}
		}

		/// <summary>
		/// Handles when the user starts to drag an element into the UI Editor and
		/// determines whether it may be dropped.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void PageBorder_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
			{
				SetDragSource(e.Source);
			}
			// ElementTree > Templates Paste drag check for multiple items.
			else if (e.Data.GetDataPresent(DropDataFormat.BaseNodeListDataFormat))
			{
				var baseNodeList = DropDataFormat.GetBaseNodeList(e.Data);
				SetDropEffect(baseNodeList);
			}
			else
			{
				_dropEffect = DragDropEffects.None;
			}

			// The effect computed here is reused for every DragOver, because DragOver does not
			// re-evaluate the data.
			e.Effects = _dropEffect;
		}

		/// <summary>
		/// Applies the drop effect determined when the drag entered the UI Editor.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void PageBorder_DragOver(object sender, DragEventArgs e)
		{
			e.Effects = _dropEffect;
			e.Handled = true;
		}

		/// <summary>
		/// Handles when the user presses the left mouse button.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void PageBorder_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var source = e.OriginalSource as FrameworkElement;
			if (source == null)
			{
				return;
			}

			IElement current = (IElement)ElementTreeHelper.GetElement(source, false);
			if (current == null)
			{
				// A Tag of -1 marks visuals outside the page that must not react. Untagged visuals
				// fall through to the page.
				if (object.Equals(source.Tag, -1))
				{
					return;
				}

				current = (IElement)Subject;
			}

			// On a page pick the top-most graphic control under the mouse.
			var page = current as Page;
			if (page != null)
			{
				// The child with the highest ZOrder under the mouse wins. When ZOrders are equal,
				// the first child found is kept.
				int topZOrder = int.MinValue;
				foreach (IElement child in page.ChildElements)
				{
					var graphic = child as GraphicControl;
					if (graphic == null || !graphic.ContainsPoint(e.GetPosition((IInputElement)page)))
					{
						continue;
					}

					if (graphic.ZOrder > topZOrder)
					{
						topZOrder = graphic.ZOrder;
						current = graphic;
					}
				}
			}

			e.MouseDevice.Capture((IInputElement)current.Content);
			e.Handled = true;

			FocusParentPage(current);

			// Drag deltas are measured in page coordinates, so moves match the page's own units
			// whatever the zoom.
			_previousMousePosition = e.GetPosition((IInputElement)_page);
			e.MouseDevice.Capture((IInputElement)current.Content);

			// Ctrl-clicking a selected element only deselects it and starts no drag.
			if (UIHelper.Selection.Multiple.Contains(current))
			{
				// Control click on a selected element removes it from the selection.
				if (Keyboard.Modifiers == ModifierKeys.Control)
				{
					UIHelper.Selection.RemoveSelection(current);
					return;
				}
			}
			// Only remove the selection if the control key is not being held down.
			else if (Keyboard.Modifiers != ModifierKeys.Control)
			{
				UIHelper.Selection.ClearSelection();
			}

			// A click on the page background, or any Shift-click, starts a rubber band instead of
			// a drag.
			if (current is Page || Keyboard.Modifiers == ModifierKeys.Shift)
			{
				CurrentMouseStatus = MouseStatus.RubberBand;
				BeginRubberBand(current, e.GetPosition((IInputElement)current.Content));
				return;
			}

			CurrentMouseStatus = MouseStatus.ElementClick;
			UIHelper.Selection.SelectElement(current);
		}

		/// <summary>
		/// On Left Mouse Up.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void PageBorder_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			Rect selectionRange;
			IElement current;

			//if it is RubberBand mode then end it now.
			if (CurrentMouseStatus == MouseStatus.RubberBand && _selectionAdorner != null)
			{
				// The adorned element is either the element itself or a visual whose Tag holds it.
				current = _selectionAdorner.AdornedElement as IElement;

				if (current == null)
				{
					current = ((FrameworkElement)_selectionAdorner.AdornedElement).Tag as IElement;
				}

				if (current.IsContainer)
				{
					selectionRange = new Rect(_selectionAdorner.StartPoint, _selectionAdorner.EndPoint);
				}
				else
				{
					// A rubber band started on a non-container (with Shift) selects within the
					// parent. Its points are translated into the parent's content coordinates.
					current = (IElement)((IProjectComponent)current).Parent;

					//Calculate an offset from the content
					var startPoint = _selectionAdorner.AdornedElement.TranslatePoint(_selectionAdorner.StartPoint, (UIElement)current.Content);
					var endPoint = _selectionAdorner.AdornedElement.TranslatePoint(_selectionAdorner.EndPoint, (UIElement)current.Content);

					selectionRange = new Rect(startPoint, endPoint);
				}

				//Only select with regions larger than 25px in both directions.
				if (selectionRange.Width > 25 && selectionRange.Height > 25)
				{
					ElementTreeHelper.SelectControlsWithRegion(current, selectionRange);
				}
			}
			else
			{
				// If the time since the last click is less than 500 milliseconds
				// then the user double clicked the mouse.
				if ((DateTime.Now - _lastClickTime).TotalMilliseconds < 500)
				{
					_documentManager.ShowToolWindow("Properties");
				}

				_lastClickTime = DateTime.Now;
			}

			e.MouseDevice.Capture(null);

			RemoveSelectionAdorner();
			CurrentMouseStatus = MouseStatus.None;
		}

		/// <summary>
		/// Handles when the mouse is moved across the UI Editor
		/// which can also result in elements being dragged or the view being panned.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void PageBorder_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			Point currentPoint;
			Vector deltaPoint;
			FrameworkElement element;

			element = e.OriginalSource as FrameworkElement;

			//we should prevent mouse from acting on an outside element
			if (element != null && object.Equals(element.Tag, -1))
				return;

			e.Handled = true;

			// A left button released elsewhere ends any drag or rubber band state.
			if (e.LeftButton != MouseButtonState.Pressed)
			{
				CurrentMouseStatus = MouseStatus.None;
			}

			// This is done here rather than in the right click up and down events
			// because those don't work if the mouse is outside of the app.
			if (e.RightButton != MouseButtonState.Pressed)
			{
				PanState = PanStates.None;
			}

			switch (CurrentMouseStatus)
			{
				case MouseStatus.ElementClick:
				case MouseStatus.ElementDrag:
					// The first move after a click turns it into a drag. Later moves stay in the
					// drag state.
					CurrentMouseStatus = MouseStatus.ElementDrag;

					currentPoint = e.GetPosition((IInputElement)_page);

					//calculate the drag distance, if it is not zero then update all the selected element locations
					deltaPoint = _previousMousePosition - currentPoint;
					// Zero-length moves issue no command, so no empty move reaches DevCommands.
					if (deltaPoint.LengthSquared > 0)
					{
						DevCommands.Move(UIHelper.Selection.Multiple, new Point(deltaPoint.X, deltaPoint.Y));
						_previousMousePosition = currentPoint;
					}
					break;

				// If it's the rubber band mode then update the region of elements 
				// to select.
				case MouseStatus.RubberBand:
					if (_selectionAdorner != null)
					{
						_selectionAdorner.EndPoint = e.GetPosition(_selectionAdorner.AdornedElement);
						_selectionAdorner.Update();
					}
					break;
			}

			// Panning shares _previousMousePosition with element dragging. The right button down
			// handler resets it in topLevelHost coordinates.
			if (PanState == PanStates.Pressed)
			{
				currentPoint = e.GetPosition(topLevelHost);
				deltaPoint = _previousMousePosition - currentPoint;
				_previousMousePosition = currentPoint;

				// Ignore jumps of more than 100px.
				if (Math.Abs(deltaPoint.X) > 100 || Math.Abs(deltaPoint.Y) > 100)
					return;

				// Mouse deltas are measured in host pixels, but the translate is applied before
				// scaling. At scale 2, a 10px mouse move shifts the translate by 5.
				translate.X -= deltaPoint.X / scale.ScaleX;
				translate.Y -= deltaPoint.Y / scale.ScaleY;
			}
		}

		/// <summary>
		/// Handle mouse right button down.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void TopLevelHost_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			// The down position is kept separately from _previousMousePosition, because panning
			// overwrites the latter on each move.
			_previousMousePosition = _rightClickDownPosition = e.GetPosition(topLevelHost);

			e.MouseDevice.Capture(topLevelHost);
			PanState = PanStates.Pressed;
			e.Handled = true;

			var source = e.OriginalSource as FrameworkElement;
			if (source == null)
			{
				return;
			}

			_rightClickElement = (IElement)ElementTreeHelper.GetElement(source, false);
			if (_rightClickElement == null)
			{
				return;
			}

			// Right-clicking outside the current selection replaces it. Right-clicking inside it
			// keeps the multiple selection for the menu.
			if (!UIHelper.Selection.Multiple.Contains(_rightClickElement))
			{
				UIHelper.Selection.ClearSelection();
			}

			UIHelper.Selection.SelectElement(_rightClickElement);
		}

		/// <summary>
		/// Handle mouse right button up. Ends panning and, if the mouse was not moved,
		/// dynamically creates the context menu for the selected elements in the UI Editor.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void TopLevelHost_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			Vector movedPoint;
			List<ElementNode> elements;
			ContextMenu contextMenu;

			e.Handled = true;
			e.MouseDevice.Capture(null);
			PanState = PanStates.None;

			// A right click that did not land on an element pans only and never opens a menu.
			if (_rightClickElement == null)
			{
				return;
			}

			//if the mouse has moved we were panning, so there is no context menu
			movedPoint = _rightClickDownPosition - e.GetPosition(topLevelHost);
			// A movement of more than 1px between right down and right up counts as a pan, and no
			// menu is shown.
			if (movedPoint.LengthSquared > 1)
			{
				return;
			}

			elements = new List<ElementNode>();
			elements.AddRange(UIHelper.Selection.Multiple.Select(element => new ElementNode(element)));

			// With nothing selected, the menu is built for the page itself.
			if (!elements.Any())
			{
				elements.Add(new ElementNode(_page));
			}

			contextMenu = ContextMenuProvider.CreateMenu(elements.ToArray());

			if (contextMenu != null)
			{
				// Stored relative to pageBorder so that commands from the menu can place items
				// where it was opened.
				_lastRightClickUpPosition = e.GetPosition(pageBorder);
				contextMenu.PlacementTarget = (UIElement)_rightClickElement.Content;
				contextMenu.IsOpen = true;
			}
		}

		/// <summary>
		/// EventHandler for MouseWheel activity. For now we just want to change zoomLevel with this.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void TopLevelHost_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			// A standard wheel notch has a Delta of 120, so each notch changes the zoom by 0.1
			// (10%).
			CurrentScale += (e.Delta / 1200.0);
		}

		/// <summary>
		/// Passes key presses on to the shared key handler.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void UIEditor_KeyDown(object sender, KeyEventArgs e)
		{
			UIHelper.KeyHandler.ProcessKeyPress(e.Key, Keyboard.Modifiers, e);
		}

		/// <summary>
		/// Updates the position editor when the selection changes.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void OnSelectionChanged(object sender, EventArgs e)
		{
			// The position editor edits one element only. With a multiple selection it is cleared,
			// and with no selection it shows the current page.
			if (UIHelper.Selection.Multiple.Length > 1)
			{
				positionEditor.SelectedElement = null;
				return;
			}

			IElement selected = UIHelper.Selection.Single;
			if (selected == null)
			{
				selected = UIHelper.Selection.CurrentPage;
			}

			positionEditor.SelectedElement = selected;
		}
		#endregion

		#region Scroll Control Events
		/// <summary>
		/// UIElement Loaded event handler. Handles when the element is loaded.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void SelectedElement_Loaded(object sender, RoutedEventArgs e)
		{
			GoToElementCore(_elementToGoTo);
		}

		/// <summary>
		/// EventHandler for the fit to view button. Scales the contentHost within the viewPort.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void FitView_Command(object sender, RoutedEventArgs e)
		{
			FitView();
		}

		/// <summary>
		/// EventHandler for the zoom actual button. Sets the zoomLevel to 1:1.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void ActualSize_Command(object sender, RoutedEventArgs e)
		{
			CurrentScale = 1.0;
		}

		/// <summary>
		/// EventHandler for the zoom in button. Zooms in the contentHost by 10% below actual size and by 25% above it.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void ZoomIn_Command(object sender, RoutedEventArgs e)
		{
			// The step is 10% below 100% and 25% at or above it. For example, 0.9 goes to 1.0,
			// then 1.25.
			if (CurrentScale < 1)
			{
				CurrentScale += 0.1;
			}
			else
			{
				CurrentScale += .25;
			}
		}

		/// <summary>
		/// EventHandler for the zoom out button. Zooms out the contentHost by 25% above actual size and by 10% below it.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void ZoomOut_Command(object sender, RoutedEventArgs e)
		{
			// The mirror image of ZoomIn: 1.25 goes to 1.0, then 0.9.
			if(CurrentScale > 1)
			{
				CurrentScale -= .25;
			}
			else
			{
				CurrentScale -= .1;
			}
		}

		/// <summary>
		/// EventHandler for slider value changed in ZoomControl. Sets the new value according to 
		/// smallChange or largeChange. Also tells us the direction that we are trying to zoom in.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The data that is being used to handle the event.</param>
		private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// The view model turns the slider's change and its direction into the new scale.
			double distance = ZoomControlViewModel.CalculateZoomValue( CurrentScale, e.NewValue - e.OldValue > 0, e.NewValue - e.OldValue );

			CurrentScale = distance;
		}
		#endregion

		#region private methods
		/// <summary>
		/// Handle document initialization when opening a Page document.
		/// </summary>
		protected override void OnActiveSet()
		{
			base.OnActiveSet();

			UIHelper.Selection.SelectPage(_page);

			GoToElementCore(_elementToGoTo);
		}

		/// <summary>
		/// Handle document initialization and de-initialization when opening or closing a Page document.
		/// </summary>
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();

			if (Subject != null)
			{
				// Subscribed when a page opens and removed when it closes, so a closed editor does
				// not react to selection changes.
				UIHelper.Selection.SelectionChanged += OnSelectionChanged;

				_page = ((Page)Subject);
				_page.AllowDrop = true;
				pageBorder.Child = _page;

				if (_logger.IsTraceEnabled)
				{
					_logger.Trace("Opening Page {0}", ((Element)_page).Handle.Name);
				}

				// Each opened page starts at 100%, which also resets the shared scale.
				CurrentScale = 1;
			}
			else
			{
				pageBorder.Child = null;
				topLevelHost.Child = null;
				UIHelper.Selection.ClearSelection();

				if (_page != null)
				{
					if (_logger.IsTraceEnabled)
					{
						_logger.Trace("Closing Page.", ((Element)_page).Handle.Name);
					}

					_page.AllowDrop = false;
					_page = null;
				}

				UIHelper.Selection.SelectionChanged -= OnSelectionChanged;
			}
		}

		/// <summary>
		/// Subscribes to the Loaded event once so a pending element can be shown when the editor is loaded.
		/// </summary>
		private void AttachLoadedHandler()
		{
			if (_loadedHandlerAttached)
			{
				return;
			}

			_loadedHandlerAttached = true;
			Loaded += SelectedElement_Loaded;
		}

		/// <summary>
		/// Centers the view on an element, zooms in and selects it.
		/// </summary>
		/// <param name="element">The element to go to.</param>
		private void GoToElementCore(IElement element)
		{
			double centerX;
			double centerY;

			// Before the editor is loaded, _elementToGoTo is left set so that the Loaded handler
			// or OnActiveSet can retry it.
			if (element == null || !IsLoaded)
			{
				return;
			}

			try
			{
				UIHelper.Selection.ClearSelection();

				// A page is only deselected. It is neither centred nor zoomed.
				if (element is Page)
				{
					return;
				}

				var bounds = (IRectangle)element;
				centerX = bounds.X + bounds.Width / 2;
				centerY = bounds.Y + bounds.Height / 2;

				// The translate is set so the element's centre lands at the middle of contentHost.
				// The zoom to 2 is applied afterwards.
				translate.X = -centerX + contentHost.ActualWidth / 2;
				translate.Y = -centerY + contentHost.ActualHeight / 2;

				CurrentScale = 2;

				UIHelper.Selection.SelectElement(element);
			}
			finally
			{
				// The pending element is cleared however the try block ends, including the early
				// return for pages.
				_elementToGoTo = null;
			}
		}

		/// <summary>
		/// Activates the document and gives focus to the page that holds the element.
		/// </summary>
		/// <param name="element">The element that was clicked.</param>
		private void FocusParentPage(IElement element)
		{
			IProjectComponentContainer container;

			Activate();

			if (element is Page)
			{
				((FrameworkElement)element).Focus();
				return;
			}

			container = (IProjectComponentContainer)((IProjectComponent)element).Parent;
			// Walks up the parents until a Page is reached, so every element is expected to have a
			// Page ancestor.
			while (!(container is Page))
			{
				container = (IProjectComponentContainer)((IProjectComponent)container).Parent;
			}

			((FrameworkElement)container).Focus();
		}

		/// <summary>
		/// Gets the container element that new elements are dropped into.
		/// </summary>
		/// <param name="source">The source of the drop.</param>
		/// <returns>The container element, or null if there is none.</returns>
		private static IElement GetContainerElement(object source)
		{
			var frameworkElement = source as FrameworkElement;
			if (frameworkElement == null)
			{
				return null;
			}

			IElement element = (IElement)ElementTreeHelper.GetElement(frameworkElement, false);
			if (element == null)
			{
				return null;
			}

			// Dropping onto a non-container adds to its parent.
			if (!element.IsContainer)
			{
				element = (IElement)((IProjectComponent)element).Parent;
			}

			// Groups are not drop targets, so the drop goes to the group's parent.
			if (element is Group)
			{
				element = (IElement)((IProjectComponent)element).Parent;
			}

			return element;
		}

		/// <summary>
		/// Sets the drop effect for template nodes dragged onto the page.
		/// </summary>
		/// <param name="nodes">The dragged nodes.</param>
		private void SetDropEffect(List<IBaseNode> nodes)
		{
			var page = (Page)Subject;
			// Whether templates may be dropped is decided against the whole page, not the element
			// under the mouse.
			_dropEffect = TemplateUtils.GetDragEffect(nodes, (IProjectComponentContainer)page);
		}

		/// <summary>
		/// Drop the templates one ElementTree > Templates Paste
		/// </summary>
		/// <param name="c">The template nodes to import.</param>
		/// <param name="point">Where the templates were dropped.</param>
		private void DropTemplates(IEnumerable<IBaseNode> c, Point point)
		{
			var errors = new List<ErrorItem>();

			try
			{
				IProjectComponentContainer ppc = _page;
				// Nodes whose Subject is not a Template become null entries in the array.
				var importedNodes = c.Select(n => n.Subject as Template).ToArray();

				// If creating the Template ViewModel throws an exception we need to catch
				// it because it typically means that the Template doesn't exist.
				var importWizard = ImportExportHelper.CreateImportWizardViewModel(ppc, importedNodes);

				// If the Import Wizard can't find a valid import path stop going further.
				if (!importWizard.PrepareImport())
				{
					return;
				}

				ProjectContent[] contents = importWizard.GetAllProjectContents().ToArray();

				HmiPasteCommand cmd = new HmiPasteCommand(ppc, contents, point);

				var documentManager = Locator.Current.GetInstance<IDocumentManager>();
				// The paste runs as a queued command on the current document.
				documentManager.CurrentDocument.Queue.AppendNewCommand(cmd);
			}
			catch (Exception error)
			{
				errors.Add(new ErrorItem(error.Message, error, Cognex.Designer.HMI.IDE.Properties.Resources.ImportError));
			}

			if (errors.Any())
			{
				TemplateUtils.ShowImportErrorDialog(errors);
			}
		}

		/// <summary>
		/// Starts a rubber band selection on an element.
		/// </summary>
		/// <param name="element">The element the selection is drawn on.</param>
		/// <param name="point">The point where the selection starts.</param>
		private void BeginRubberBand(IElement element, Point point)
		{
			// Only one rubber band exists at a time. A second start is ignored until
			// RemoveSelectionAdorner runs.
			if (_selectionAdorner != null)
			{
				return;
			}

			_selectionAdorner = new SelectionAdorner((UIElement)element.Content);
			_selectionAdorner.StartPoint = point;
			AdornerLayer.GetAdornerLayer((Visual)element.Content).Add(_selectionAdorner);
			// EndPoint starts equal to StartPoint, so the region is empty until the mouse moves.
			_selectionAdorner.EndPoint = point;
		}

		/// <summary>
		/// Removes the rubber band selection adorner.
		/// </summary>
		private void RemoveSelectionAdorner()
		{
			if (_selectionAdorner != null)
			{
				var layer = AdornerLayer.GetAdornerLayer(_selectionAdorner.AdornedElement);
				layer.Remove(_selectionAdorner);
				_selectionAdorner = null;
			}
		}

		/// <summary>
		/// Add a new element to the Screen.
		/// </summary>
		/// <param name="host">What we are adding to.</param>
		/// <param name="metadata">The metadata for the thing we are adding.</param>
		/// <param name="initialPoint">The initial point.</param>
		private void AddElement(IElement host, ComponentMetadata metadata, Point initialPoint)
		{
			// Metadata for types that are not elements is silently ignored.
			if (Cognex.Designer.Core.Internal.TypeHelper.IsTypeCompatible(metadata.Type, typeof(IElement)))
			{
				try
				{
					var handle = (string)DevCommands.AddNewElement(host.Handle, metadata, initialPoint.X, initialPoint.Y);

					if (Host.Register.Exists(handle))
					{
						try
						{
							// Ctrl keeps the existing selection and adds the new element to it.
							if (Keyboard.Modifiers != ModifierKeys.Control)
							{
								UIHelper.Selection.ClearSelection();
							}

							UIHelper.Selection.SelectElement(((IElement)Host.Register.GetComponent(handle)));
						}
						catch (InvalidCastException)
						{
							// If we try to access an underlying element which can't be casted into an IElement
							// (i.e. an element group), we ignore it so the casting doesn't cause the designer to crash.
						}
					}
				}
				catch (Exception error)
				{
					var msg = string.Format(Cognex.Designer.HMI.IDE.Properties.Resources.ErrorWhileCreating0Component12, metadata.DisplayName, Environment.NewLine, error.Message);
					_logger.TraceException(msg, error);
					MessageBox.Show(msg, Cognex.Designer.HMI.IDE.Properties.Resources.Error, MessageBoxButton.OK,
						MessageBoxImage.Error, MessageBoxResult.OK);
				}
			}
		}

		/// <summary>
		/// Sets the drop effect for the element under the drag source.
		/// </summary>
		/// <param name="source">The drag source.</param>
		private void SetDragSource(object source)
		{
			IElement dragSource;

			var frameworkElement = (source as FrameworkElement);
			if (frameworkElement == null)
			{
				_dropEffect = DragDropEffects.None;
				return;
			}

			dragSource = (IElement)ElementTreeHelper.GetElement(frameworkElement, false);
			if (dragSource != null && dragSource.IsContainer)
			{
				// Accepting a drag clears the selection, so the new element ends up as the only
				// one selected unless Ctrl is held.
				UIHelper.Selection.ClearSelection();
				_dropEffect = DragDropEffects.All;
			}
			else
			{
				_dropEffect = DragDropEffects.None;
			}
		}
		#endregion

		#region internal methods
		/// <summary>
		/// Pans the UI Editor into a certain direction by tweaking the X and Y coordinates of 
		/// the translate transform by the provided tweak amount.
		/// </summary>
		/// <param name="xAdj">The amount to tweak the X coordinate.</param>
		/// <param name="yAdj">The amount to tweak the Y coordinate.</param>
		internal void AdjustPan(double xAdj, double yAdj)
		{
			translate.X += xAdj;
			translate.Y += yAdj;
		}

		/// <summary>
		/// Scales and centers the content so that it fits within the view.
		/// </summary>
		internal void FitView()
		{
			double contentWidth = contentHost.ActualWidth;
			double contentHeight = contentHost.ActualHeight;
			double hostWidth = topLevelHost.ActualWidth;
			double hostHeight = topLevelHost.ActualHeight;

			double heightRatio = hostHeight / contentHeight;
			double widthRatio = hostWidth / contentWidth;
			// Take the smaller ratio so both dimensions fit, truncated down to one decimal. For
			// example, a host of 900x600 with content of 400x250 gives min(2.4, 2.25) = 2.25,
			// which becomes 2.2.
			double newScale = Math.Truncate(Math.Min(heightRatio, widthRatio) * 10) / 10;

			// Content is only re-centred on an axis where it is larger than the host (ratio < 1).
			// Otherwise that offset stays 0.
			double offsetX = widthRatio < 1 ? hostWidth / 2 - contentWidth / 2 : 0;
			double offsetY = heightRatio < 1 ? hostHeight / 2 - contentHeight / 2 : 0;
			// When the fit ratio is below 0.1, newScale truncates to 0. The divisor is floored at
			// MinScale so the translation never divides by zero.
			double divisor = Math.Max(newScale, MinScale);

			// The translate sits before the scale in the transform group, so host-space offsets
			// are divided by the scale to become content-space offsets.
			translate.X = offsetX / divisor;
			translate.Y = offsetY / divisor;

			CurrentScale = newScale;
		}

		/// <summary>
		/// Resets the zoom to 1:1 and removes any panning.
		/// </summary>
		internal void ResetView()
		{
			CurrentScale = 1;
			translate.X = 0;
			translate.Y = 0;
		}

		/// <summary>
		/// Applies a zoom value, limited to the range from 10% to 600%.
		/// </summary>
		/// <param name="value">The new zoom value.</param>
		internal void SetScale(double value)
		{
			// Changes smaller than half a percent are ignored. CurrentScale's setter still raises
			// its property change even when the value is skipped.
			if (Math.Abs(CurrentScale - value) < 0.005)
			{
				return;
			}

			if (contentHost == null)
			{
				return;
			}

			// Clamp to the range from MinScale to MaxScale. Values that are out of range are
			// corrected here rather than rejected.
			if (value < 0.1)
			{
				value = 0.1;
			}

			if (value > 6)
			{
				value = 6;
			}

			scale.ScaleX = value;
			scale.ScaleY = value;

			// Unhook the slider handler while pushing the value to the zoom control, so the
			// slider's change event does not call back into CurrentScale and apply the scale a
			// second time.
			ZoomControlViewModel.ValueChanged -= Slider_ValueChanged;
			ZoomControlViewModel.SetScaleValue(value);
			ZoomControlViewModel.ValueChanged += Slider_ValueChanged;

			// The scale is stored statically, so every UIEditor instance reports the last scale
			// applied by any of them.
			SharedCurrentScale = value;
		}
		#endregion
	}
}
