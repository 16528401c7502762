using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.IDE.Editors;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Controls.Internal.CustomEventArgs;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.Internal.Controls;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Cognex.Designer.HMI.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using static Cognex.Designer.Core.Internal.Host; using Host = Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Templates.IDE.Internal;
using Page = Cognex.Designer.HMI.Controls.Internal.Page;

namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
	/// <summary>
	/// Interaction logic for UIEditor.xaml
	/// </summary>
	public partial class UIEditor : DocumentEditor
	{
		#region Fields

		private static readonly ILogger logger = LogManager.GetLogger(typeof(UIEditor));

		/// <summary>
		/// Data format of explorer nodes dragged onto the editor
		/// </summary>
		private const string BaseNodeDataFormat = "BaseNodeList";

		/// <summary>
		/// Tool window shown on a double click
		/// </summary>
		private const string DoubleClickToolWindow = "DoubleClickToolWindow";

		private readonly IDocumentManager documentManager;
		private readonly object syncLock = new object();

		private DragDropEffects dragDropEffects;

		Page page;
		bool isLoadedHooked = false;

		private IElement elementToSelectOnLoad;

		enum MouseResponseResult
		{
			None,
			Select,
			Move,
			Rubberband
		}

		enum RubberbandResult
		{
			None,
			Selection,
			Panning
		}

		/// <summary>
		/// The element under the mouse when the right button was pressed
		/// </summary>
		private IElement rootTarget;
		private Point rightClickDownLocation;
		/// <summary>
		/// Last mouse position, used for moving elements and panning the view
		/// </summary>
		private Point lastMousePosition;
		/// <summary>
		/// Time of the last mouse click on the editor, used for detecting double click.
		/// </summary>
		private DateTime mouseDownTime;

		Point lastRightClickUpPositionOnCanvas;

		SelectionAdorner rubberband;

		Cognex.Designer.IDE.Controls.Internal.ToolBoxControl toolBoxControl;

		//ZoomFactor
		private static double _SharedCurrentScale = 1.0;

		private readonly ZoomControlViewModel zoomControlViewModel;


		#endregion

		#region Constructors  
		public UIEditor(IDocumentManager documentManager, IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
			this.documentManager = documentManager;

			// The view model is assigned before InitializeComponent. ZoomControlViewModel raises
			// no change notification, so the DataContext binding must find it already set.
			ZoomControlViewModel zoomVM = new ZoomControlViewModel();
			zoomVM.MinScale = this.MinScale;
			zoomVM.MaxScale = this.MaxScale;
			zoomVM.SliderValue = this.CurrentScale;
			zoomVM.SmallChange = 0.1;
			zoomVM.LargeChange = 0.1;
			this.zoomControlViewModel = zoomVM;
			ZoomControlViewModel.ValueChanged += OnZoomValueChanged;
			ZoomControlViewModel.OnFitZoom += FitView;
			ZoomControlViewModel.OnReset += Reset;
			ZoomControlViewModel.OnZoomIn += ZoomIn;
			ZoomControlViewModel.OnZoomOut += ZoomOut;

			InitializeComponent();
			IconSource = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.HMI.IDE;component/Resources/images/Trend_View.png", UriKind.Relative));
			// handledEventsToo is true, so key presses already handled by child controls still
			// reach the key handler.
			contentHost.AddHandler(UIElement.PreviewKeyDownEvent, new KeyEventHandler(UIEditor_PreviewKeyDown), true);
			LoadUIEditor();
		}


		#endregion

		#region Properties

		/// <summary>
		/// Reads this editor's own scale; the static value keeps the last scale set by any
		/// UIEditor. Only this instance raises PropertyChanged for it.
		/// </summary>
		public double CurrentScale
		{
			get
			{ return scale != null ? scale.ScaleX : SharedCurrentScale; }

			set
			{
				SetScale(value);
				RaisePropertyChanged(nameof(CurrentScale));
			}
		}
		public double MaxScale => 6.0d;

		public double MinScale => 0.1d;

		public static double SharedCurrentScale
		{
			get
			{ return _SharedCurrentScale; }

			private set
			{
				_SharedCurrentScale = value;
			}
		}

		public ZoomControlViewModel ZoomControlViewModel
		{
			get { return zoomControlViewModel; }
		}

		MouseResponseResult MouseResponse { get; set; }
		RubberbandResult RubberbandResponse { get; set; }
		#endregion
		#region Methods  

		/// <summary>
		/// Gets the last right-click position on the canvas.
		/// </summary>
		/// <returns></returns>
		public Point GetLastRightClickUpPositionOnCanvas() => lastRightClickUpPositionOnCanvas;

		/// <summary>
		/// Scrolls to the element in the view.
		/// </summary>
		/// <param name="element">The element.</param>
		public void GoToElement(IElement element)
		{
			elementToSelectOnLoad = element;
			SelectAndCenterElementInView(element);
		}

		public override void Remove()
		{
			lock (syncLock)
			{
				if (toolBoxControl != null)
				{
					toolBoxControl.ComponentAdded -= ToolBoxComponentAdded;
				}
			}

			base.Remove();
		}


		internal void AdjustPan(double xAdj, double yAdj)
		{
			translate.X = translate.X + xAdj;
			translate.Y = translate.Y + yAdj;

		}

		internal void FitView()
		{
			double adjustScale;
			double contentHostWidth = contentHost.ActualWidth;
			double contentHostHeight = contentHost.ActualHeight;
			double availableWidth = topLevelHost.ActualWidth;
			double availableHeight = topLevelHost.ActualHeight;
			double scaleX = availableWidth / contentHostWidth;
			double scaleY = availableHeight / contentHostHeight;
			// Truncation rounds the fit scale down to one decimal so the page never ends up larger
			// than the view. Example: a 950 wide view and 1000 wide content give 0.95, which
			// becomes 0.9.
			double zoomToValue = Math.Truncate((Math.Min(scaleX, scaleY)) * 10) / 10;

			// Action to get the new translation
			double transformRangeX = availableWidth / 2;
			double transformRangeY = contentHostHeight / 2;
			double transformXCoordinates = contentHostWidth / 2;
			double transformYCoordinates = availableHeight / 2;
			double newXTranslate;
			double newYTranslate;

			// Both offsets come out as (available - content) / 2 and are only used when the
			// content is larger than the view. Example: a view 800 high with content 1000 high
			// gives -100.
			if (scaleX < 1)
				newXTranslate = transformRangeX - transformXCoordinates;
			else
				newXTranslate = 0;

			if (scaleY < 1)
				newYTranslate = transformYCoordinates - transformRangeY;
			else
				newYTranslate = 0;

			// A fit value below 0.1 truncates to 0.0, so the divisor is held at MinScale to avoid
			// dividing by zero. The translate is applied before the scale in the transform group,
			// so an offset in view pixels is divided by the scale. Example: an offset of -100 at
			// scale 0.8 becomes -125.
			adjustScale = Math.Max(zoomToValue, MinScale);
			newXTranslate = newXTranslate / adjustScale;
			newYTranslate = newYTranslate / adjustScale;
			// then update translate 
			translate.X = newXTranslate;
			translate.Y = newYTranslate;

			CurrentScale = zoomToValue;

		}



		internal void ResetView()
		{
			// Unlike Reset, this also clears the pan.
			CurrentScale = 1.0;
			translate.X = 0;
			translate.Y = 0;
		}

		protected override void OnActiveSet()
		{
			base.OnActiveSet();
			UIHelper.Selection.SelectPage(page);
			if (elementToSelectOnLoad != null)
			{
				SelectAndCenterElementInView(elementToSelectOnLoad);
			}
		}

		
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();

			if (Subject != null)
			{
				var selection = UIHelper.Selection;
				selection.SelectionChanged += elementSelected;
				page = (Page)Subject;
				page.AllowDrop = true;
				pageBorder.Child = page;
				page.Focus();

				if (logger.IsTraceEnabled)
				{
					logger.Trace("UIEditor for page {0} linked", page.Handle.Name);
				}

				// Linking a page resets the shared scale, which other editors read as well.
				CurrentScale = 1.0;
			}
			else
			{
				pageBorder.Child = null;
				// This detaches the whole view tree from the host, not only the page.
				topLevelHost.Child = null;
				var selection = UIHelper.Selection;
				selection.ClearSelection();

				if (page != null)
				{
					if (logger.IsTraceEnabled)
					{
						logger.Trace(" UIEditor Page unlinked", page.Handle.Name);
					}

					page.AllowDrop = false;
					page = null;
				}

				selection.SelectionChanged -= elementSelected;
			}
		}

		/// <summary>
		/// Hooks the Loaded event once.
		/// </summary>
		private void LoadUIEditor()
		{
			if (isLoadedHooked)
				return;

			isLoadedHooked = true;
			Loaded += OnLoaded;
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			lock (syncLock)
			{
				// Loaded can fire more than once in WPF, so the handler is removed before it is
				// added again to avoid duplicate ComponentAdded calls.
				if (toolBoxControl != null)
				{
					toolBoxControl.ComponentAdded -= ToolBoxComponentAdded;
				}

				toolBoxControl = (Cognex.Designer.IDE.Controls.Internal.ToolBoxControl)Provider.GetOrCreateToolboxEdit();
				toolBoxControl.ComponentAdded += ToolBoxComponentAdded;
				SelectAndCenterElementInView(elementToSelectOnLoad);
			}
		}

		private void OnPageDragStart(List<IBaseNode> dragSubject)
		{
			var currentPage = (Page)Subject;
			dragDropEffects = TemplateUtils.GetDragEffect(dragSubject, currentPage);
		}

		private void OnDrop(IEnumerable<IBaseNode> dragNodes, Point point)
		{
			List<ErrorItem> errorList = new List<ErrorItem>();

			try
			{
				IProjectComponentContainer project = this.page;

				var templates = dragNodes.Select(n => n.Subject as Template).ToArray();
				var wizardVM = ImportExportHelper.CreateImportWizardViewModel(project, templates);
				// The modal wizard return false if the user cancels or any other error, so we can stop the paste process
				if (!wizardVM.PrepareImport())
					return;

				// The user has selected all the content to be imported from the wizard.
				var allContent = wizardVM.GetAllProjectContents().ToArray();
				// Create a Paste command for the dropped point, then get the command manager and append the command
				var pasteCommand = new HmiPasteCommand(project, allContent, point);
				var docManager = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>();
				docManager.CurrentDocument.Queue.AppendNewCommand(pasteCommand);
			}
			catch (Exception ex)
			{
				errorList.Add(new ErrorItem(ex.Message, ex, Cognex.Designer.HMI.IDE.Properties.Resources.ImportError));
			}

			// Errors are shown after the try, so a failing import still reports through the
			// dialog.
			if (errorList.Any())
				TemplateUtils.ShowImportErrorDialog(errorList);
		}

		/// <summary>
		/// Removes the rubberband adorner, if any.
		/// </summary>
		private void ClearAdorner()
		{
			if (rubberband != null)
			{
				AdornerLayer.GetAdornerLayer(rubberband.AdornedElement).Remove(rubberband);
				rubberband = null;
			}
		}

		private void UIEditor_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			UIHelper.KeyHandler.ProcessKeyPress(e.Key, Keyboard.Modifiers, e);
		}

		private void CreateOrUpdateRubberbandAdorner(IElement parentContent, Point startPoint)
		{
			if (rubberband != null)
			{
				return;
			}

			rubberband = new SelectionAdorner((UIElement)parentContent.Content);
			rubberband.StartPoint = startPoint;
			AdornerLayer.GetAdornerLayer((Visual)parentContent.Content).Add(rubberband);

			// The end point starts at the start point, so the first rectangle is empty until the
			// mouse moves.
			rubberband.EndPoint = startPoint;
		}

		private void SelectAndCenterElementInView(IElement element)
		{
			if (element == null)
			{
				return;
			}

			if (this.IsLoaded)
			{
				try
				{
					UIHelper.Selection.ClearSelection();
					// For a page only the selection is cleared. The finally block still drops the
					// pending element.
					if (element is Page)
					{
						return;
					}
					// This is the element centre in page coordinates. Example: X 100 and width 50
					// give 125. With contentHost 800 wide, translate.X becomes 275.
					double x = element.X + (element.Width / 2);
					double y = element.Y + (element.Height / 2); 
					translate.X = -x + (contentHost.ActualWidth / 2);
					translate.Y = -y + (contentHost.ActualHeight / 2);
					CurrentScale = 2.00;
					UIHelper.Selection.SelectElement(element);
				}
				finally
				{
					// The pending element is kept while the editor is not loaded. OnLoaded and
					// OnActiveSet retry it and clear it here.
					elementToSelectOnLoad = null;
				}
			}
		}

		/// <summary>
		/// Activates the editor and focuses the page that holds the given element
		/// </summary>
		private void FocusParentPage(IElement item)
		{
			base.Activate();

			if (item is Page)
			{
				((FrameworkElement)item).Focus();
				return;
			}

			IProjectComponentContainer parent = ((IProjectComponent)item).Parent;
			// The loop has no other exit, so every non-page item passed in must have a Page
			// ancestor.
			while (!(parent is Page))
			{
				parent = ((IProjectComponent)parent).Parent;
			}

			((FrameworkElement)parent).Focus();
		}

		/// <summary>
		/// Finds the element that is affected by a mouse or drag event on the given object
		/// </summary>
		private static IElement FindElement(object obj)
		{
			var uiElement = obj as FrameworkElement;

			//Source must be an element within the content, ie page
			if (uiElement == null)
				return null;

			var retVal = ElementTreeHelper.GetElement(uiElement, false);
			if (retVal == null)
				return null;

			// Elements that are no containers are handled by their parent
			if (!retVal.IsContainer)
			{
				retVal = (IElement)((IProjectComponent)retVal).Parent;
			}

			// A group is handled by its parent
			if (retVal is Group)
			{
				retVal = (IElement)((IProjectComponent)retVal).Parent;
			}

			return retVal;
		}

		private void OnDragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
			{
				UpdateDragDropEffects(e.Source);
			}
			else if (e.Data.GetDataPresent(BaseNodeDataFormat))
			{
				var dragNodes = DropDataFormat.GetBaseNodeList(e.Data);
				OnPageDragStart(dragNodes);
			}
			else
			{
				dragDropEffects = DragDropEffects.None;
			}

			// The effect decided on entry is stored and reused by page_DragOver for the whole
			// drag.
			e.Effects = dragDropEffects;
		}

		/// <summary>
		/// Allows dropping components only onto container elements
		/// </summary>
		private void UpdateDragDropEffects(object source)
		{
			var item = source as FrameworkElement;
			if (item != null)
			{
				var element = ElementTreeHelper.GetElement(item, false);
				if (element != null && element.IsContainer)
				{
					dragDropEffects = DragDropEffects.All;
				}
				else
				{
					dragDropEffects = DragDropEffects.None;
				}
			}
			else
			{
				dragDropEffects = DragDropEffects.None;
			}
		}

		private void page_DragOver(object sender, DragEventArgs e)
		{
			e.Effects = dragDropEffects;
			e.Handled = true;
		}

		/// <summary>
		/// On the drop event, add the dropped item to the project if it's not already in the project
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void page_Drop(object sender, DragEventArgs e)
		{
			var target = FindElement(e.Source);
			if (target == null)
				return;

			// The drop point is relative to the container found for the drop, not to the page;
			// templates, pasted into the page, take the page-relative point.
			var point = e.GetPosition((IInputElement)target);

			if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
			{
				var metaData = (ComponentMetadata)e.Data.GetData(typeof(ComponentMetadata));
				AddElement(target, metaData, point);
			}
			else if (e.Data.GetDataPresent(BaseNodeDataFormat))
			{
				//pass in list of explorer items, and drop point
				var dragNodes = DropDataFormat.GetBaseNodeList(e.Data);
				OnDrop(dragNodes, e.GetPosition((IInputElement)page));
			}
		}

		private void AddElement(IElement element, ComponentMetadata metaData, Point p)
		{
			if (!TypeHelper.IsTypeCompatible(metaData.Type, typeof(IElement), false))
				return;

			try
			{
				var objPath = DevCommands.AddNewElement(element.Handle, metaData, p.X, p.Y);
				if (Register.Exists(objPath))
				{
					try
					{
						// Holding down the CTRL key prevents the previous selection for being cleared
						if (Keyboard.Modifiers != ModifierKeys.Control)
							UIHelper.Selection.ClearSelection();

						UIHelper.Selection.SelectElement((IElement)Register.GetComponent(objPath));
					}
					catch (InvalidCastException e)
					{
						logger.DebugException("Error while trying to set selection", e);
					}
				}
			}
			catch (Exception ex)
			{
				var message = $"{"Component " + metaData.DisplayName + " has been modified and cannot be added.\r\n" + Environment.NewLine + ex.Message}";
				logger.TraceException(message, ex);
				MessageBox.Show($"{string.Format(Cognex.Designer.HMI.IDE.Properties.Resources.ErrorWhileCreating0Component12, metaData.DisplayName, Environment.NewLine, ex.Message)}",
								Cognex.Designer.HMI.IDE.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
			}
		}

		private void ToolBoxComponentAdded(object sender, ToolBoxComponentAddedEventArgs e)
		{
			UIHelper.Selection.ClearSelection();

			var metaData = e.Component as ComponentMetadata;

			if (metaData != null)
			{
				// Components added from the toolbox are placed at the page centre.
				DevCommands.AddNewElement(page.Handle, metaData, page.Width / 2, page.Height / 2);
			}
		}

		/// <summary>
		/// Left mouse button down, used for selecting and grabbing controls or starting a rubberband selection. 
		/// </summary>
		private void PageEditorMouseDown(object sender, MouseButtonEventArgs e)
		{
			// The original source to for the click event.  We use it to find the clicked element
			var sourceItem = e.OriginalSource as FrameworkElement;
			if (sourceItem == null)
			{
				return;
			}

			IElement elementClicked = ElementTreeHelper.GetElement(sourceItem, false);
			if (elementClicked == null)
			{
				// A tag of -1 marks content that does not react to the mouse
				if (object.Equals(sourceItem.Tag, -1))
					return;

				//We clicked on the page and not an element
				elementClicked = (IElement)Subject;
			}

			//When the page was clicked, use the top-most control under the mouse
			Page mousePage = elementClicked as Page;
			if (mousePage != null)
			{
				int maxZIndex = int.MinValue;
				foreach (var child in mousePage.ChildElements)
				{
					var control = child as GraphicControl;
					// Starting at int.MinValue lets any ZOrder win the first time. On equal ZOrder
					// the earlier child keeps the hit.
					if (control != null && control.ContainsPoint(e.GetPosition(mousePage)) && control.ZOrder > maxZIndex)
					{
						maxZIndex = control.ZOrder;
						elementClicked = control;
					}
				}
			}

			e.MouseDevice.Capture((IInputElement)elementClicked.Content);
			e.Handled = true;
			FocusParentPage(elementClicked);
			lastMousePosition = e.GetPosition(page);
			e.MouseDevice.Capture((IInputElement)elementClicked.Content);

			// Ctrl-clicking a selected element only removes it and starts no rubberband or move.
			if (UIHelper.Selection.Multiple.Contains(elementClicked))
			{
				// Holding down the CTRL key toggles the selection
				if (Keyboard.Modifiers == ModifierKeys.Control)
				{
					UIHelper.Selection.RemoveSelection(elementClicked);
					return;
				}
			}
			else if (Keyboard.Modifiers != ModifierKeys.Control)
			{
				UIHelper.Selection.ClearSelection();
			}

			//Clicking on the page or holding down SHIFT starts a rubberband selection
			if (elementClicked is Page || Keyboard.Modifiers == ModifierKeys.Shift)
			{
				MouseResponse = MouseResponseResult.Rubberband;
				// The start point is in the coordinates of the clicked content, which the adorner
				// is attached to.
				CreateOrUpdateRubberbandAdorner(elementClicked, e.GetPosition((IInputElement)elementClicked.Content));
				return;
			}

			MouseResponse = MouseResponseResult.Select;
			UIHelper.Selection.SelectElement(elementClicked);
		}

		/// <summary>
		/// Mouse movement, used for moving controls, drawing the rubberband and panning the view
		/// </summary>
		private void PageEditorMouseMove(object sender, MouseEventArgs e)
		{
			var target = e.OriginalSource as FrameworkElement;
			// This matches only a boxed int -1 in Tag.
			if (target != null && object.Equals(target.Tag, -1))
			{
				return;
			}

			e.Handled = true;

			// The button states are checked on every move, so a stale Move, Rubberband or Panning
			// mode is cleared even if the button-up event never arrived here.
			if (e.LeftButton != MouseButtonState.Pressed)
			{
				MouseResponse = MouseResponseResult.None;
			}

			if (e.RightButton != MouseButtonState.Pressed)
			{
				RubberbandResponse = RubberbandResult.None;
			}

			var position = e.GetPosition(page);
			var offset = lastMousePosition - position;

			switch (MouseResponse)
			{
				case MouseResponseResult.Select:
					// Start moving only once the mouse went beyond the system drag distance
					if (Math.Abs(offset.X) >= SystemParameters.MinimumHorizontalDragDistance ||
						Math.Abs(offset.Y) >= SystemParameters.MinimumVerticalDragDistance)
					{
						MouseResponse = MouseResponseResult.Move;
					}
					break;
				case MouseResponseResult.Move:
					// A Move command is only issued for a non-zero offset. The reference point is
					// advanced only after a move, so each command carries the distance since the
					// previous one.
					if (offset.LengthSquared > 0)
					{
						DevCommands.Move(UIHelper.Selection.Multiple, new Point(offset.X, offset.Y));
						lastMousePosition = position;
					}
					break;
				case MouseResponseResult.Rubberband:
					if (rubberband != null)
					{
						rubberband.EndPoint = e.GetPosition(rubberband.AdornedElement);
						rubberband.Update();
					}
					break;
			}

			if (RubberbandResponse != RubberbandResult.Panning)
			{
				return;
			}

			// While panning, lastMousePosition holds topLevelHost coordinates, while a left-button
			// drag keeps it in page coordinates. Both share the field, so only one mode should be
			// active at a time.
			var hostPosition = e.GetPosition(topLevelHost);
			var delta = lastMousePosition - hostPosition;
			lastMousePosition = hostPosition;

			// Ignore jumps of the mouse position
			if (Math.Abs(delta.X) > 100 || Math.Abs(delta.Y) > 100)
			{
				return;
			}

			// The translate is applied before the scale, so a mouse delta in host pixels is
			// divided by the scale to move the page by the same on-screen distance.
			translate.X -= delta.X / scale.ScaleX;
			translate.Y -= delta.Y / scale.ScaleY;
		}

		private void PageEditorMouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			rightClickDownLocation = lastMousePosition = e.GetPosition(topLevelHost);
			e.MouseDevice.Capture(topLevelHost);
			RubberbandResponse = RubberbandResult.Panning;
			e.Handled = true;

			var sourceItem = e.OriginalSource as FrameworkElement;
			if (sourceItem == null)
			{
				return;
			}

			rootTarget = ElementTreeHelper.GetElement(sourceItem, false);
			if (rootTarget == null)
			{
				return;
			}

			// Keep the selection when right-clicking one of the selected elements
			if (!UIHelper.Selection.Multiple.Contains(rootTarget))
			{
				UIHelper.Selection.ClearSelection();
			}

			UIHelper.Selection.SelectElement(rootTarget);
		}

		private void PageEditorMouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
			e.MouseDevice.Capture(null);
			RubberbandResponse = RubberbandResult.None;

			if (rootTarget == null)
				return;

			//Only show the menu if the mouse did not move since the button went down
			var v = rightClickDownLocation - e.GetPosition(topLevelHost);
			// A squared distance over 1 means the right button was used for panning, so no context
			// menu opens.
			if (v.LengthSquared > 1)
				return;

			var selection = new List<ElementNode>();
			selection.AddRange(UIHelper.Selection.Multiple.Select(element => new ElementNode(element)));

			//if nothing was selected, use the page
			if (!selection.Any())
			{
				selection.Add(new ElementNode(page));
			}

			var menu = ContextMenuProvider.CreateMenu(selection.ToArray());
			if (menu == null)
				return;

			//remember this position for later use (on the paste).
			lastRightClickUpPositionOnCanvas = e.GetPosition(pageBorder);

			menu.PlacementTarget = (UIElement)rootTarget.Content;
			menu.IsOpen = true;
		}

		private void PageEditorMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (MouseResponse == MouseResponseResult.Rubberband && rubberband != null)
			{
				Rect bounds;
				IElement elementTarget = rubberband.AdornedElement as IElement;
				if (elementTarget == null)
				{
					elementTarget = ((FrameworkElement)rubberband.AdornedElement).Tag as IElement;
				}

				// Rubberband bounds must be in the coordinates of a container. For a
				// non-container, the points are translated into the parent's content.
				if (elementTarget.IsContainer)
				{
					bounds = new Rect(rubberband.StartPoint, rubberband.EndPoint);
				}
				else
				{
					elementTarget = (IElement)((IProjectComponent)elementTarget).Parent;
					var p1 = rubberband.AdornedElement.TranslatePoint(rubberband.StartPoint, (UIElement)elementTarget.Content);
					var p2 = rubberband.AdornedElement.TranslatePoint(rubberband.EndPoint, (UIElement)elementTarget.Content);
					bounds = new Rect(p1, p2);
				}

				// Small rubberbands are not treated as a selection
				if (bounds.Width > 25 && bounds.Height > 25)
				{
					ElementTreeHelper.SelectControlsWithRegion(elementTarget, bounds);
				}
			}
			else
			{
				// A left-button release outside a rubberband within 500 ms of the previous such
				// release counts as a double click. The time is stored on release, not on press.
				// It is reset after a double click too, so a third quick click also opens the tool
				// window.
				var timeSpan = DateTime.Now - mouseDownTime;
				if (timeSpan.TotalMilliseconds < 500)
				{
					documentManager.ShowToolWindow(DoubleClickToolWindow);
				}

				mouseDownTime = DateTime.Now;
			}

			e.MouseDevice.Capture(null);
			ClearAdorner();
			MouseResponse = MouseResponseResult.None;
		}

		private void OnMouseWheel(object sender, MouseWheelEventArgs e)
		{
			// A wheel notch reports 120, so each notch changes the scale by 0.1.
			CurrentScale += (e.Delta / 1200.0);
		}

		void elementSelected(object sender, EventArgs e)
		{
			// The position editor only works on a single element, so a multiple selection clears
			// it.
			if (UIHelper.Selection.Multiple.Length > 1)
			{
				positionEditor.SelectedElement = null;
				return;
			}

			positionEditor.SelectedElement = UIHelper.Selection.Single ?? UIHelper.Selection.CurrentPage;
		}

		#endregion
		#region Page Editing

		/// <summary>
		/// Zooms in one step
		/// </summary>
		void ZoomIn(object sender, RoutedEventArgs e)
		{
			// Steps are 0.1 below 1 and 0.25 from 1 upward. Example: 0.9 goes to 1.0, then 1.25.
			// ZoomOut mirrors this, so 1.25 returns to 1.0, then 0.9.
			CurrentScale = CurrentScale < 1 ? CurrentScale + 0.10 : CurrentScale + 0.25;
		}

		/// <summary>
		/// Zoom out function
		/// </summary>
		void ZoomOut(object sender, RoutedEventArgs e)
		{
			CurrentScale = CurrentScale > 1 ? CurrentScale - 0.25 : CurrentScale - 0.10;
		}

		/// <summary>
		/// Fits the page into the view
		/// </summary>
		void FitView(object sender, RoutedEventArgs e)
		{
			FitView();
		}



		void Reset(object sender, RoutedEventArgs e)
		{
			CurrentScale = 1.0;
		}

		private void OnZoomValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			double newScale = zoomControlViewModel.CalculateZoomValue(CurrentScale, e.NewValue - e.OldValue > 0, e.NewValue - e.OldValue);
			CurrentScale = newScale;
		}
		#endregion

	}
}
