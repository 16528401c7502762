namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Documents;
  using System.Windows.Input;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Editor.Modes;
  using Cognex.Designer.HMI.Controls;
  using Cognex.Designer.HMI.Controls.Internal;
  using Cognex.Designer.HMI.IDE.Commands;
  using Cognex.Designer.HMI.IDE.Editors;
  using Cognex.Designer.HMI.Internal;
  using Cognex.Designer.IDE.Controls.Internal;
  using Cognex.Designer.IDE.Controls.Internal.CustomEventArgs;
  using Cognex.Designer.IDE.Documents;
  using Cognex.Designer.IDE.Explorer;
  using Cognex.Designer.IDE.Internal;
  using Cognex.Designer.IDE.Internal.Controls;
  using Cognex.Designer.IDE.Internal.Templating;
  using Cognex.Designer.Templates.IDE.Internal;
  using Cognex.Designer.Templates.IDE.Internal.ViewModel;
  using Cognex.Designer.UI.Utils;
  using Cognex.Diagnostics.Logging;
  using Cognex.ServiceLocator;
  using Page = Cognex.Designer.HMI.Controls.Internal.Page;

  /// <summary>
  /// Document editor for user interface pages.
  /// </summary>
  public partial class UIEditor : DocumentEditor
  {
    #region Static Fields and Constants

    /// <summary>
    /// Enumeration of the possible actions of the left mouse button.
    /// </summary>
    private enum CAPTURE
    {
      None = 0,
      Select = 1,
      Move = 2,
      Rubberband = 3
    }

    /// <summary>
    /// Static instance of the log manager.
    /// </summary>
    private static readonly ILogger TRACE = LogManager.GetLogger(typeof(UIEditor));

    /// <summary>
    /// Static field to store the zoom value shared by all the editors.
    /// </summary>
    private static double sharedCurrentScale = 1d;

    #endregion

    #region Fields

    /// <summary>
    /// The <see cref="IDocumentManager"/> being edited.
    /// </summary>
    private readonly IDocumentManager documentManager;

    private readonly object sync;

    /// <summary>
    /// The drop drag effects of the objects being dragged over this component.
    /// </summary>
    private DragDropEffects dropDragEffects;

    /// <summary>
    /// The page object, if the editor is currently editing a UI page.
    /// This property will be <see langword="null"/> if the document is not editing a UI page.
    /// </summary>
    private Page editorPage;

    /// <summary>
    /// A value indicating whether the handler of the loaded event has been registered.
    /// </summary>
    private bool needToReloadUponLoad;

    /// <summary>
    /// The element to navigate to once the editor is available.
    /// </summary>
    private IElement pendingElement;

    /// <summary>
    /// The element in right click operation.
    /// </summary>
    private IElement rightClickElement;

    /// <summary>
    /// The position where the right mouse button was last pressed.
    /// </summary>
    private Point mouseDownPoint;

    /// <summary>
    /// The last mouse position processed while moving elements or panning.
    /// </summary>
    private Point previousMousePoint;

    /// <summary>
    /// Gets or sets the time of the last mouse click.
    /// </summary>
    private DateTime lastClick;

    /// <summary>
    /// Zero-location of the last right click that the editor processed.
    /// </summary>
    private Point lastRightClick;

    /// <summary>
    /// The rubber band selection adorner.
    /// </summary>
    private SelectionAdorner selectionAdorner;

    /// <summary>
    /// The toolbox control.
    /// </summary>
    private ToolBoxControl toolbox;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="UIEditor"/> class.
    /// </summary>
    /// <param name="documentManager">
    /// The document manager. May not be <see langword="null" />.
    /// </param>
    /// <param name="modeProvider">
    /// The mode provider. May not be <see langword="null" />.
    /// </param>
    public UIEditor(IDocumentManager documentManager, IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
      this.sync = new object();
      this.documentManager = documentManager;
      // The view model starts with the shared zoom, so a new editor shows the current shared
      // value.
      this.ZoomControlViewModel = new ZoomControlViewModel { MinScale = this.MinScale, MaxScale = this.MaxScale, SliderValue = this.CurrentScale, SmallChange = 0.1, LargeChange = 0.1 };
      this.ZoomControlViewModel.ValueChanged += this.ViewModelZoomChanged;
      this.ZoomControlViewModel.OnFitZoom += this.ViewModelOnFitZoom;
      this.ZoomControlViewModel.OnReset += this.ViewModelOnReset;
      this.ZoomControlViewModel.OnZoomIn += this.ViewModelOnZoomIn;
      this.ZoomControlViewModel.OnZoomOut += this.ViewModelOnZoomOut;
      this.InitializeComponent();
      this.IconSource = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.HMI.IDE;component/Images/HMIDesigner_16x.png", UriKind.Relative));
      // handledEventsToo is true, so keys are processed even when a child control has already
      // handled them.
      this.contentHost.AddHandler(PreviewKeyDownEvent, new KeyEventHandler(this.OnKeyDown), true);
      this.RegisterLoadedHandler();
    }

    #endregion

    #region Enumerations

    /// <summary>
    /// Panning state of the view.
    /// </summary>
    private enum PAN
    {
      None = 0,
      Panning = 2
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the zoom Value.
    /// </summary>
    public double CurrentScale
    {
      // Reads this editor's own transform; the static value keeps the last scale set by any
      // editor.
      get
      {
        return this.scale != null ? this.scale.ScaleX : sharedCurrentScale;
      }

      set
      {
        // SetScale can ignore or clamp the value. PropertyChanged is still raised with the
        // requested value, and bindings then read back the clamped shared value.
        this.SetScale(value);
        this.RaisePropertyChanged(nameof(this.CurrentScale));
      }
    }

    /// <summary>
    /// Gets the maximum Value of the Zoom Scale.
    /// </summary>
    public double MaxScale
    {
      get
      {
        return 6;
      }
    }

    /// <summary>
    /// Gets the minimum Value of the Zoom Scale.
    /// </summary>
    public double MinScale
    {
      get
      {
        return 0.1;
      }
    }

    /// <summary>
    /// Gets the current zoom scale shared across instances.
    /// </summary>
    public static double SharedCurrentScale
    {
      get
      {
        return sharedCurrentScale;
      }

      private set
      {
        sharedCurrentScale = value;
      }
    }

    /// <summary>
    /// Gets the zoom control view model.
    /// </summary>
    public ZoomControlViewModel ZoomControlViewModel { get; }

    #endregion

    #region Non-Public Properties

    /// <summary>
    /// Gets or sets the mouse action selected by the user.
    /// </summary>
    private CAPTURE MouseCapture
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the panning state of the view.
    /// </summary>
    private PAN PanAction
    {
      get;
      set;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Gets the last right click mouse position where the right click up event happened.
    /// </summary>
    /// <returns>A canvas space mouse position.</returns>
    public Point GetLastRightClickUpPositionOnCanvas()
    {
      return this.lastRightClick;
    }

    /// <summary>
    /// Goes to the element indicated.
    /// </summary>
    /// <param name="element">
    /// The element to go to.
    /// </param>
    public void GoToElement(IElement element)
    {
      // Stored first so that if the editor is not loaded yet, navigation is retried when it loads
      // or becomes active.
      this.pendingElement = element;
      this.SelectElement(element);
    }

    /// <summary>
    /// Removes the editor and detaches it from the toolbox.
    /// </summary>
    public override void Remove()
    {
      // Holds the same lock as OnControlLoaded so that detaching and attaching the toolbox handler
      // cannot overlap.
      object lockObject = this.sync;
      lock (lockObject)
      {
        if (this.toolbox != null)
        {
          this.toolbox.ComponentAdded -= this.OnToolComponentAdded;
        }
      }

      base.Remove();
    }

    #endregion

    #region Non-Public Methods

    /// <summary>
    /// Adjusts the scrollbars' values so the translate transform is updated when zooming.
    /// </summary>
    /// <param name="xAdjustment">X-axis adjustment.</param>
    /// <param name="yAdjustment">Y-axis adjustment.</param>
    internal void AdjustPan(double xAdjustment, double yAdjustment)
    {
      this.translate.Y += yAdjustment;
      this.translate.X += xAdjustment;
    }

    /// <summary>
    /// Zooms between the page and the contend host to update the layout.
    /// </summary>
    internal void FitView()
    {
      // Fits the content host inside the visible host. The zoom is the smaller of the two ratios,
      // truncated to one decimal. For example, ratios of 0.87 and 1.3 give 0.8.
      double xTotalZoom;
      double yTotalZoom;

      double contentHoserWidth = this.contentHost.ActualWidth;
      double contentHoserHeight = this.contentHost.ActualHeight;

      double topLevelHostWidth = this.topLevelHost.ActualWidth;
      double topLevelHostHeight = this.topLevelHost.ActualHeight;

      yTotalZoom = topLevelHostHeight / contentHoserHeight;

      xTotalZoom = topLevelHostWidth / contentHoserWidth;

      double finalScaleValue = Math.Truncate(Math.Min(yTotalZoom, xTotalZoom) * 10) / 10;

      double topLevelHostWidthCenter = topLevelHostWidth / 2;

      double topLevelHostHeightCenter = topLevelHostHeight / 2;

      double contentHoserWidthCenter = contentHoserWidth / 2;

      double contentHoserHeightCenter = contentHoserHeight / 2;

      double xOffset;
      double yOffset;

      // An offset is computed only on an axis where the content is larger than the host, to center
      // it there. On other axes the content stays at its origin.
      if (xTotalZoom < 1)
      {
        xOffset = topLevelHostWidthCenter - contentHoserWidthCenter;
      }
      else
      {
        xOffset = 0;
      }

      if (yTotalZoom < 1)
      {
        yOffset = topLevelHostHeightCenter - contentHoserHeightCenter;
      }
      else
      {
        yOffset = 0;
      }

      // The translate transform sits before the scale in the TransformGroup, so offsets are in
      // unscaled units and are divided by the scale. A ratio below 0.1 truncates to 0, so the
      // divisor is floored at MinScale to avoid dividing by zero. SetScale then raises such a 0 to
      // 0.1.
      double divisor = Math.Max(finalScaleValue, this.MinScale);
      xOffset /= divisor;
      yOffset /= divisor;

      this.translate.X = xOffset;
      this.translate.Y = yOffset;

      // The scale is set after the translation, so SetScale and the view model see the final
      // layout.
      this.CurrentScale = finalScaleValue;
    }

    /// <summary>
    /// Resets the view to its default values.
    /// </summary>
    internal void ResetView()
    {
      this.CurrentScale = 1;
      this.translate.X = 0;
      this.translate.Y = 0;
    }

    /// <summary>
    /// Set the page layout internal value in order to update the zoom control.
    /// </summary>
    /// <param name="value">The new value.</param>
    internal void SetScale(double value)
    {
      // Changes under 0.005 are ignored. This also stops the zoom view model from echoing a value
      // straight back into this method.
      if (Math.Abs(this.CurrentScale - value) < 0.005 && this.scale != null && Math.Abs(this.scale.ScaleX - value) < 0.005)
      {
        return;
      }

      // Before InitializeComponent runs there is no visual tree to scale, so the shared value
      // stays as it is.
      if (this.contentHost == null)
      {
        return;
      }

      // Same range as MinScale and MaxScale. For example, 7 becomes 6.0 and 0.05 becomes 0.1.
      if (value < 0.1)
      {
        value = 0.1;
      }
      else if (value > 6.0)
      {
        value = 6.0;
      }

      this.scale.ScaleX = value;

      this.scale.ScaleY = value;

      // The handler is detached while the view model is updated. Otherwise SetScaleValue would
      // raise ValueChanged, which calls back into CurrentScale and SetScale.
      this.ZoomControlViewModel.ValueChanged -= this.ViewModelZoomChanged;
      this.ZoomControlViewModel.SetScaleValue(value);
      this.ZoomControlViewModel.ValueChanged += this.ViewModelZoomChanged;
      // The shared value is written last, after the transform and the view model agree on the
      // clamped value.
      sharedCurrentScale = value;
    }

    /// <summary>
    /// Activates the editor view.
    /// </summary>
    protected override void OnActiveSet()
    {
      base.OnActiveSet();
      // The page is selected before the pending element, so the later selection replaces it.
      UIHelper.Selection.SelectPage(this.editorPage);
      this.SelectElement(this.pendingElement);
    }

    /// <summary>
    /// Reloads the layout of the UIEditor.
    /// </summary>
    protected override void OnSubjectChanged()
    {
      base.OnSubjectChanged();
      // With no subject, the page is detached and the selection handler is removed, so the old
      // page no longer feeds the position editor.
      if (this.Subject == null)
      {
        this.pageBorder.Child = null;
        this.topLevelHost.Child = null;
        UIHelper.Selection.ClearSelection();
        if (this.editorPage != null)
        {
          if (TRACE.IsTraceEnabled)
          {
            TRACE.Trace("Cleared page frame for old subject {0} ", this.editorPage.Handle.Name);
          }

          this.editorPage.AllowDrop = false;
          this.editorPage = null;
        }

        UIHelper.Selection.SelectionChanged -= this.OnSelectionChanged;
        return;
      }

      // The subject is cast to Page, so only pages can be edited here.
      UIHelper.Selection.SelectionChanged += this.OnSelectionChanged;
      this.editorPage = (Page)this.Subject;
      this.editorPage.AllowDrop = true;
      this.pageBorder.Child = this.editorPage;
      this.editorPage.Focus();
      if (TRACE.IsTraceEnabled)
      {
        TRACE.Trace("Loaded page frame for {0} ", this.editorPage.Handle.Name);
      }

      // A new subject starts at 100% zoom, and this also resets the zoom shared with other
      // editors.
      this.CurrentScale = 1.0;
    }

    /// <summary>
    /// Gets the container element that receives a drop on the given source.
    /// </summary>
    /// <param name="source">The source of the drag event.</param>
    /// <returns>The target element, or <see langword="null"/> if there is none.</returns>
    private static IElement GetDropTargetElement(object source)
    {
      // Drops on a non-container go to its parent, and drops on a Group go one level higher.
      // Returns null when the source does not belong to an element.
      FrameworkElement frameworkElement = source as FrameworkElement;
      if (frameworkElement == null)
      {
        return null;
      }

      IElement element = ElementTreeHelper.GetElement(frameworkElement, false);
      if (element == null)
      {
        return null;
      }

      if (!element.IsContainer)
      {
        element = (IElement)element.Parent;
      }

      if (element is Group)
      {
        element = (IElement)element.Parent;
      }

      return element;
    }

    /// <summary>
    /// Initializes the drag effects for a drag operation carrying explorer nodes.
    /// </summary>
    /// <param name="nodes">The selected items.</param>
    private void FillInDragDropEffects(List<IBaseNode> nodes)
    {
      IProjectComponentContainer container = (Page)this.Subject;
      this.dropDragEffects = TemplateUtils.GetDragEffect(nodes, container);
    }

    /// <summary>
    /// Initializes the drag effects for a drag operation carrying a component.
    /// </summary>
    /// <param name="source">The source of the drag event.</param>
    private void FillInComponentDragDropEffects(object source)
    {
      FrameworkElement frameworkElement = source as FrameworkElement;
      if (frameworkElement == null)
      {
        this.dropDragEffects = DragDropEffects.None;
        return;
      }

      IElement element = ElementTreeHelper.GetElement(frameworkElement, false);
      if (element == null)
      {
        this.dropDragEffects = DragDropEffects.None;
        return;
      }

      // Components can only be dropped onto containers. Anything else shows no drop effect.
      this.dropDragEffects = element.IsContainer ? DragDropEffects.All : DragDropEffects.None;
    }

    /// <summary>
    /// Imports and deploys selected templates to the active HMI page.
    /// </summary>
    /// <param name="nodes">All selected nodes.</param>
    /// <param name="dropPoint">The point to drop the deployed template.</param>
    private void ImportAndDeployTemplate(IEnumerable<IBaseNode> nodes, Point dropPoint)
    {
      List<ErrorItem> errors = new List<ErrorItem>();
      try
      {
        // show wizard to edit templates before import
        IProjectComponentContainer activePage = this.editorPage;
        // Nodes that are not templates become null entries. The wizard gets the whole array.
        Template[] templates = nodes.Select((IBaseNode n) => n.Subject as Template).ToArray();
        TemplateImportWizardViewModel viewModel = ImportExportHelper.CreateImportWizardViewModel(activePage, templates);
        // The import stops silently if the wizard's preparation is declined.
        if (!viewModel.PrepareImport())
        {
          return;
        }

        ProjectContent[] projectContents = viewModel.GetAllProjectContents().ToArray();

        HmiPasteCommand pasteCommand = new HmiPasteCommand(activePage, projectContents, dropPoint);

        // deploy to the active page
        Locator.Current.GetInstance<IDocumentManager>(null)
        .CurrentDocument.Queue.AppendNewCommand(pasteCommand);
      }
      catch (Exception e)
      {
        errors.Add(new ErrorItem(e.Message, e, Cognex.Designer.HMI.IDE.Properties.Resources.ImportError));
      }

      // Any exception becomes one error entry, and the dialog is shown only if something failed.
      if (errors.Any())
      {
        TemplateUtils.ShowImportErrorDialog(errors);
      }
    }

    /// <summary>
    /// Adds a new element of the given component type to a parent element.
    /// </summary>
    /// <param name="parent">The parent element.</param>
    /// <param name="metadata">The component to add.</param>
    /// <param name="position">The position of the new element.</param>
    private void AddNewElement(IElement parent, ComponentMetadata metadata, Point position)
    {
      // Component types that are not IElement are ignored without any message.
      if (!TypeHelper.IsTypeCompatible(metadata.Type, typeof(IElement)))
      {
        return;
      }

      try
      {
        string handle = DevCommands.AddNewElement(parent.Handle, metadata, position.X, position.Y);
        if (Host.Register.Exists(handle))
        {
          try
          {
            // Ctrl keeps the current selection, so the new element is added to it rather than
            // replacing it.
            if (Keyboard.Modifiers != ModifierKeys.Control)
            {
              UIHelper.Selection.ClearSelection();
            }

            UIHelper.Selection.SelectElement((IElement)Host.Register.GetComponent(handle));
          }
          catch (InvalidCastException ex)
          {
            TRACE.DebugException("The new component is not an element.", ex);
          }
        }
      }
      catch (Exception ex)
      {
        string logMessage = string.Concat("Failed to create component '", metadata.DisplayName, "'.", Environment.NewLine, ex.Message);
        string message = string.Format(Cognex.Designer.HMI.IDE.Properties.Resources.ErrorWhileCreating0Component12, metadata.DisplayName, Environment.NewLine, ex.Message);
        TRACE.TraceException(logMessage, ex);
        MessageBox.Show(message, Cognex.Designer.HMI.IDE.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
      }
    }

    /// <summary>
    /// Navigates to the given element: centers it, zooms in and selects it.
    /// </summary>
    /// <param name="element">The element to go to.</param>
    private void SelectElement(IElement element)
    {
      // Does nothing until the control is loaded. pendingElement stays set so OnControlLoaded or
      // OnActiveSet can navigate later.
      if (element == null)
      {
        return;
      }

      if (!this.IsLoaded)
      {
        return;
      }

      try
      {
        UIHelper.Selection.ClearSelection();
        // A page is the whole view, so going to it only clears the selection.
        if (element is Page)
        {
          return;
        }

        double centerX = element.X + element.Width / 2;
        double centerY = element.Y + element.Height / 2;
        // Centers the element's midpoint in the content host, then zooms to 2. For example, an
        // element at X=100 with Width=50 in a 600-wide host gives translate.X = -125 + 300 = 175.
        this.translate.X = -centerX + this.contentHost.ActualWidth / 2;
        this.translate.Y = -centerY + this.contentHost.ActualHeight / 2;
        this.CurrentScale = 2;
        UIHelper.Selection.SelectElement(element);
      }
      finally
      {
        // Runs even on the early page return, so a pending navigation happens at most once.
        this.pendingElement = null;
      }
    }

    /// <summary>
    /// Activates the editor and focuses the page holding the element.
    /// </summary>
    /// <param name="element">The element clicked.</param>
    private void FocusElement(IElement element)
    {
      this.Activate();
      if (element is Page)
      {
        ((FrameworkElement)element).Focus();
        return;
      }

      IProjectComponentContainer container = element.Parent;
      // Walks up the parents until a Page is found. The chain must end in one.
      while (!(container is Page))
      {
        container = ((IProjectComponent)container).Parent;
      }

      ((FrameworkElement)container).Focus();
    }

    /// <summary>
    /// Remove the selection adorner from a selection.
    /// </summary>
    private void RemoveSelectionAdorner()
    {
      if (this.selectionAdorner == null)
      {
        return;
      }

      AdornerLayer.GetAdornerLayer(this.selectionAdorner.AdornedElement).Remove(this.selectionAdorner);
      this.selectionAdorner = null;
    }

    /// <summary>
    /// Processes the keyboard input from the control.
    /// </summary>
    /// <param name="sender">The object that sent the event.</param>
    /// <param name="e">The parameters of the event.</param>
    private void OnKeyDown(object sender, KeyEventArgs e)
    {
      UIHelper.KeyHandler.ProcessKeyPress(e.Key, Keyboard.Modifiers, e);
    }

    /// <summary>
    /// Initializes the selection adorner.
    /// </summary>
    /// <param name="element">The element being edited.</param>
    /// <param name="startPoint">The starting point of the adorner.</param>
    private void InitializeSelectionAdorner(IElement element, Point startPoint)
    {
      // Only one band exists at a time. A second press leaves the existing adorner in place.
      if (this.selectionAdorner != null)
      {
        return;
      }

      this.selectionAdorner = new SelectionAdorner(element.Content);

      var self = this.selectionAdorner;
      self.StartPoint = startPoint;
      // The adorner is added to the layer of the adorned element's content. RemoveSelectionAdorner
      // looks up that same layer to take it off.
      AdornerLayer.GetAdornerLayer(element.Content).Add(self);
      self.EndPoint = startPoint;
    }

    /// <summary>
    /// Invoked when the selection changes.
    /// </summary>
    /// <param name="sender">The object that provoked the event.</param>
    /// <param name="e">The parameters of the event.</param>
    private void OnSelectionChanged(object sender, EventArgs e)
    {
      // The position editor edits only a single element. It is cleared for a multiple selection
      // and shows the page when nothing is selected.
      if (UIHelper.Selection.Multiple.Length > 1)
      {
        this.positionEditor.SelectedElement = null;
        return;
      }

      this.positionEditor.SelectedElement = UIHelper.Selection.Single ?? UIHelper.Selection.CurrentPage;
    }

    /// <summary>
    /// Registers the handler that finishes the setup once the control is loaded.
    /// </summary>
    private void RegisterLoadedHandler()
    {
      // Prevents attaching the Loaded handler more than once.
      if (this.needToReloadUponLoad)
      {
        return;
      }

      this.needToReloadUponLoad = true;
      this.Loaded += this.OnControlLoaded;
    }

    /// <summary>
    /// Invoked when the control is loaded.
    /// </summary>
    private void OnControlLoaded(object sender, RoutedEventArgs e)
    {
      // The handler is detached before the toolbox is fetched again, so a control loaded a second
      // time does not add components twice.
      lock (this.sync)
      {
        if (this.toolbox != null)
        {
          this.toolbox.ComponentAdded -= this.OnToolComponentAdded;
        }

        this.toolbox = (ToolBoxControl)this.Provider.GetOrCreateToolboxEdit();
        this.toolbox.ComponentAdded += this.OnToolComponentAdded;
        this.SelectElement(this.pendingElement);
      }
    }

    /// <summary>
    /// Adds the component chosen in the toolbox to the center of the page.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void OnToolComponentAdded(object sender, ToolBoxComponentAddedEventArgs e)
    {
      UIHelper.Selection.ClearSelection();
      ComponentMetadata metadata = e.Component as ComponentMetadata;
      if (metadata == null)
      {
        return;
      }

      // Toolbox additions go to the center of the page, in page coordinates.
      DevCommands.AddNewElement(this.editorPage.Handle, metadata, this.editorPage.Width / 2, this.editorPage.Height / 2);
    }

    /// <summary>
    /// Computes the drag effects when a drag enters the page.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void OnPageBorderDragEnter(object sender, DragEventArgs e)
    {
      // Effects are computed once on enter and reused on every DragOver, so the check is not
      // repeated at each mouse move.
      if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
      {
        this.FillInComponentDragDropEffects(e.Source);
      }
      else if (e.Data.GetDataPresent("BaseNodeList"))
      {
        List<IBaseNode> nodes = DropDataFormat.GetBaseNodeList(e.Data);
        this.FillInDragDropEffects(nodes);
      }
      else
      {
        this.dropDragEffects = DragDropEffects.None;
      }

      e.Effects = this.dropDragEffects;
    }

    /// <summary>
    /// Applies the drag effects while a drag is over the page.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void OnPageBorderDragOver(object sender, DragEventArgs e)
    {
      e.Effects = this.dropDragEffects;
      // Marked handled so that the effect chosen here is not overwritten while the drag passes
      // over the page.
      e.Handled = true;
    }

    /// <summary>
    /// Adds a component or deploys templates dropped on the page.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void OnPageBorderDrop(object sender, DragEventArgs e)
    {
      IElement target = GetDropTargetElement(e.Source);
      if (target == null)
      {
        return;
      }

      // The position is relative to the target container, so the new element is placed in that
      // container's coordinates; templates are pasted into the page at the page-relative point.
      Point position = e.GetPosition((IInputElement)target);
      if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
      {
        ComponentMetadata metadata = (ComponentMetadata)e.Data.GetData(typeof(ComponentMetadata));
        this.AddNewElement(target, metadata, position);
      }
      else if (e.Data.GetDataPresent("BaseNodeList"))
      {
        List<IBaseNode> nodes = DropDataFormat.GetBaseNodeList(e.Data);
        this.ImportAndDeployTemplate(nodes, e.GetPosition((IInputElement)this.editorPage));
      }
    }

    /// <summary>
    /// Starts a selection, a move or a rubber band selection.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void OnTopLevelHostPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      FrameworkElement source = e.OriginalSource as FrameworkElement;
      if (source == null)
      {
        return;
      }

      IElement element = ElementTreeHelper.GetElement(source, false);
      if (element == null)
      {
        // A click on a non-element source tagged -1 is ignored. Any other click on non-element
        // space is treated as a click on the page being edited.
        if (object.Equals(source.Tag, -1))
        {
          return;
        }

        element = (IElement)this.Subject;
      }

      // A hit on the page is redirected to the graphic control under the pointer with the highest
      // ZOrder. Graphic controls are tested by ContainsPoint rather than by WPF hit testing, and
      // ties keep the first one found.
      Page page = element as Page;
      if (page != null)
      {
        int topZOrder = int.MinValue;
        foreach (IElement child in page.ChildElements)
        {
          GraphicControl graphic = child as GraphicControl;
          if (graphic != null && graphic.ContainsPoint(e.GetPosition(page)) && graphic.ZOrder > topZOrder)
          {
            topZOrder = graphic.ZOrder;
            element = graphic;
          }
        }
      }

      e.MouseDevice.Capture(element.Content);
      e.Handled = true;
      this.FocusElement(element);
      // The start point for a move is taken relative to the page, the same space the mouse move
      // handler uses for Move.
      this.previousMousePoint = e.GetPosition(this.editorPage);
      e.MouseDevice.Capture(element.Content);

      // Ctrl-clicking a selected element deselects it and starts no drag. A plain click on an
      // unselected element replaces the selection, while Ctrl adds to it.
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

      // Pressing on the page, or holding Shift, starts a rubber band. In all other cases the
      // element is selected and may become a move.
      if (element is Page || Keyboard.Modifiers == ModifierKeys.Shift)
      {
        this.MouseCapture = CAPTURE.Rubberband;
        this.InitializeSelectionAdorner(element, e.GetPosition(element.Content));
        return;
      }

      this.MouseCapture = CAPTURE.Select;
      UIHelper.Selection.SelectElement(element);
    }

    /// <summary>
    /// Ends the current mouse action.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void OnTopLevelHostPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      // A rubber-band release selects the controls inside the band. Any other release counts as a
      // click for double-click detection.
      if (this.MouseCapture == CAPTURE.Rubberband && this.selectionAdorner != null)
      {
        IElement element = this.selectionAdorner.AdornedElement as IElement;
        if (element == null)
        {
          element = ((FrameworkElement)this.selectionAdorner.AdornedElement).Tag as IElement;
        }

        Rect region;
        // In a non-container, the band is converted into the parent's coordinates, because
        // selection is run against the parent.
        if (element.IsContainer)
        {
          region = new Rect(this.selectionAdorner.StartPoint, this.selectionAdorner.EndPoint);
        }
        else
        {
          element = (IElement)element.Parent;
          Point start = this.selectionAdorner.AdornedElement.TranslatePoint(this.selectionAdorner.StartPoint, element.Content);
          Point end = this.selectionAdorner.AdornedElement.TranslatePoint(this.selectionAdorner.EndPoint, element.Content);
          region = new Rect(start, end);
        }

        // Bands of 25 pixels or less on either side are treated as accidental and select nothing.
        if (region.Width > 25 && region.Height > 25)
        {
          ElementTreeHelper.SelectControlsWithRegion(element, region);
        }
      }
      else
      {
        TimeSpan elapsed = DateTime.Now - this.lastClick;
        // Two left releases within 500 ms open the Properties tool window. The time is measured
        // between up events, including a move.
        if (elapsed.TotalMilliseconds < 500)
        {
          this.documentManager.ShowToolWindow("Properties");
        }

        this.lastClick = DateTime.Now;
      }

      // Capture and the adorner are always released, whatever mode the press started.
      e.MouseDevice.Capture(null);
      this.RemoveSelectionAdorner();
      this.MouseCapture = CAPTURE.None;
    }

    /// <summary>
    /// Moves the selection, updates the rubber band or pans the view.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void OnTopLevelHostPreviewMouseMove(object sender, MouseEventArgs e)
    {
      FrameworkElement source = e.OriginalSource as FrameworkElement;
      // Sources tagged -1 are excluded from editor mouse handling. The left-button handler skips
      // them in the same way.
      if (source != null && object.Equals(source.Tag, -1))
      {
        return;
      }

      e.Handled = true;
      // If a button was released outside the control and no up event arrived, the stale mode is
      // cleared here.
      if (e.LeftButton != MouseButtonState.Pressed)
      {
        this.MouseCapture = CAPTURE.None;
      }

      if (e.RightButton != MouseButtonState.Pressed)
      {
        this.PanAction = PAN.None;
      }

      Point position = e.GetPosition(this.editorPage);
      Vector offset = Point.Subtract(this.previousMousePoint, position);
      switch (this.MouseCapture)
      {
        case CAPTURE.Move:
          // Move passes the delta from the last processed point to the current one, then advances
          // that point. Repeated events therefore add up to the total drag with no double
          // counting.
          if (offset.LengthSquared > 0)
          {
            DevCommands.Move(UIHelper.Selection.Multiple, new Point(offset.X, offset.Y));
            this.previousMousePoint = position;
          }

          break;
        case CAPTURE.Select:
          // A press becomes a move only after the pointer passes the system drag threshold on
          // either axis. Small jitters during a click therefore do not move elements.
          if (Math.Abs(offset.X) >= SystemParameters.MinimumHorizontalDragDistance || Math.Abs(offset.Y) >= SystemParameters.MinimumVerticalDragDistance)
          {
            this.MouseCapture = CAPTURE.Move;
          }

          break;
        case CAPTURE.Rubberband:
          if (this.selectionAdorner != null)
          {
            Point endPoint = e.GetPosition(this.selectionAdorner.AdornedElement);
            this.selectionAdorner.EndPoint = endPoint;
            this.selectionAdorner.Update();
          }

          break;
      }

      if (this.PanAction != PAN.Panning)
      {
        return;
      }

      // Panning tracks positions relative to topLevelHost, which does not move when the content is
      // translated. Using the page would make each step shift its own reference point.
      Point hostPosition = e.GetPosition(this.topLevelHost);
      Vector panOffset = Point.Subtract(this.previousMousePoint, hostPosition);
      this.previousMousePoint = hostPosition;
      // Jumps over 100 pixels on either axis are skipped rather than applied. One comes, for
      // example, when previousMousePoint still holds a point in page coordinates from a
      // left-button action. The point has already been updated, so the next move pans normally.
      if (Math.Abs(panOffset.X) > 100 || Math.Abs(panOffset.Y) > 100)
      {
        return;
      }

      // Dividing by the scale turns screen pixels into translate units, because the translation is
      // applied before the scale.
      this.translate.X -= panOffset.X / this.scale.ScaleX;
      this.translate.Y -= panOffset.Y / this.scale.ScaleY;
    }

    /// <summary>
    /// Starts panning and selects the element under the mouse.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void OnTopLevelHostPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {
      // The press point is kept in mouseDownPoint to tell a click from a pan on release. The same
      // point seeds previousMousePoint for the pan deltas.
      this.previousMousePoint = this.mouseDownPoint = e.GetPosition(this.topLevelHost);
      e.MouseDevice.Capture(this.topLevelHost);
      this.PanAction = PAN.Panning;
      e.Handled = true;
      FrameworkElement source = e.OriginalSource as FrameworkElement;
      if (source == null)
      {
        return;
      }

      this.rightClickElement = ElementTreeHelper.GetElement(source, false);
      if (this.rightClickElement == null)
      {
        return;
      }

      // Right-clicking an element that is already in a multiple selection keeps that selection, so
      // the menu acts on all of it.
      if (!UIHelper.Selection.Multiple.Contains(this.rightClickElement))
      {
        UIHelper.Selection.ClearSelection();
      }

      UIHelper.Selection.SelectElement(this.rightClickElement);
    }

    /// <summary>
    /// Ends panning and opens the context menu when the mouse did not move.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void OnTopLevelHostPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
    {
      e.Handled = true;
      e.MouseDevice.Capture(null);
      this.PanAction = PAN.None;
      if (this.rightClickElement == null)
      {
        return;
      }

      // The context menu opens only if the pointer moved at most 1 pixel (squared length of 1 or
      // less) between right press and release. A larger move counts as a pan.
      Vector moved = this.mouseDownPoint - e.GetPosition(this.topLevelHost);
      if (!(moved.LengthSquared <= 1))
      {
        return;
      }

      List<ElementNode> elementNodes = new List<ElementNode>();
      elementNodes.AddRange(UIHelper.Selection.Multiple.Select((IElement element) => new ElementNode(element)));
      // With nothing selected, the menu is built for the page itself.
      if (!elementNodes.Any())
      {
        elementNodes.Add(new ElementNode(this.editorPage));
      }

      IBaseNode[] nodes = elementNodes.ToArray();
      ContextMenu menu = ContextMenuProvider.CreateMenu(nodes);
      if (menu == null)
      {
        return;
      }

      // Stored relative to pageBorder, so later commands can place content where the menu was
      // opened.
      this.lastRightClick = e.GetPosition(this.pageBorder);
      menu.PlacementTarget = this.rightClickElement.Content;
      menu.IsOpen = true;
    }

    /// <summary>
    /// Zooms the view with the mouse wheel.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void OnTopLevelHostPreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
      // A standard wheel notch has a delta of 120, which changes the zoom by 0.1.
      this.CurrentScale += e.Delta / 1200d;
    }

    /// <summary>
    /// Triggers a fit view of the layout.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void ViewModelOnFitZoom(object sender, RoutedEventArgs e)
    {
      this.FitView();
    }

    /// <summary>
    /// Triggers a default zoom of the layout.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void ViewModelOnReset(object sender, RoutedEventArgs e)
    {
      this.CurrentScale = 1;
    }

    /// <summary>
    /// Triggers a zoom in of the layout.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void ViewModelOnZoomIn(object sender, RoutedEventArgs e)
    {
      // Steps of 0.1 below 100% and 0.25 from 100% up. For example, 0.9 goes to 1.0, and 1.0 goes
      // to 1.25.
      this.CurrentScale += this.CurrentScale < 1 ? 0.1 : 0.25;
    }

    /// <summary>
    /// Triggers a zoom out of the layout.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void ViewModelOnZoomOut(object sender, RoutedEventArgs e)
    {
      // The reverse of zoom in: 0.25 above 100% and 0.1 at or below it, so 1.25 goes to 1.0 and
      // 1.0 to 0.9.
      this.CurrentScale -= this.CurrentScale > 1 ? 0.25 : 0.1;
    }

    /// <summary>
    /// Zooms in or Zooms out of the current page.
    /// </summary>
    /// <param name="sender">The sender of the event trigger.</param>
    /// <param name="e">The trigger's event arguments.</param>
    private void ViewModelZoomChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
      // The view model works out the new zoom from the current scale, the direction and the size
      // of the slider change.
      var value = this.ZoomControlViewModel.CalculateZoomValue(this.CurrentScale, (e.NewValue - e.OldValue > 0), e.NewValue - e.OldValue);
      this.CurrentScale = value;
    }

    #endregion
  }
}
