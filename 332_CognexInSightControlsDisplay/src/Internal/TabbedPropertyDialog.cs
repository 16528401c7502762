/*
 * Provides an abstract tabbed property-sheet form in which each tab hosts one user control paired
 * with a page shim, and the dialog reads its state only through those shims. Subclasses choose the
 * tabs by overriding AddPages, which by default adds just the general page built around the shared
 * PropertiesCtrl. Initialize must run first: it fills the tabs, selects the first one and then
 * initializes the shared control. After that, every page change or general-page status event
 * recomputes OK/Cancel enablement from all shims, and toolbar/menu enablement and action routing
 * from the selected page's shim only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Cognex.Explorer;
using Cognex.InSight.Controls.UI.Controls;
using Cognex.InSight.ExplorerPlugin;
using Cognex.InSight.Internal;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
  [TypeDescriptionProvider(typeof (ConcreteTabbedPropertyDialogProvider))]
  public abstract class TabbedPropertyDialog : PropertySheetBase, UI.Behavior.IHaveLayoutConstraints, IProcessPropertySheetUpdates
  {
    private IContainer components;
    private ExplorerImageList mImageSource;
    private UI.Button buttonTrain;
    private ErrorProvider errorProvider;
    private ErrorProvider statusProvider;
    private TableLayoutPanel tableLayoutPanel1;
    private ToolTip toolTip1;
    private ToolTip toolTipTrain;
    private CommandBarButton tbbEditGraphic;
    private CommandBarButton tbbHelp;
    private CommandBarButton tbbInsertAbsoluteRef;
    private CommandBarButton tbbInsertFunction;
    private CommandBarButton tbbInsertRelativeRef;
    private CommandBarButton tbbMaximizeRegion;
    private UI.Controls.MenuBar menuBar3;
    private RadMenuItem mnuEdit;
    private RadMenuItem mnuHelp;
    private RadMenuItem mnuInsert;
    private RadMenuItem mnuEditGraphic;
    private RadMenuItem mnuHelpPropertySheet;
    private RadMenuItem mnuInsertAbsoluteRef;
    private Cognex.InSight.Controls.UI.MenuShortcutManager menuShortcutManager1;
    private RadMenuItem mnuInsertFunction;
    private RadMenuItem mnuInsertRelativeRef;
    private RadMenuItem mnuMaximizeRegion;
    private UI.CommandBar mToolBar;
    private CommandBarRowElement commandBarRowElement1;
    private CommandBarStripElement commandBarStripElement1;
    private UI.OkayCancelPanel pnlOkayCancel;
    private UI.TabControl mTabControl;
    private Panel pnlBottom;
    private TableLayoutPanel pnlBottomLayout;

    /// <summary>
    /// The shared general-page control; it is created with the dialog, receives InSight and
    /// Display, raises OkClick and decides whether the form may close.
    /// </summary>
    private readonly PropertiesCtrl mPropertiesCtrl = new PropertiesCtrl();
    /// <summary>
    /// Holds one entry per AddPage call, in the order added; that order decides which page's error
    /// or status text wins when the selected page has none.
    /// </summary>
    [NonSerialized] private readonly List<TabPageData> mPageData = new List<TabPageData>();

    /// <summary>
    /// The grip and overflow button can only be collapsed here, after InitializeComponent has
    /// created the strip element.
    /// </summary>
    protected TabbedPropertyDialog()
    {
      InitializeComponent();

      commandBarStripElement1.Grip.Visibility = ElementVisibility.Collapsed;
      commandBarStripElement1.OverflowButton.Visibility = ElementVisibility.Collapsed;
    }

    protected abstract string HelpTopic { get; }

    /// <summary>
    /// Called after UpdateUi on each tab change, so an override already sees the refreshed button
    /// states.
    /// </summary>
    protected virtual void OnSelectedPageChanged()
    {
    }


    /// <summary>
    /// Subscriptions are passed straight through to PropertiesCtrl.OKClick, so handlers fire when
    /// the general control raises its OK click.
    /// </summary>
    public event EventHandler OkClick
    {
      add { mPropertiesCtrl.OKClick += value; }
      remove { mPropertiesCtrl.OKClick -= value; }
    }

    /// <summary>
    /// Pages are added before any is selected, so FirstOrDefault has something to pick; with no
    /// pages it selects null. Selecting can trigger UpdateUi before PropertiesCtrl is initialized,
    /// and the title is read only after initialization so it reflects the current cell and
    /// expression.
    /// </summary>
    protected override void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, Hashtable options)
    {
      AddPages();
      mTabControl.SelectedPage = mTabControl.Pages.FirstOrDefault();
      mPropertiesCtrl.Initialize(currentCell, expr, inDialog, sensorName);
      Text = mPropertiesCtrl.SuggestedPropertySheetTitle;
    }

    /// <summary>
    /// The setter pushes the value to both the base sheet and PropertiesCtrl, so the two never hold
    /// different connections.
    /// </summary>
    protected override SolmetorInSight InSight
    {
      get { return base.InSight; }
      set
      {
        base.InSight = value;
        mPropertiesCtrl.InSight = value;
      }
    }

    /// <summary>
    /// Like InSight, the setter keeps the base sheet and PropertiesCtrl on the same display.
    /// </summary>
    protected override SolmetorInSightDisplay Display
    {
      get { return base.Display; }
      set
      {
        base.Display = value;
        mPropertiesCtrl.Display = value;
      }
    }

    /// <summary>
    /// A null shim becomes a DefaultPageShim, so each entry has a shim. The form's minimum size
    /// grows to fit the page plus the surrounding chrome. For example, a 600x500 form whose tab
    /// display area is 560x380 has 40x120 of chrome, so a page minimum of 400x0 gives 440x0;
    /// against an existing minimum of 300x200 the result is 440x200. A zero dimension keeps the
    /// existing minimum.
    /// </summary>
    protected void AddPage(UserControl ctrl, IPropertyPageShim shim, string title)
    {
      var tabPage = new SingleCtrlTabPage(ctrl, title);
      if (shim == null)
        shim = new DefaultPageShim();
      shim.ToolTip = toolTip1;
      mPageData.Add(new TabPageData(tabPage, ctrl, shim));
      if (!tabPage.MinimumSize.IsEmpty)
      {
        Size sizeChanges = Size - mTabControl.DisplayRectangle.Size;
        Size newSize = new Size(tabPage.MinimumSize.Width > 0 ? (tabPage.MinimumSize.Width + sizeChanges.Width) : 0, tabPage.MinimumSize.Height > 0 ? (tabPage.MinimumSize.Height + sizeChanges.Height) : 0);
        int newWidth = Math.Max(MinimumSize.Width, newSize.Width);
        int newHeight = Math.Max(MinimumSize.Height, newSize.Height);
        MinimumSize = new Size(newWidth, newHeight);
      }
      mTabControl.Pages.Add(tabPage);
    }

    /// <summary>
    /// Subscribing to UIStatusChangedEvent makes the buttons, OK/Cancel and messages recompute
    /// whenever the general control reports a change.
    /// </summary>
    protected void AddGeneralPage()
    {
      // Common code. The different subclasses determine what other pages are added
      var pageShim = new GeneralPageShim(mPropertiesCtrl);
      AddPage(mPropertiesCtrl, pageShim, Resources.InSightDisplay.GeneralTabPage);
      mPropertiesCtrl.UIStatusChangedEvent += OnUiStatusChangedEvent;
    }

    protected virtual void AddPages()
    {
      AddGeneralPage();
    }

    /// <summary>
    /// Returns null for a control that was never passed to AddPage.
    /// </summary>
    protected RadPageViewPage GetTabPage(UserControl ctrl)
    {
      var data = mPageData.FirstOrDefault(d => d.Control == ctrl);
      return (data == null) ? null : data.Page;
    }

    /// <summary>
    /// Linear search of mPageData; returns null when no tab is selected or the selected tab was not
    /// added through AddPage.
    /// </summary>
    private TabPageData SelectedPageData
    {
      get
      {
        RadPageViewPage selectedPage = mTabControl.SelectedPage;
        if (selectedPage == null)
          return null;
        foreach (var data in mPageData)
        {
          if (data.Page == selectedPage)
            return data;
        }
        return null;
      }
    }

    protected bool IsSelectedPage(UserControl ctrl)
    {
      var pageData = SelectedPageData;
      if (pageData == null)
        return false;
      return pageData.Control == ctrl;
    }

    /// <summary>
    /// Has an event-handler signature so subclasses can wire it to their own events.
    /// </summary>
    protected void ProcessArgUpdates(object sender, EventArgs e)
    {
      mPropertiesCtrl.HandleArgUpdates();
    }

    /// <summary>
    /// Runs the base processing first, then lets PropertiesCtrl apply its argument updates.
    /// </summary>
    internal override void ProcessPendingUpdates()
    {
      base.ProcessPendingUpdates();
      mPropertiesCtrl.HandleArgUpdates();
    }

    /// <summary>
    /// Unlike the internal override, the interface call skips the base processing and only updates
    /// PropertiesCtrl.
    /// </summary>
    void IProcessPropertySheetUpdates.ProcessPendingUpdates()
    {
      mPropertiesCtrl.HandleArgUpdates();
    }

    protected Control TrainButton
    {
      get { return buttonTrain; }
    }

    /// <summary>
    /// The text is stored on toolTipTrain for buttonTrain; TableLayoutPanel1MouseMove reads it to
    /// show the tip by hand while the button is disabled.
    /// </summary>
    protected string TrainButtonTooltipText
    {
      get { return toolTipTrain.GetToolTip(buttonTrain); }
      set { toolTipTrain.SetToolTip(buttonTrain, value); }
    }

    protected void UpdateErrorStatusText()
    {
      pnlOkayCancel.SetErrorAndWarningMessages(StatusText, ErrorText);
    }

    /// <summary>
    /// OK is allowed only if no page's shim vetoes it; with no pages it is allowed.
    /// </summary>
    private bool OkAllowed
    {
      get
      {
        foreach (var data in mPageData)
        {
          if (!data.Shim.OkEnabled)
            return false;
        }
        return true;
      }
    }

    private bool CancelAllowed
    {
      get
      {
        foreach (var data in mPageData)
        {
          if (!data.Shim.CancelEnabled)
            return false;
        }
        return true;
      }
    }

    /// <summary>
    /// Prefers the selected page's error, then the first non-empty error in add order, else empty.
    /// For example, if the selected page A has "" and page B has "bad", the result is "bad".
    /// </summary>
    private string ErrorText
    {
      get
      {
        TabPageData selected = SelectedPageData;
        if (selected != null && !string.IsNullOrEmpty(selected.Shim.ErrorText))
          return selected.Shim.ErrorText;
        foreach (var data in mPageData)
        {
          if (!string.IsNullOrEmpty(data.Shim.ErrorText))
            return data.Shim.ErrorText;
        }
        return string.Empty;
      }
    }


    /// <summary>
    /// Uses the same precedence as ErrorText: the selected page first, then add order.
    /// </summary>
    private string StatusText
    {
      get
      {
        TabPageData selected = SelectedPageData;
        if (selected != null && !string.IsNullOrEmpty(selected.Shim.StatusText))
          return selected.Shim.StatusText;
        foreach (var data in mPageData)
        {
          if (!string.IsNullOrEmpty(data.Shim.StatusText))
            return data.Shim.StatusText;
        }
        return string.Empty;
      }
    }

    /// <summary>
    /// This setter and the ones below it are write-only and keep a toolbar button and its menu item
    /// enabled together.
    /// </summary>
    private bool InsertAbsoluteReferenceEnabled
    {
      set
      {
        tbbInsertAbsoluteRef.Enabled = value;
        mnuInsertAbsoluteRef.Enabled = value;
      }
    }

    private bool InsertRelativeReferenceEnabled
    {
      set
      {
        tbbInsertRelativeRef.Enabled = value;
        mnuInsertRelativeRef.Enabled = value;
      }
    }

    private bool InsertFunctionEnabled
    {
      set
      {
        tbbInsertFunction.Enabled = value;
        mnuInsertFunction.Enabled = value;
      }
    }

    private bool EditGraphicEnabled
    {
      set
      {
        tbbEditGraphic.Enabled = value;
        mnuEditGraphic.Enabled = value;
      }
    }

    private bool MaximizeRegionEnabled
    {
      set
      {
        tbbMaximizeRegion.Enabled = value;
        mnuMaximizeRegion.Enabled = value;
      }
    }

    private void OnUiStatusChangedEvent(object sender, EventArgs e)
    {
      UpdateUi();
    }

    /// <summary>
    /// OK/Cancel depend on every page, but the edit and insert actions follow only the selected
    /// page; with no registered selection all five actions are disabled. Messages are refreshed
    /// last.
    /// </summary>
    private void UpdateUi()
    {
      TabPageData d = SelectedPageData;
      pnlOkayCancel.OkEnabled = OkAllowed;
      pnlOkayCancel.CancelEnabled = CancelAllowed;

      if (d != null && d.Shim != null)
      {
        InsertAbsoluteReferenceEnabled = d.Shim.InsertAbsoluteReferenceEnabled;
        InsertRelativeReferenceEnabled = d.Shim.InsertRelativeReferenceEnabled;
        MaximizeRegionEnabled = d.Shim.MaximizeRegionEnabled;
        EditGraphicEnabled = d.Shim.EditGraphicEnabled;
        InsertFunctionEnabled = d.Shim.InsertFunctionEnabled;
      }
      else
      {
        InsertAbsoluteReferenceEnabled = false;
        InsertRelativeReferenceEnabled = false;
        MaximizeRegionEnabled = false;
        EditGraphicEnabled = false;
        InsertFunctionEnabled = false;
      }

      UpdateErrorStatusText();
    }

    /// <summary>
    /// PropertiesCtrl decides from the dialog result; when it returns false, the close is cancelled
    /// and the form stays open.
    /// </summary>
    private void TabbedPropertyDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      e.Cancel = !mPropertiesCtrl.OnFormClosing(DialogResult);
    }

    private void mTabControl_PageSelected(object sender, EventArgs e)
    {
      UpdateUi();
      OnSelectedPageChanged();
    }


    #region Menu/Toolbar Handlers

    /// <summary>
    /// Null when no registered page is selected, which makes the handlers below do nothing.
    /// </summary>
    private IPropertyPageShim SelectedTabShim
    {
      get
      {
        TabPageData d = SelectedPageData;
        if (d == null)
          return null;
        return d.Shim;
      }
    }

    /// <summary>
    /// Each toolbar button and its menu item call the same handler, so the action always goes to
    /// the selected page's shim.
    /// </summary>
    private void MnuEditGraphicActivate(object sender, EventArgs e)
    {
      IPropertyPageShim shim = SelectedTabShim;
      if (shim != null)
        shim.EditGraphic();
    }

    private void MnuMaximizeRegionActivate(object sender, EventArgs e)
    {
      IPropertyPageShim shim = SelectedTabShim;
      if (shim != null)
        shim.MaximizeRegion();
    }

    private void MnuInsertFunctionActivate(object sender, EventArgs e)
    {
      IPropertyPageShim shim = SelectedTabShim;
      if (shim != null)
        shim.InsertFunction();
    }

    private void MnuInsertAbsoluteRefActivate(object sender, EventArgs e)
    {
      IPropertyPageShim shim = SelectedTabShim;
      if (shim != null)
        shim.InsertAbsoluteReference();
    }

    private void MnuInsertRelativeRefActivate(object sender, EventArgs e)
    {
      IPropertyPageShim shim = SelectedTabShim;
      if (shim != null)
        shim.InsertRelativeReference();
    }

    /// <summary>
    /// The help keyword falls back in order: the selected shim's HelpContext, then
    /// PropertiesCtrl.HelpKeyword, then the resource default topic.
    /// </summary>
    private void MnuHelpPropertySheetActivate(object sender, EventArgs e)
    {
      string helpKeyword = null;
      IPropertyPageShim shim = SelectedTabShim;
      if (shim != null)
        helpKeyword = shim.HelpContext;
      if (string.IsNullOrEmpty(helpKeyword) && mPropertiesCtrl != null)
        helpKeyword = mPropertiesCtrl.HelpKeyword;
      if (string.IsNullOrEmpty(helpKeyword))
        helpKeyword = Resources.InSightDisplay.PropertySheetHelpTopic;
      SolmetorHelpProvider.ShowHelp(null, helpKeyword);
    }
    #endregion

    /// <summary>
    /// A disabled WinForms control shows no tooltip, so the parent panels track the pointer
    /// instead. GetChildAtPoint only finds direct children, so this handler is attached to both
    /// layout panels. Tag remembers which control the tip is shown for: the tip is hidden when the
    /// pointer leaves that control and shown centred on the train button only while it is disabled.
    /// </summary>
    private void TableLayoutPanel1MouseMove(object sender, MouseEventArgs e)
    {
      Control ctrl = ((Control) sender).GetChildAtPoint(e.Location);
      if (ctrl != toolTipTrain.Tag)
      {
        var oldControl = toolTipTrain.Tag as Control;
        if (oldControl != null)
        {
          toolTipTrain.Hide(oldControl);
          toolTipTrain.Tag = null;
        }
      }

      if (ctrl != null && ctrl == TrainButton && ctrl != toolTipTrain.Tag && !TrainButton.Enabled)
      {
        toolTipTrain.Show(TrainButtonTooltipText, ctrl, ctrl.Width/2, ctrl.Height/2);
        toolTipTrain.Tag = ctrl;
      }
    }

    /// <summary>
    /// Asks the layout behaviour to let the dialog's buttons size to their content.
    /// </summary>
    UI.Behavior.LayoutConstraints UI.Behavior.IHaveLayoutConstraints.GetLayoutConstraints()
    {
      return new UI.Behavior.LayoutConstraints()
      {
        ButtonsShouldAutosize = true,
      };
    }

    /// <summary>
    /// Disposing components releases the image list, error providers, tooltips and shortcut manager
    /// that were created with it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Every BeginInit and SuspendLayout here is paired with an EndInit or ResumeLayout at the end.
    /// Each action is wired to both a toolbar button and a menu item with the same handler, and
    /// keyboard shortcuts are registered through menuShortcutManager1.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      var resources = new ComponentResourceManager(typeof (TabbedPropertyDialog));
      mToolBar = new UI.CommandBar();
      commandBarRowElement1 = new CommandBarRowElement();
      commandBarStripElement1 = new CommandBarStripElement();
      tbbInsertAbsoluteRef = new CommandBarButton();
      tbbInsertRelativeRef = new CommandBarButton();
      tbbInsertFunction = new CommandBarButton();
      tbbEditGraphic = new CommandBarButton();
      tbbMaximizeRegion = new CommandBarButton();
      tbbHelp = new CommandBarButton();
      mnuInsertAbsoluteRef = new RadMenuItem();
      mnuInsertRelativeRef = new RadMenuItem();
      mnuInsertFunction = new RadMenuItem();
      mnuEditGraphic = new RadMenuItem();
      mnuMaximizeRegion = new RadMenuItem();
      mnuHelpPropertySheet = new RadMenuItem();
      menuBar3 = new UI.Controls.MenuBar();
      mnuEdit = new RadMenuItem();
      mnuInsert = new RadMenuItem();
      mnuHelp = new RadMenuItem();
      mImageSource = new ExplorerImageList(components);
      errorProvider = new ErrorProvider(components);
      statusProvider = new ErrorProvider(components);
      toolTip1 = new ToolTip(components);
      menuShortcutManager1 = new Cognex.InSight.Controls.UI.MenuShortcutManager(components);
      tableLayoutPanel1 = new TableLayoutPanel();
      mTabControl = new UI.TabControl();
      pnlBottom = new Panel();
      pnlBottomLayout = new TableLayoutPanel();
      pnlOkayCancel = new UI.OkayCancelPanel();
      buttonTrain = new UI.Button();
      toolTipTrain = new ToolTip(components);
      ((ISupportInitialize) mToolBar).BeginInit();
      ((ISupportInitialize) menuBar3).BeginInit();
      ((ISupportInitialize) errorProvider).BeginInit();
      ((ISupportInitialize) statusProvider).BeginInit();
      tableLayoutPanel1.SuspendLayout();
      ((ISupportInitialize) mTabControl).BeginInit();
      pnlBottom.SuspendLayout();
      pnlBottomLayout.SuspendLayout();
      ((ISupportInitialize) buttonTrain).BeginInit();
      ((ISupportInitialize) this).BeginInit();
      SuspendLayout();
      //
      // mToolBar
      //
      resources.ApplyResources(mToolBar, "mToolBar");
      mImageSource.SetImageSource(mToolBar, ImageListType.All_16x16);
      mToolBar.Name = "mToolBar";
      mToolBar.Rows.AddRange(new CommandBarRowElement[] { commandBarRowElement1 });
      //
      // commandBarRowElement1
      //
      commandBarRowElement1.MinSize = new Size(25, 25);
      commandBarRowElement1.Strips.AddRange(new CommandBarStripElement[] { commandBarStripElement1 });
      //
      // commandBarStripElement1
      //
      commandBarStripElement1.DisplayName = "commandBarStripElement1";
      commandBarStripElement1.Items.AddRange(new RadCommandBarBaseItem[] { tbbInsertAbsoluteRef, tbbInsertRelativeRef, tbbInsertFunction, tbbEditGraphic, tbbMaximizeRegion, tbbHelp });
      commandBarStripElement1.StretchHorizontally = true;
      //
      // tbbInsertAbsoluteRef
      //
      resources.ApplyResources(tbbInsertAbsoluteRef, "tbbInsertAbsoluteRef");
      tbbInsertAbsoluteRef.Image = (Image) resources.GetObject("tbbInsertAbsoluteRef.Image");
      tbbInsertAbsoluteRef.ImageIndex = 45;
      tbbInsertAbsoluteRef.Name = "tbbInsertAbsoluteRef";
      tbbInsertAbsoluteRef.Visibility = ElementVisibility.Visible;
      tbbInsertAbsoluteRef.Click += MnuInsertAbsoluteRefActivate;
      //
      // tbbInsertRelativeRef
      //
      resources.ApplyResources(tbbInsertRelativeRef, "tbbInsertRelativeRef");
      tbbInsertRelativeRef.Image = (Image) resources.GetObject("tbbInsertRelativeRef.Image");
      tbbInsertRelativeRef.ImageIndex = 51;
      tbbInsertRelativeRef.Name = "tbbInsertRelativeRef";
      tbbInsertRelativeRef.Visibility = ElementVisibility.Visible;
      tbbInsertRelativeRef.Click += MnuInsertRelativeRefActivate;
      //
      // tbbInsertFunction
      //
      resources.ApplyResources(tbbInsertFunction, "tbbInsertFunction");
      tbbInsertFunction.Image = (Image) resources.GetObject("tbbInsertFunction.Image");
      tbbInsertFunction.ImageIndex = 47;
      tbbInsertFunction.Name = "tbbInsertFunction";
      tbbInsertFunction.Visibility = ElementVisibility.Visible;
      tbbInsertFunction.Click += MnuInsertFunctionActivate;
      //
      // tbbEditGraphic
      //
      resources.ApplyResources(tbbEditGraphic, "tbbEditGraphic");
      tbbEditGraphic.Image = (Image) resources.GetObject("tbbEditGraphic.Image");
      tbbEditGraphic.ImageIndex = 11;
      tbbEditGraphic.Name = "tbbEditGraphic";
      tbbEditGraphic.Visibility = ElementVisibility.Visible;
      tbbEditGraphic.Click += MnuEditGraphicActivate;
      //
      // tbbMaximizeRegion
      //
      resources.ApplyResources(tbbMaximizeRegion, "tbbMaximizeRegion");
      tbbMaximizeRegion.Image = (Image) resources.GetObject("tbbMaximizeRegion.Image");
      tbbMaximizeRegion.ImageIndex = 65;
      tbbMaximizeRegion.Name = "tbbMaximizeRegion";
      tbbMaximizeRegion.Visibility = ElementVisibility.Visible;
      tbbMaximizeRegion.Click += MnuMaximizeRegionActivate;
      //
      // tbbHelp
      //
      resources.ApplyResources(tbbHelp, "tbbHelp");
      tbbHelp.Image = (Image) resources.GetObject("tbbHelp.Image");
      tbbHelp.ImageIndex = 159;
      tbbHelp.Name = "tbbHelp";
      tbbHelp.Visibility = ElementVisibility.Visible;
      tbbHelp.Click += MnuHelpPropertySheetActivate;
      //
      // mnuInsertAbsoluteRef
      //
      resources.ApplyResources(mnuInsertAbsoluteRef, "mnuInsertAbsoluteRef");
      mnuInsertAbsoluteRef.Name = "mnuInsertAbsoluteRef";
      menuShortcutManager1.SetShortcut(mnuInsertAbsoluteRef, Shortcut.CtrlShiftA);
      mnuInsertAbsoluteRef.Visibility = ElementVisibility.Visible;
      mnuInsertAbsoluteRef.Click += MnuInsertAbsoluteRefActivate;
      //
      // mnuInsertRelativeRef
      //
      resources.ApplyResources(mnuInsertRelativeRef, "mnuInsertRelativeRef");
      mnuInsertRelativeRef.Name = "mnuInsertRelativeRef";
      menuShortcutManager1.SetShortcut(mnuInsertRelativeRef, Shortcut.CtrlShiftR);
      mnuInsertRelativeRef.Visibility = ElementVisibility.Visible;
      mnuInsertRelativeRef.Click += MnuInsertRelativeRefActivate;
      //
      // mnuInsertFunction
      //
      resources.ApplyResources(mnuInsertFunction, "mnuInsertFunction");
      mnuInsertFunction.Name = "mnuInsertFunction";
      menuShortcutManager1.SetShortcut(mnuInsertFunction, Shortcut.CtrlShiftF);
      mnuInsertFunction.Visibility = ElementVisibility.Visible;
      mnuInsertFunction.Click += MnuInsertFunctionActivate;
      //
      // mnuEditGraphic
      //
      resources.ApplyResources(mnuEditGraphic, "mnuEditGraphic");
      mnuEditGraphic.Name = "mnuEditGraphic";
      menuShortcutManager1.SetShortcut(mnuEditGraphic, Shortcut.F9);
      mnuEditGraphic.Visibility = ElementVisibility.Visible;
      mnuEditGraphic.Click += MnuEditGraphicActivate;
      //
      // mnuMaximizeRegion
      //
      resources.ApplyResources(mnuMaximizeRegion, "mnuMaximizeRegion");
      mnuMaximizeRegion.Name = "mnuMaximizeRegion";
      menuShortcutManager1.SetShortcut(mnuMaximizeRegion, Shortcut.CtrlShiftM);
      mnuMaximizeRegion.Visibility = ElementVisibility.Visible;
      mnuMaximizeRegion.Click += MnuMaximizeRegionActivate;
      //
      // mnuHelpPropertySheet
      //
      resources.ApplyResources(mnuHelpPropertySheet, "mnuHelpPropertySheet");
      mnuHelpPropertySheet.Name = "mnuHelpPropertySheet";
      menuShortcutManager1.SetShortcut(mnuHelpPropertySheet, Shortcut.F1);
      mnuHelpPropertySheet.Visibility = ElementVisibility.Visible;
      mnuHelpPropertySheet.Click += MnuHelpPropertySheetActivate;
      //
      // menuBar3
      //
      mImageSource.SetImageSource(menuBar3, ImageListType.All_16x16);
      menuBar3.Items.AddRange(new RadItem[] { mnuEdit, mnuInsert, mnuHelp });
      resources.ApplyResources(menuBar3, "menuBar3");
      menuBar3.Name = "menuBar3";
      //
      // mnuEdit
      //
      resources.ApplyResources(mnuEdit, "mnuEdit");
      mnuEdit.Items.AddRange(new RadItem[] { mnuEditGraphic, mnuMaximizeRegion });
      mnuEdit.Name = "mnuEdit";
      mnuEdit.ShowArrow = false;
      mnuEdit.Visibility = ElementVisibility.Visible;
      //
      // mnuInsert
      //
      resources.ApplyResources(mnuInsert, "mnuInsert");
      mnuInsert.Items.AddRange(new RadItem[] { mnuInsertFunction, mnuInsertAbsoluteRef, mnuInsertRelativeRef });
      mnuInsert.Name = "mnuInsert";
      mnuInsert.ShowArrow = false;
      mnuInsert.Visibility = ElementVisibility.Visible;
      //
      // mnuHelp
      //
      resources.ApplyResources(mnuHelp, "mnuHelp");
      mnuHelp.Items.AddRange(new RadItem[] { mnuHelpPropertySheet });
      mnuHelp.Name = "mnuHelp";
      mnuHelp.ShowArrow = false;
      mnuHelp.Visibility = ElementVisibility.Visible;
      //
      // errorProvider
      //
      errorProvider.ContainerControl = this;
      resources.ApplyResources(errorProvider, "errorProvider");
      //
      // statusProvider
      //
      statusProvider.ContainerControl = this;
      resources.ApplyResources(statusProvider, "statusProvider");
      //
      // tableLayoutPanel1
      //
      resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
      tableLayoutPanel1.Controls.Add(mTabControl, 0, 0);
      tableLayoutPanel1.Controls.Add(pnlBottom, 0, 1);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      tableLayoutPanel1.MouseMove += TableLayoutPanel1MouseMove;
      //
      // mTabControl
      //
      resources.ApplyResources(mTabControl, "mTabControl");
      mTabControl.Name = "mTabControl";
      mTabControl.RootElement.Padding = (Padding) resources.GetObject("mTabControl.RootElement.Padding");
      mTabControl.StripButtons = ~StripViewButtons.None;
      var stripElement = (RadPageViewStripElement) mTabControl.GetChildAt(0);
      stripElement.StripButtons = ~StripViewButtons.None;
      stripElement.ItemSpacing = 0;
      stripElement.Padding = (Padding) resources.GetObject("resource.Padding");
      mTabControl.SelectedPageChanged += mTabControl_PageSelected;
      //
      // pnlBottom
      //
      resources.ApplyResources(pnlBottom, "pnlBottom");
      pnlBottom.Controls.Add(pnlBottomLayout);
      pnlBottom.Name = "pnlBottom";
      //
      // pnlBottomLayout
      //
      resources.ApplyResources(pnlBottomLayout, "pnlBottomLayout");
      pnlBottomLayout.Controls.Add(pnlOkayCancel, 1, 0);
      pnlBottomLayout.Controls.Add(buttonTrain, 0, 0);
      pnlBottomLayout.Name = "pnlBottomLayout";
      pnlBottomLayout.MouseMove += TableLayoutPanel1MouseMove;
      //
      // pnlOkayCancel
      //
      resources.ApplyResources(pnlOkayCancel, "pnlOkayCancel");
      pnlOkayCancel.Name = "pnlOkayCancel";
      pnlOkayCancel.OkayErrorProviderMessage = "";
      pnlOkayCancel.OkayWarningProviderMessage = "";
      pnlOkayCancel.OkEnabled = true;
      pnlOkayCancel.OkErrorProviderMessage = "";
      pnlOkayCancel.OkVisible = true;
      //
      // buttonTrain
      //
      resources.ApplyResources(buttonTrain, "buttonTrain");
      buttonTrain.Name = "buttonTrain";
      buttonTrain.RootElement.MinSize = new Size(74, 24);
      buttonTrain.RootElement.Padding = (Padding) resources.GetObject("buttonTrain.RootElement.Padding");
      //
      // TabbedPropertyDialog
      //
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(tableLayoutPanel1);
      Controls.Add(mToolBar);
      Controls.Add(menuBar3);
      Name = "TabbedPropertyDialog";
      RootElement.ApplyShapeToControl = true;
      FormClosing += TabbedPropertyDialog_FormClosing;
      ((ISupportInitialize) mToolBar).EndInit();
      ((ISupportInitialize) menuBar3).EndInit();
      ((ISupportInitialize) errorProvider).EndInit();
      ((ISupportInitialize) statusProvider).EndInit();
      tableLayoutPanel1.ResumeLayout(false);
      tableLayoutPanel1.PerformLayout();
      ((ISupportInitialize) mTabControl).EndInit();
      pnlBottom.ResumeLayout(false);
      pnlBottom.PerformLayout();
      pnlBottomLayout.ResumeLayout(false);
      pnlBottomLayout.PerformLayout();
      ((ISupportInitialize) buttonTrain).EndInit();
      ((ISupportInitialize) this).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }

    /// <summary>
    /// Used when AddPage gets no shim: every action is disabled and does nothing, OK and Cancel
    /// stay allowed, texts are empty and the tooltip is ignored, so such a page never blocks OK or
    /// adds messages. The members are virtual so a subclass can override only what it needs.
    /// </summary>
    public class DefaultPageShim : IPropertyPageShim
    {
      public virtual bool InsertAbsoluteReferenceEnabled
      {
        get { return false; }
      }

      public virtual void InsertAbsoluteReference()
      {
      }

      public virtual bool InsertRelativeReferenceEnabled
      {
        get { return false; }
      }

      public virtual void InsertRelativeReference()
      {
      }

      public virtual bool InsertFunctionEnabled
      {
        get { return false; }
      }

      public virtual bool InsertFunctionChecked
      {
        get { return false; }
      }

      public virtual void InsertFunction()
      {
      }

      public virtual bool EditGraphicEnabled
      {
        get { return false; }
      }

      public virtual void EditGraphic()
      {
      }

      public virtual bool MaximizeRegionEnabled
      {
        get { return false; }
      }

      public virtual void MaximizeRegion()
      {
      }

      public virtual string HelpContext
      {
        get { return string.Empty; }
      }

      public virtual bool OkEnabled
      {
        get { return true; }
      }

      public virtual bool CancelEnabled
      {
        get { return true; }
      }

      public virtual ToolTip ToolTip
      {
        set { }
      }

      public virtual string ErrorText
      {
        get { return string.Empty; }
      }

      public virtual string StatusText
      {
        get { return string.Empty; }
      }
    }

    /// <summary>
    /// Forwards every shim member to the shared PropertiesCtrl, so the general tab's state comes
    /// entirely from that control.
    /// </summary>
    public class GeneralPageShim : IPropertyPageShim
    {
      private readonly PropertiesCtrl mCtrl;

      public GeneralPageShim(PropertiesCtrl ctrl)
      {
        mCtrl = ctrl;
      }

      public bool InsertAbsoluteReferenceEnabled
      {
        get { return mCtrl.InsertAbsoluteReferenceEnabled; }
      }

      public void InsertAbsoluteReference()
      {
        mCtrl.OnInsertAbsoluteRef();
      }

      public bool InsertRelativeReferenceEnabled
      {
        get { return mCtrl.InsertRelativeReferenceEnabled; }
      }

      public void InsertRelativeReference()
      {
        mCtrl.OnInsertRelativeRef();
      }

      public bool InsertFunctionEnabled
      {
        get { return mCtrl.InsertFunctionEnabled; }
      }

      public bool InsertFunctionChecked
      {
        get { return mCtrl.InsertFunctionChecked; }
      }

      public void InsertFunction()
      {
        mCtrl.OnInsertFunction();
      }

      public bool EditGraphicEnabled
      {
        get { return mCtrl.EditGraphicEnabled; }
      }

      public void EditGraphic()
      {
        mCtrl.OnEditGraphic();
      }

      public bool MaximizeRegionEnabled
      {
        get { return mCtrl.MaximizeRegionEnabled; }
      }

      public void MaximizeRegion()
      {
        mCtrl.OnMaximizeRegion();
      }

      public string HelpContext
      {
        get { return mCtrl.HelpKeyword; }
      }

      public bool OkEnabled
      {
        get { return mCtrl.OKEnabled; }
      }

      public bool CancelEnabled
      {
        get { return mCtrl.CancelEnabled; }
      }

      public ToolTip ToolTip
      {
        set { mCtrl.PropertySheetToolTip = value; }
      }

      public string ErrorText
      {
        get { return mCtrl.ErrorText; }
      }

      public string StatusText
      {
        get { return mCtrl.StatusText; }
      }
    }

    /// <summary>
    /// The dialog reads the Enabled flags and the action methods only for the selected page, while
    /// OkEnabled, CancelEnabled, ErrorText and StatusText are consulted across all pages.
    /// </summary>
    public interface IPropertyPageShim
    {
      bool InsertAbsoluteReferenceEnabled { get; }
      void InsertAbsoluteReference();
      bool InsertRelativeReferenceEnabled { get; }
      void InsertRelativeReference();
      bool InsertFunctionEnabled { get; }
      bool InsertFunctionChecked { get; }
      void InsertFunction();
      bool EditGraphicEnabled { get; }
      void EditGraphic();
      bool MaximizeRegionEnabled { get; }
      void MaximizeRegion();
      string HelpContext { get; }
      bool OkEnabled { get; }
      bool CancelEnabled { get; }
      ToolTip ToolTip { set; }
      string ErrorText { get; }
      string StatusText { get; }
    }

    /// <summary>
    /// An immutable record that links a tab page to its hosted control and shim; all page lookups
    /// match on Page or Control by reference.
    /// </summary>
    private class TabPageData
    {
      private readonly RadPageViewPage mPage;
      private readonly UserControl mCtrl;
      private readonly IPropertyPageShim mShim;

      public TabPageData(RadPageViewPage page, UserControl ctrl, IPropertyPageShim shim)
      {
        mPage = page;
        mCtrl = ctrl;
        mShim = shim;
      }

      public RadPageViewPage Page { get { return mPage; } }
      public UserControl Control { get { return mCtrl; } }
      public IPropertyPageShim Shim { get { return mShim; } }
    }

    /// <summary>
    /// Docks the single control to fill the page, gives it TabIndex 0 so it comes first in tab
    /// order, and matches its background to the page.
    /// </summary>
    private class SingleCtrlTabPage : RadPageViewPage
    {
      public SingleCtrlTabPage(UserControl ctrl, string title) : base(title)
      {
        Margin = new Padding(3,2,3,2);
        Padding = new Padding(3,2,3,2);
        ctrl.TabIndex = 0;
        ctrl.Dock = DockStyle.Fill;
        ctrl.Location = ClientRectangle.Location;
        ctrl.BackColor = this.BackColor;
        Controls.Add(ctrl);
      }
    }
  }
}
