namespace Cognex.VisionPro {
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Printing;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using System.Threading;
  using System.Windows.Forms;
  using Cognex.VisionPro.Implementation;
  using Cognex.VisionPro.Implementation.Internal;
  using static Cognex.VisionPro.Implementation.Internal.CogToolTerminals;
  using Cognex.VisionPro.Implementation.Resources;
  using System.Runtime.Serialization.Formatters.Binary;
  using System.Resources;
  using System.IO;

  /// <summary>
  /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
  /// </summary>
  [System.Obsolete("This class is obsolete.  Please use CogToolEditControlBaseV2 instead.")]
  public class CogToolEditControlBase : CogEditControlBase {

    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected StatusBar statusBar1;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBar toolBar1;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected CogToolDisplay cogToolDisplay1;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected TabControl tabControl1;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected StatusBarPanel sbPanelIcon;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected StatusBarPanel sbPanelStatusCode;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected StatusBarPanel sbPanelStatusMessage;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ImageList imlButtons;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbRun;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbElectric;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbLocalDisplay;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbFloatingDisplay;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbSep1;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbOpen;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbSave;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbSaveAs;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbReset;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbSep2;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbFloatingResults;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbSep3;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbToolTips;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolBarButton tbbHelp;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected TabPage tabPageSettings;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected Panel panelForTabControl;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected StatusBarPanel sbPanelProcessingTime;
    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected StatusBarPanel sbPanelTotalTime;

    private Icon[] mStatusIcons;
    private CogFloatingDisplayCollection mFloatingDisplays;
    private bool mLocalDisplayVisible = true;
    private string activeFile_ = "";

    private CogSubjectChangeEventArgs _overrideSubjectChangeEventArgs = null;

    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    protected ToolTip _toolTips;
    private Type formatterType = typeof(BinaryFormatter);
    private ContextMenu _saveOptionsMenu = null;

    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control for use by tool edit controls.
    /// </summary>
    public CogToolEditControlBase() {
      // The following properties need to be set for all CogToolEditControlBase Derived Controls.
      this.autoCreateSubject_ = true;

      // Get the status icons.
      Type ty = typeof(CogToolEditControlBase);
      Assembly asmLoadSurrogate = ty.Assembly;
      mStatusIcons = new Icon[4] { new Icon(asmLoadSurrogate.GetManifestResourceStream(ty, @"Icons.StatusAccept.ico")), new Icon(asmLoadSurrogate.GetManifestResourceStream(ty, @"Icons.StatusWarn.ico")), new Icon(asmLoadSurrogate.GetManifestResourceStream(ty, @"Icons.StatusReject.ico")), new Icon(asmLoadSurrogate.GetManifestResourceStream(ty, @"Icons.StatusError.ico")) };

      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Go through the setters in case we don't want to create them.
      SetLocalDisplayVisible(mLocalDisplayVisible);

      // Set up the floating displays.
      mFloatingDisplays = new CogFloatingDisplayCollection();
      mFloatingDisplays.Clearing += new EventHandler(this.mFloatingDisplays_Clearing);
      mFloatingDisplays.InsertedItem += new CogCollectionInsertEventHandler(this.mFloatingDisplays_InsertedItem);
      mFloatingDisplays.RemovingItem += new CogCollectionRemoveEventHandler(this.mFloatingDisplays_RemovingItem);
      mFloatingDisplays.ReplacingItem += new CogCollectionReplaceEventHandler(this.mFloatingDisplays_ReplacingItem);
      mFloatingDisplays.ReplacedItem += new CogCollectionReplaceEventHandler(this.mFloatingDisplays_ReplacedItem);

      // Watch the mouse
      this.statusBar1.MouseMove += new MouseEventHandler(this.statusBar1_MouseMove);

      // Set the tool tips from the resource file
      tbbRun.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RktbbRunCogToolEditControlBase");
      tbbElectric.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RktbbElectricCogToolEditControlBase");
      tbbLocalDisplay.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RktbbLocalDisplayCogToolEditControlBase");
      tbbFloatingDisplay.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RktbbFloatingDisplayCogToolEditControlBase");
      tbbOpen.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RktbbOpenCogToolEditControlBase");
      tbbSave.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RktbbSaveCogToolEditControlBase");
      tbbSaveAs.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RktbbSaveAsCogToolEditControlBase");
      tbbReset.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RktbbResetCogToolEditControlBase");
      tbbFloatingResults.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RktbbFloatingResultsCogToolEditControlBase");
      tbbToolTips.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RktbbToolTipsCogToolEditControlBase");
      tbbHelp.ToolTipText = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RktbbHelpCogToolEditControlBase");

      // Set the TabPage Label from the resource file
      tabPageSettings.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RktabPageSettingsCogToolEditControlBase");
    }

    /// <summary>
    /// This type supports the infrastructure of VisionPro and is not designed to be called from user code.  It is a generic control (tool edit control) for use in VisionPro.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }

        // Get rid of the floating displays.  It may be significant to the users to do so right away.
        foreach (CogFloatingDisplay cfd in mFloatingDisplays) {
          cfd.Dispose();
        }

        this.cogToolDisplay1.Dispose();

        if (_saveOptionsMenu != null) {
          _saveOptionsMenu.Dispose();
          _saveOptionsMenu = null;
        }

        SetSubject(null);
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Event fired when the name of the file associated with the tool changes
    /// </summary>
    public event EventHandler FilenameChanged;

    /// <summary>
    /// Event fired when a ShapeClickEvent it generated by one of the displays on this edit control
    /// </summary>
    public event CogShapeEventHandler ShapeClick;

    /// <summary>
    /// Event fired when a ShapeDragStopEvent it generated by one of the displays on this edit control
    /// </summary>
    public event CogShapeEventHandler ShapeDragStop;

    /// <summary>
    /// Event fired when the local tool sync object is to be changed
    /// </summary>
    public event EventHandler ToolSyncObjectChanging;

    /// <summary>
    /// Event fired when the local tool sync object has been to be changed
    /// </summary>
    public event EventHandler ToolSyncObjectChanged;

    /// <summary>
    /// Get or Set whether the edit control will automatically create a Tool when its Reset button is clicked
    /// </summary>
    [DefaultValue(true)]
    public bool AutoCreateTool {
      get {
        return autoCreateSubject_;
      }
      set {
        autoCreateSubject_ = value;
      }
    }

    /// <summary>
    /// Get or Set whether the edit control is to display its local display
    /// </summary>
    [DefaultValue(true)]
    public bool LocalDisplayVisible {
      get {
        return mLocalDisplayVisible;
      }
      set {
        bool fire = (value != mLocalDisplayVisible);
        if (fire) {
          OnLocalDisplayVisibleChanging();
        }
        if (value) {
          Width = cogToolDisplay1.Left + cogToolDisplay1.Width;

          if (fire)
            SetLocalDisplayVisible(true);
        }
        else {
          if (fire)
            SetLocalDisplayVisible(false);

          Width = panelForTabControl.Left + panelForTabControl.Width;
        }

        if (fire) {
          OnLocalDisplayVisibleChanged();
        }
      }
    }

    /// <summary>
    /// Get the name of the file associated with the tool
    /// </summary>
    [Browsable(false)]
    public string Filename {
      get {
        return (activeFile_);
      }
    }

    /// <summary>
    /// Get or Set the local sync object for the tool tree editor
    /// </summary>
    [Browsable(false)]
    public CogSyncObject ToolSyncObject {
      get {
        return (this.SyncObject);
      }
      set {
        this.SyncObject = value;
      }
    }

    /// <summary>
    /// This method is intended for use in derived classes.  Pass it an Accept/Warn/Reject/Exception value, and it will instead an Icon that can be used to represent the result.
    /// </summary>
    /// <param name="result">Result that we must determine what icon to use for</param>
    /// <returns>Icon data structure (16x16x32bpp) corresponding to the given region.</returns>
    protected virtual Icon GetStatusIcon(CogToolResultConstants result) {
      switch (result) {
        case CogToolResultConstants.Accept: return (mStatusIcons[0]);
        case CogToolResultConstants.Warning: return (mStatusIcons[1]);
        case CogToolResultConstants.Reject: return (mStatusIcons[2]);
        default: return (mStatusIcons[3]);
      }
    }

    /// <summary>
    /// If electric mode is on and the passed-in sender has electric mode enabled,
    /// then call Tool.Run.
    /// This is called from the enter events on a tool edit control.
    /// </summary>
    protected void CheckElectric(object sender) {
      if (electricProvider.Active && electricProvider.GetElectric((Control)sender)) {
        this.Tool.Run();
      }
    }

    /// <summary>
    /// Call this to attempt to run the help file.
    /// It checks to see if the VPRO_ROOT environment variable exists, which is set by the VisionPro installer.  
    /// If it does exist, it checks to see if the file is in a language subdirectory of VPRO_ROOT\doc, using Thread.CurrentThread.CurrentUICulture.  
    /// If not, or if VPRO_ROOT does not exist, ROOT_VX is checked, which should be set by the VisionPro developer's kit installer.  
    /// If the ROOT_VX environment variable exists, it checks for the file in the exe directory.  
    /// If the help file cannot be located, a message box is provided to show the user.
    /// </summary>
    protected void ShowHelp(string helpFileName, string keyword) {
      if (helpFileName == null) helpFileName = @"VisionPro.NET.chm";

      // Check for VPRO_ROOT
      string VproRootDir = Environment.GetEnvironmentVariable("VPRO_ROOT");
      if (VproRootDir != null)
        VproRootDir = VproRootDir + @"\Doc\" + Thread.CurrentThread.CurrentUICulture.Name + @"\";

      if ((VproRootDir != null) && (System.IO.File.Exists(VproRootDir + helpFileName))) {
        Help.ShowHelp(this, VproRootDir + helpFileName, keyword);
        return;
      }

      // Check for VPRO_ROOT in the English subdirectory
      string VproRootDirEnglish = Environment.GetEnvironmentVariable("VPRO_ROOT");
      if (VproRootDirEnglish != null)
        VproRootDirEnglish = VproRootDirEnglish + @"\Doc\en\";

      if ((VproRootDirEnglish != null) && (System.IO.File.Exists(VproRootDirEnglish + helpFileName))) {
        Help.ShowHelp(this, VproRootDirEnglish + helpFileName, keyword);
        return;
      }

      // Check for ROOT_VX
      string RootVxDir = Environment.GetEnvironmentVariable("ROOT_VX");
      if (RootVxDir != null) {
        bool isX64 = IntPtr.Size == 8;
        if (!isX64)
          RootVxDir = RootVxDir + @"\exe\debug\";
        else
          RootVxDir = RootVxDir + @"\exe_x64\debug\";
      }

      if ((RootVxDir != null) && (System.IO.File.Exists(RootVxDir + helpFileName))) {
        Help.ShowHelp(this, RootVxDir + helpFileName, keyword);
        return;
      }

      // Fall back to the default help file name, and try again.
      helpFileName = @"VisionPro.NET.chm";

      if ((VproRootDir != null) && (System.IO.File.Exists(VproRootDir + helpFileName))) {
        Help.ShowHelp(this, VproRootDir + helpFileName, keyword);
        return;
      }

      if ((VproRootDirEnglish != null) && (System.IO.File.Exists(VproRootDirEnglish + helpFileName))) {
        Help.ShowHelp(this, VproRootDirEnglish + helpFileName, keyword);
        return;
      }

      if ((RootVxDir != null) && (System.IO.File.Exists(RootVxDir + helpFileName))) {
        Help.ShowHelp(this, RootVxDir + helpFileName, keyword);
        return;
      }

      MessageBox.Show(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkShowHlpGiveUp"), CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkShowHlpUnableDsp"), MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// Call this function to maintain the name field of tools during serialization via the buttons on the local display
    /// </summary>
    /// <param name="newSubject">the object that will replace the Subject</param>
    protected void ReplaceSubject(object newSubject) {
      // Maintain the name of the tool, if applicable.
      object oldSubject = GetSubject();
      if (oldSubject is ICogTool && newSubject is ICogTool)
        ((ICogTool)newSubject).Name = ((ICogTool)oldSubject).Name;

      SetSubject(newSubject);
    }

    /// <summary>
    /// Use this to implement the event handler inside derived classes to wait for a event when the sync object is being changed.
    /// </summary>
    protected override void OnSyncObjectChanging() {
      // Event requested by the user.
      if (ToolSyncObjectChanging != null) {
        ToolSyncObjectChanging(this, EventArgs.Empty);
      }

      base.OnSyncObjectChanging();
    }

    /// <summary>
    /// Use this to implement the event handler inside derived classes to wait for a event when the sync object is has been changed.
    /// </summary>
    protected override void OnSyncObjectChanged() {
      cogToolDisplay1.ToolSyncObject = this.SyncObject;
      foreach (CogFloatingDisplay cfd in mFloatingDisplays) {
        cfd.ToolSyncObject = this.SyncObject;
      }

      // Event requested by the user.
      if (ToolSyncObjectChanged != null) {
        ToolSyncObjectChanged(this, EventArgs.Empty);
      }

      base.OnSyncObjectChanged();
    }

    /// <summary>
    /// This function is called inside VisionPro to give derived classes a chance to handle what happends when a new subject is about to be used.
    /// Try not to call this directly, unless you are maintaining the subject through a channel other than the SetSubject function.
    /// </summary>
    /// <param name="e">CogSubjectChangeEventArgs.  Use the TriggerType property to determine why the subject is changing, or 
    /// use the Subject or OldSubject properties to access the current subject or the soon-to-be old subject.</param>
    protected override void OnSubjectChanging(EventArgs e) {
      if (_overrideSubjectChangeEventArgs != null) {
        e = _overrideSubjectChangeEventArgs;
      }

      base.OnSubjectChanging(e);

      // Cut off stuff from the tool that we need to cut off.
      if (Tool != null) {
        Tool.Changed -= new CogChangedEventHandler(Tool_Changed);
        Tool.Disposed -= new EventHandler(Tool_Disposed);
        Tool.Running -= new EventHandler(Tool_Running);
        Tool.Ran -= new EventHandler(Tool_Ran);
      }
    }

    // We're on the SyncObject already here.
    private void UpdateToolbarButtonEnabledStates() {
      bool isToolNonNull = DesignMode || Tool != null;

      // Buttons for developers.  They act like operator buttons until a Subject is provided to the control.
      tbbReset.Enabled = (GetSubjectPropertyInfo() != null);
      tbbRun.Enabled = isToolNonNull;
      tbbElectric.Enabled = isToolNonNull;
      tbbLocalDisplay.Enabled = isToolNonNull;
      tbbFloatingDisplay.Enabled = isToolNonNull;
      tbbSave.Enabled = isToolNonNull;
      tbbSaveAs.Enabled = isToolNonNull;
    }

    /// <summary>
    /// This is an override of the OnCreateControl function that is called once the control is actually fully created and ready to use on-screen.
    /// If the ToolTips are macroscopically enabled, the new controls will have ToolTips until told otherwise through a UI interaction.
    /// </summary>
    protected override void OnCreateControl() {
      base.OnCreateControl();

      // Update the ToolTips.
      OnToolTipsClick(tbbToolTips.Pushed);
    }

    /// <summary>
    /// This function is called inside VisionPro to give derived classes a chance to handle what happends when a new subject has been used.
    /// </summary>
    protected override void OnSubjectChanged(EventArgs e) {
      if (_overrideSubjectChangeEventArgs != null) {
        e = _overrideSubjectChangeEventArgs;
      }

      base.OnSubjectChanged(e);

      UpdateToolbarButtonEnabledStates();

      // Make the connections.
      if (Tool == null) {
        if (!DesignMode)
          electricProvider.Active = false;

        UpdateStatusBar(null);
      }
      else {
        Tool.Changed += new CogChangedEventHandler(Tool_Changed);
        Tool.Disposed += new EventHandler(Tool_Disposed);
        Tool.Running += new EventHandler(Tool_Running);
        Tool.Ran += new EventHandler(Tool_Ran);

        electricProvider.Active = tbbElectric.Pushed;

        UpdateStatusBar(Tool.RunStatus);
      }

      // Update the current tool shown in the local display
      cogToolDisplay1.Tool = mLocalDisplayVisible ? Tool : null;

      // Update the current tool shown in the floating displays (all shown)
      foreach (CogFloatingDisplay cfd in mFloatingDisplays) {
        cfd.Tool = Tool;
      }
    }

    private delegate void Function(object sender, EventArgs e);

    /// <summary>
    /// This internal function is an override of SetClientSizeCore intended to implement the immovable width at 100 pixels
    /// on the development clients based on the VisionPro canvases.
    /// </summary>
    /// <param name="x">Requested new client width</param>
    /// <param name="y">Requested new client height</param>
    protected override void SetClientSizeCore(int x, int y) {
      // Find the general height from the bottom anchored controls
      int topStuffHeightOnly;
      if (tabControl1.Dock == DockStyle.Fill)
        topStuffHeightOnly = y;
      else
        topStuffHeightOnly = toolBar1.ButtonSize.Height + 8 + tabControl1.Height + statusBar1.Height;

      // If the display is visible, impose the fixed width constraint.
      if (LocalDisplayVisible) {
        int minWidth = cogToolDisplay1.Left + 100;

        if (x < minWidth)
          x = minWidth;

        if (y < topStuffHeightOnly)
          y = topStuffHeightOnly;
      }
      else {
        x = cogToolDisplay1.Left;
        y = topStuffHeightOnly;
      }

      // Call the base implementation last.
      base.SetClientSizeCore(x, y);
    }

    /// <summary>
    /// This is an override of the Run button behavior, which can be overridden in derived classes.
    /// This is the UI routine for Tool.Run().
    /// </summary>
    protected virtual void OnRunClick() {
      if (Tool != null) {
        Tool.Run();
      }
    }

    /// <summary>
    /// This is an override of the local display button behavior, which can be overridden in derived classes.
    /// This is the UI routine for hiding and showing the local display.
    /// </summary>
    /// <param name="pressed">Checked state of the button</param>
    protected virtual void OnLocalDisplayClick(bool pressed) {
      LocalDisplayVisible = pressed;
    }

    /// <summary>
    /// This is an override of the floating display button behavior, which can be overridden in derived classes.
    /// This is the UI routine showing a new floating display.
    /// </summary>
    protected virtual void OnFloatingDisplayClick() {
      mFloatingDisplays.Add(new CogFloatingDisplay());
    }

    /// <summary>
    /// This is an override of the electric mode button behavior, which can be overridden in derived classes.
    /// </summary>
    /// <param name="pressed">Checked state of the button</param>
    protected virtual void OnElectricClick(bool pressed) {
      electricProvider.Active = pressed;
    }

    /// <summary>
    /// This is an override of the open tool button behavior, which can be overridden in derived classes.
    /// This is the UI routine allowing the user to open a file containing a tool.
    /// </summary>
    protected virtual void OnOpenClick() {
      // There is alot of UI intermingled in this function.  Please do not copy/paste.  It would be better to refactor this code.

      object newSubject = null;
      Type newFormatterType = null;

      OpenFileDialog ofd = new OpenFileDialog();
      if (BrowseToFile(ofd)) {
        Stream openedStream = ofd.OpenFile();
        if (openedStream != null) {
          openedStream.Close();
          try {
            newSubject = CogSerializer.LoadObjectFromFile(ofd.FileName);
            newFormatterType = CogSerializer.GetFileFormat(ofd.FileName);

            // Set the File Format to binary on a absolute failure.  With no file format, how will you creat a valid vpp file than writing it with the .BinaryFormatter
            if (newFormatterType == null) {
              newFormatterType = typeof(BinaryFormatter);
            }
          }
          catch (Exception e) {
            // Inform the user that there's a file problem
            MessageBox.Show(e.Message, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkInvalidFile"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
          }
        }

        // Inform the user that the file does not contain the correct tool type.
        PropertyInfo pi = this.GetType().GetProperty("Subject");
        if (pi != null && newSubject != null && pi.PropertyType != newSubject.GetType() && !newSubject.GetType().IsSubclassOf(pi.PropertyType)) {
          MessageBox.Show(string.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkNotContain"), pi.PropertyType.Name), string.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkWrongToolType"), newSubject.GetType().Name), MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        if (newSubject != null) {
          activeFile_ = ofd.FileName;
          formatterType = newFormatterType;
          OnFilenameChanged(EventArgs.Empty);
        }

      }

      if (newSubject != null) {
        _overrideSubjectChangeEventArgs = new CogSubjectChangeEventArgs(CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.Persistence, this.GetSubject(), newSubject);

        try {
          ReplaceSubject(newSubject);
        }
        finally {
          _overrideSubjectChangeEventArgs = null;
        }
      }
    }

    /// <summary>
    /// This is an override of the save tool button behavior, which can be overridden in derived classes.
    /// This is the UI routine allowing the user to save the tool to the file that it was read from.
    /// If there is no file associated with the operator, they will get prompted to provide a file name.
    /// </summary>
    protected virtual void OnSaveClick() {
      if (activeFile_ == "") {
        OnSaveAsClick();
        return;
      }

      try {
        CogSerializer.SaveObjectToFile(Tool, activeFile_, formatterType);
      }
      catch (Exception excp) {
        MessageBox.Show(excp.Message, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkSaveError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// This is an override of the save tool button behavior, which can be overridden in derived classes.
    /// This is the UI routine allowing the user to save the tool to the file that it was read from.
    /// If there is no file associated with the operator, they will get prompted to provide a file name.
    /// </summary>
    protected virtual void OnSaveMinimumToolClick() {
      if (activeFile_ == "") {
        OnSaveMinimumToolAsClick();
        return;
      }

      try {
        CogSerializer.SaveObjectToFile(Tool, activeFile_, formatterType, CogSerializationOptionsConstants.Minimum);
      }
      catch (Exception excp) {
        MessageBox.Show(excp.Message, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkSaveError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// This is an override of the save minimum tool as button behavior, which can be overridden in derived classes.
    /// This is the UI routine allowing the user to save the minimum tool to a file.
    /// The user will get prompted to provide a file name.
    /// </summary>
    protected virtual void OnSaveMinimumToolAsClick() {
      SaveFileDialog sfd = new SaveFileDialog();

      if (BrowseToFile(sfd)) {
        try {
          CogSerializer.SaveObjectToFile(Tool, sfd.FileName, formatterType, CogSerializationOptionsConstants.Minimum);
        }
        catch (Exception excp) {
          MessageBox.Show(excp.Message, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkSaveError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    /// <summary>
    /// This is an override of the save tool as button behavior, which can be overridden in derived classes.
    /// This is the UI routine allowing the user to save the tool to a file.
    /// The user will get prompted to provide a file name.
    /// </summary>
    protected virtual void OnSaveAsClick() {
      SaveFileDialog sfd = new SaveFileDialog();

      if (BrowseToFile(sfd)) {
        try {
          CogSerializer.SaveObjectToFile(Tool, sfd.FileName, formatterType);
        }
        catch (Exception excp) {
          MessageBox.Show(excp.Message, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkSaveError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    private FileInfo FindVtt(string typename) {
      return FindVtt(typename, CogStaticUtilities.GetVisionProBinPath() + @"Templates\Tools");
    }

    private FileInfo FindVtt(string typename, string basePath) {
      if (!Directory.Exists(basePath))
        return null;

      string p = Path.Combine(basePath, typename + ".vtt");
      if (File.Exists(p))
        return new FileInfo(p);

      string[] dirs = Directory.GetDirectories(basePath);
      foreach (string dir in dirs) {
        FileInfo file = FindVtt(typename, dir);
        if (file != null)
          return file;
      }

      return null;
    }

    /// <summary>
    /// This is an override of the reset tool button behavior, which can be overridden in derived classes.
    /// This is a UI routine, but it calls setSubject which does all of the real work.
    /// </summary>
    protected virtual void OnResetClick() {
      Type subjectType = GetSubjectPropertyInfo()?.PropertyType;
      if (subjectType == null) {
        throw (new ApplicationException(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkResetOnlyImpl")));
      }

      FileInfo vttFile;
      vttFile = FindVtt(subjectType.Name);
      bool isVttFileLarge = vttFile != null && vttFile.Length > 450;
      DialogResult dr = Cognex.VisionPro.Implementation.Internal.CogResetToolMessageBox.Show(isVttFileLarge);
      if (dr == DialogResult.Cancel)
        return;

      bool useTemplate = (dr == DialogResult.Yes);
      object newSubject = null;
      Exception createError = null;
      try {            
        if (useTemplate)
          newSubject = CogSerializer.LoadObjectFromFile(vttFile.FullName);
        else
          newSubject = Activator.CreateInstance(subjectType);
      }
      catch (Exception ex) {
        createError = ex;
      }
      finally {
        if (newSubject == null)
          throw (new ApplicationException(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkFailedCreateSubject"), createError));
      }

      activeFile_ = "";
      OnFilenameChanged(EventArgs.Empty);

      _overrideSubjectChangeEventArgs = new CogSubjectChangeEventArgs(CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.Reset, this.GetSubject(), newSubject);

      try {
        ReplaceSubject(newSubject);
      }
      finally {
        _overrideSubjectChangeEventArgs = null;
      }
    }

    /// <summary>
    /// This is an override of the floating result button behavior, which can be overridden in derived classes.
    /// This is a UI routine showing result in a floating window.
    /// But this method has not implemented yet.
    /// </summary>
    /// <param name="pressed">Checked Value of the button</param>
    protected virtual void OnFloatingResultsClick(bool pressed) {
      throw (new NotImplementedException(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkFloatResultNotImpl")));
    }

    /// <summary>
    /// This is an override of the tool tips button behavior, which can be overridden in derived classes.
    /// This is the UI routine for hiding and showing the tooltips.
    /// </summary>
    /// <param name="pressed">Checked state of the button</param>
    protected virtual void OnToolTipsClick(bool pressed) {
      _toolTips.Active = pressed;
    }

    /// <summary>
    /// This is an override of the help button behavior, which can be overridden in derived classes.
    /// This is the UI routine for displaying the help manuals.
    /// </summary>
    protected virtual void OnHelpClick() {
      ShowHelp(null, null);
    }

    private void ShowSaveOptionMenus(Function saveTool, Function saveMinimumTool, ToolBarButtonClickEventArgs e) {
      MenuItem mSaveTool = new MenuItem(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkSaveWholeTool"));
      MenuItem mSaveMinimum = new MenuItem(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkSaveMinimumTool"));

      if (_saveOptionsMenu != null)
        _saveOptionsMenu.Dispose();

      ContextMenu cm = new ContextMenu(new MenuItem[] { mSaveTool, mSaveMinimum });
      _saveOptionsMenu = cm;

      mSaveTool.Click += new EventHandler(saveTool);
      mSaveMinimum.Click += new EventHandler(saveMinimumTool);

      cm.Show((Control)e.Button.Parent, new Point(e.Button.Rectangle.Left, e.Button.Rectangle.Bottom));
    }

    private void mSaveMinimum_Click(object sender, EventArgs e) {
      this.OnSaveMinimumToolClick();
    }

    private void mSaveTool_Click(object sender, EventArgs e) {
      this.OnSaveClick();
    }

    private void mSaveMinimumAs_Click(object sender, EventArgs e) {
      this.OnSaveMinimumToolAsClick();
    }

    private void mSaveToolAs_Click(object sender, EventArgs e) {
      this.OnSaveAsClick();
    }

    /// <summary>
    /// This is a UI event handler which must be called from inside a WndProc inside the type that it is contained in.  It is triggered by VisionPro and not this edit control directly.
    /// An event implemented by the resulting toolbar for the edit controls.  The event is fired when the user clicks somewhere on the tool bar.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
      bool didLock = false;

      if (this.SyncObject != null && this.SyncObject.ThreadID != Thread.CurrentThread.ManagedThreadId) {
        didLock = this.SyncObject.TryLock();
        if (!didLock) {
          MethodInfo minfo = typeof(CogToolEditControlBase).GetMethod("toolBar1_ButtonClick", BindingFlags.Instance | BindingFlags.NonPublic);
          EnqueueSyncObjectBlockedCommand(new CogMethodInfo(minfo, new object[] { sender, e }));
          return;
        }
      }
      try {
        toolBar1.Focus();

        switch ((string)e.Button.Tag) {
          case "Run":
            this.OnRunClick();
            break;
          case "LocalDisplay":
            this.OnLocalDisplayClick(tbbLocalDisplay.Pushed);
            break;
          case "FloatingDisplay":
            this.OnFloatingDisplayClick();
            break;
          case "Electric":
            this.OnElectricClick(tbbElectric.Pushed);
            break;
          case "Open":
            this.OnOpenClick();
            break;
          case "Save":
            ShowSaveOptionMenus(new Function(this.mSaveTool_Click), new Function(this.mSaveMinimum_Click), e);
            break;
          case "SaveAs":
            ShowSaveOptionMenus(new Function(this.mSaveToolAs_Click), new Function(this.mSaveMinimumAs_Click), e);
            break;
          case "Reset":
            this.OnResetClick();
            break;
          case "FloatingResults":
            this.OnFloatingResultsClick(tbbFloatingResults.Pushed);
            break;
          case "ToolTips":
            this.OnToolTipsClick(tbbToolTips.Pushed);
            break;
          case "Help":
            this.OnHelpClick();
            break;
        }
      }
      finally {
        if (didLock)
          this.SyncObject.Unlock();
      }
    }

    /// <summary>
    /// Raises the FilenameChanged event when the file associated with the tool changes.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnFilenameChanged(EventArgs e) {
      // Event requested by the user.
      if (FilenameChanged != null) {
        FilenameChanged(this, e);
      }
    }

    /// <summary>
    /// Called when a shape is clicked in the display, can be overridden by inherited classes
    /// </summary>
    /// <param name="sender">Who is asking</param>
    /// <param name="e">Event args, e.g., the shape</param>
    protected virtual void OnShapeClick(object sender, CogShapeEventArgs e) {
      // Event requested by the user.
      if (ShapeClick != null) {
        ShapeClick(this, e);
      }
    }

    /// <summary>
    /// Called when a shape is dragged in the display, can be overridden by inherited classes
    /// </summary>
    /// <param name="sender">Who is asking</param>
    /// <param name="e">Event args, e.g., the shape</param>
    protected virtual void OnShapeDragStop(object sender, CogShapeEventArgs e) {
      // Event requested by the user.
      if (ShapeDragStop != null) {
        ShapeDragStop(this, e);
      }
    }

    /// <summary>
    /// Called when the LocalDisplayVisible property is about to change, can be overridden by inherited classes
    /// </summary>
    protected virtual void OnLocalDisplayVisibleChanging() {
    }

    /// <summary>
    /// Called after the LocalDisplayVisible property changes, can be overridden by inherited classes
    /// </summary>
    protected virtual void OnLocalDisplayVisibleChanged() {
    }

    private ICogTool Tool {
      get {
        return ((ICogTool)GetSubject());
      }
    }

    private bool BrowseToFile(FileDialog fileDialog) {
      FileInfo folder = (activeFile_ == "") ? null : new FileInfo(activeFile_);

      if (folder != null)
        fileDialog.InitialDirectory = folder.DirectoryName;

      if (fileDialog is SaveFileDialog) {
        fileDialog.Filter = @"VisionPro .NET Binary Format (*.vpp)|*.vpp";
        fileDialog.FilterIndex = 1;
      }
      else {
        fileDialog.Filter = @"VisionPro Persistence Files (*.vpp)|*.vpp";
      }

      fileDialog.RestoreDirectory = false;

      if (fileDialog.ShowDialog() == DialogResult.OK) {
        if (fileDialog is SaveFileDialog) {
          activeFile_ = fileDialog.FileName;
          formatterType = typeof(BinaryFormatter);
          OnFilenameChanged(EventArgs.Empty);
        }
        return (true);
      }

      return (false);
    }

    private void SetLocalDisplayVisible(bool ShowDisplay) {
      mLocalDisplayVisible = ShowDisplay;

      // Update the current tool shown in the local display
      cogToolDisplay1.Tool = mLocalDisplayVisible ? Tool : null;

      // Take care of the mouse event handlers
      if (ShowDisplay) {
        cogToolDisplay1.ShapeClick += new CogShapeEventHandler(OnShapeClick);
        cogToolDisplay1.ShapeDragStop += new CogShapeEventHandler(OnShapeDragStop);
      }
      else {
        cogToolDisplay1.ShapeClick -= new CogShapeEventHandler(OnShapeClick);
        cogToolDisplay1.ShapeDragStop -= new CogShapeEventHandler(OnShapeDragStop);
      }

      cogToolDisplay1.Visible = ShowDisplay;
      tbbLocalDisplay.Pushed = ShowDisplay;
    }

    /// <summary>
    /// This function is called as a notification that the Subject has raised its Changed event and gives derived classes a chance to handle the notification.
    /// </summary>
    protected virtual void Tool_Changed(object sender, CogChangedEventArgs e) {
    }

    /// <summary>
    /// This function is called inside VisionPro as a notification that the Subject object has been disposed and gives derived classes a chance to handle the notification
    /// as well as release the pointers.  Try not to call this directly.
    /// </summary>
    protected virtual void Tool_Disposed(object sender, EventArgs e) {
      SetSubject(null);
    }

    /// <summary>
    /// This function is called inside VisionPro as a notification that the Subject is about to be ran into and gives derived classes a chance to handle the notification.
    /// </summary>
    protected virtual void Tool_Running(object sender, EventArgs e) {
    }

    private delegate void ToolRan(ICogRunStatus runStatus);

    /// <summary>
    /// This function is called inside VisionPro as a notification that the Subject has been ran into and gives derived classes a chance to handle the notification.  After this, VisionPro fires up the UpdateStatusBar function.
    /// </summary>
    protected virtual void Tool_Ran(object sender, EventArgs e) {
      if (this.InvokeRequired) {
        IAsyncResult ar = this.BeginInvoke(new ToolRan(this.UpdateStatusBar), new object[] { this.Tool.RunStatus });
        while (!ar.IsCompleted && !ar.AsyncWaitHandle.WaitOne(300, false))
          ;
        this.EndInvoke(ar);
      }
      else
        UpdateStatusBar(Tool.RunStatus);
    }

    private void statusBar1_MouseMove(object sender, MouseEventArgs e) {
      if (tbbToolTips.Pushed) {
        if (Tool != null) {
          int theLeft = statusBar1.Left;
          int index = 0;
          foreach (StatusBarPanel panel in statusBar1.Panels) {
            if (e.X >= theLeft && e.X < theLeft + panel.Width) {
              if (Tool.RunStatus.TotalTime == 0)
                panel.ToolTipText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkiPanelCogToolEditControlBase");
              else {
                switch (index) {
                  case 0:
                    if (Tool.RunStatus.Exception != null)
                      panel.ToolTipText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkiPanel0CogToolEditControlBase");
                    else if (Tool.RunStatus.Exception == null)
                      panel.ToolTipText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkiPanel01CogToolEditControlBase");
                    else
                      panel.ToolTipText = Tool.RunStatus.Message;
                    break;
                  case 1:
                    panel.ToolTipText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkiPanel1CogToolEditControlBase");
                    break;
                  case 2:
                    panel.ToolTipText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkiPanel2CogToolEditControlBase");
                    break;
                  case 3:
                    if (Tool.RunStatus.Exception != null)
                      panel.ToolTipText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkiPanel3CogToolEditControlBase");
                    else {
                      panel.ToolTipText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkiPanel31CogToolEditControlBase");
                    }
                    break;
                  case 4:
                    string s = statusBar1.Panels[4].Text;
                    if (s == "") s = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkiPanel31CogToolEditControlBase");
                    panel.ToolTipText = s;
                    break;
                }
              }
            }
            theLeft += panel.Width;
            index++;
          }
        }
      }
      else {
        foreach (StatusBarPanel panel in statusBar1.Panels) {
          panel.ToolTipText = "";
        }
      }
    }

    /// <summary>
    /// This function is called inside VisionPro as a notification that the Subject has change to give derived classes a chance to handle the notification.
    /// </summary>
    /// <param name="runStatus">The result of the tool run, or null if no result</param>
    protected virtual void UpdateStatusBar(ICogRunStatus runStatus) {
      if (runStatus == null) {
        sbPanelIcon.Icon = null;
        sbPanelStatusCode.Text = "";
        sbPanelStatusMessage.Text = "";
        sbPanelProcessingTime.Text = "";
        sbPanelTotalTime.Text = "";
        return;
      }

      // Status icon
      sbPanelIcon.Icon = GetStatusIcon(runStatus.Result);

      // Exception code (if any).
      if (runStatus.Exception != null) {
        sbPanelStatusCode.Text = "0x" + Marshal.GetHRForException(runStatus.Exception).ToString("x8");
      }
      else {
        sbPanelStatusCode.Text = "";
      }

      // Result message (if any).
      sbPanelStatusMessage.Text = runStatus.Message;

      // Processing time.
      sbPanelProcessingTime.Text = runStatus.ProcessingTime.ToString("F2") + "ms";

      // Total time.
      sbPanelTotalTime.Text = runStatus.TotalTime.ToString("F2") + "ms";
    }

    #region Windows Form Designer generated code
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CogToolEditControlBase));
      this.statusBar1 = new System.Windows.Forms.StatusBar();
      this.sbPanelIcon = new System.Windows.Forms.StatusBarPanel();
      this.sbPanelProcessingTime = new System.Windows.Forms.StatusBarPanel();
      this.sbPanelTotalTime = new System.Windows.Forms.StatusBarPanel();
      this.sbPanelStatusCode = new System.Windows.Forms.StatusBarPanel();
      this.sbPanelStatusMessage = new System.Windows.Forms.StatusBarPanel();
      this.toolBar1 = new System.Windows.Forms.ToolBar();
      this.tbbRun = new System.Windows.Forms.ToolBarButton();
      this.tbbElectric = new System.Windows.Forms.ToolBarButton();
      this.tbbLocalDisplay = new System.Windows.Forms.ToolBarButton();
      this.tbbFloatingDisplay = new System.Windows.Forms.ToolBarButton();
      this.tbbSep1 = new System.Windows.Forms.ToolBarButton();
      this.tbbOpen = new System.Windows.Forms.ToolBarButton();
      this.tbbSave = new System.Windows.Forms.ToolBarButton();
      this.tbbSaveAs = new System.Windows.Forms.ToolBarButton();
      this.tbbReset = new System.Windows.Forms.ToolBarButton();
      this.tbbSep2 = new System.Windows.Forms.ToolBarButton();
      this.tbbFloatingResults = new System.Windows.Forms.ToolBarButton();
      this.tbbSep3 = new System.Windows.Forms.ToolBarButton();
      this.tbbToolTips = new System.Windows.Forms.ToolBarButton();
      this.tbbHelp = new System.Windows.Forms.ToolBarButton();
      this.imlButtons = new System.Windows.Forms.ImageList(this.components);
      this.panelForTabControl = new System.Windows.Forms.Panel();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPageSettings = new System.Windows.Forms.TabPage();
      this.cogToolDisplay1 = new Cognex.VisionPro.CogToolDisplay();
      this._toolTips = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).BeginInit();
      this.panelForTabControl.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // statusBar1
      // 
      this.statusBar1.Location = new System.Drawing.Point(0, 335);
      this.statusBar1.Name = "statusBar1";
      this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.sbPanelIcon,
            this.sbPanelProcessingTime,
            this.sbPanelTotalTime,
            this.sbPanelStatusCode,
            this.sbPanelStatusMessage});
      this.statusBar1.ShowPanels = true;
      this.statusBar1.Size = new System.Drawing.Size(748, 17);
      this.statusBar1.TabIndex = 1;
      this.statusBar1.Text = "statusBar1";
      // 
      // sbPanelIcon
      // 
      this.sbPanelIcon.Width = 18;
      // 
      // sbPanelProcessingTime
      // 
      this.sbPanelProcessingTime.Text = "0ms";
      this.sbPanelProcessingTime.Width = 58;
      // 
      // sbPanelTotalTime
      // 
      this.sbPanelTotalTime.Text = "0ms";
      this.sbPanelTotalTime.Width = 58;
      // 
      // sbPanelStatusCode
      // 
      this.sbPanelStatusCode.Width = 96;
      // 
      // sbPanelStatusMessage
      // 
      this.sbPanelStatusMessage.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
      this.sbPanelStatusMessage.Width = 502;
      // 
      // toolBar1
      // 
      this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbRun,
            this.tbbElectric,
            this.tbbLocalDisplay,
            this.tbbFloatingDisplay,
            this.tbbSep1,
            this.tbbOpen,
            this.tbbSave,
            this.tbbSaveAs,
            this.tbbReset,
            this.tbbSep2,
            this.tbbFloatingResults,
            this.tbbSep3,
            this.tbbToolTips,
            this.tbbHelp});
      this.toolBar1.ButtonSize = new System.Drawing.Size(23, 23);
      this.toolBar1.DropDownArrows = true;
      this.toolBar1.ImageList = this.imlButtons;
      this.toolBar1.Location = new System.Drawing.Point(0, 0);
      this.toolBar1.Name = "toolBar1";
      this.toolBar1.ShowToolTips = true;
      this.toolBar1.Size = new System.Drawing.Size(748, 29);
      this.toolBar1.TabIndex = 2;
      this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
      // 
      // tbbRun
      // 
      this.tbbRun.ImageIndex = 0;
      this.tbbRun.Tag = "Run";
      this.tbbRun.ToolTipText = "Run";
      // 
      // tbbElectric
      // 
      this.tbbElectric.ImageIndex = 1;
      this.tbbElectric.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
      this.tbbElectric.Tag = "Electric";
      this.tbbElectric.ToolTipText = "Electric Mode";
      // 
      // tbbLocalDisplay
      // 
      this.tbbLocalDisplay.ImageIndex = 2;
      this.tbbLocalDisplay.Pushed = true;
      this.tbbLocalDisplay.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
      this.tbbLocalDisplay.Tag = "LocalDisplay";
      this.tbbLocalDisplay.ToolTipText = "Local Display";
      // 
      // tbbFloatingDisplay
      // 
      this.tbbFloatingDisplay.ImageIndex = 3;
      this.tbbFloatingDisplay.Tag = "FloatingDisplay";
      this.tbbFloatingDisplay.ToolTipText = "Floating Display";
      // 
      // tbbSep1
      // 
      this.tbbSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // tbbOpen
      // 
      this.tbbOpen.ImageIndex = 4;
      this.tbbOpen.Tag = "Open";
      this.tbbOpen.ToolTipText = "Open";
      // 
      // tbbSave
      // 
      this.tbbSave.Enabled = false;
      this.tbbSave.ImageIndex = 5;
      this.tbbSave.Tag = "Save";
      this.tbbSave.ToolTipText = "Save";
      // 
      // tbbSaveAs
      // 
      this.tbbSaveAs.Enabled = false;
      this.tbbSaveAs.ImageIndex = 6;
      this.tbbSaveAs.Tag = "SaveAs";
      this.tbbSaveAs.ToolTipText = "Save As";
      // 
      // tbbReset
      // 
      this.tbbReset.Enabled = false;
      this.tbbReset.ImageIndex = 7;
      this.tbbReset.Tag = "Reset";
      this.tbbReset.ToolTipText = "Reset";
      // 
      // tbbSep2
      // 
      this.tbbSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // tbbFloatingResults
      // 
      this.tbbFloatingResults.Enabled = false;
      this.tbbFloatingResults.ImageIndex = 8;
      this.tbbFloatingResults.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
      this.tbbFloatingResults.Tag = "FloatingResults";
      this.tbbFloatingResults.ToolTipText = "Show Floating Results";
      // 
      // tbbSep3
      // 
      this.tbbSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // tbbToolTips
      // 
      this.tbbToolTips.ImageIndex = 9;
      this.tbbToolTips.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
      this.tbbToolTips.Tag = "ToolTips";
      this.tbbToolTips.ToolTipText = "Show ToolTips";
      // 
      // tbbHelp
      // 
      this.tbbHelp.ImageIndex = 10;
      this.tbbHelp.Tag = "Help";
      this.tbbHelp.ToolTipText = "Help";
      // 
      // imlButtons
      // 
      this.imlButtons.ImageSize = new System.Drawing.Size(16, 16);
      this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
      this.imlButtons.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // panelForTabControl
      // 
      this.panelForTabControl.Controls.Add(this.tabControl1);
      this.panelForTabControl.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelForTabControl.Location = new System.Drawing.Point(0, 29);
      this.panelForTabControl.Name = "panelForTabControl";
      this.panelForTabControl.Size = new System.Drawing.Size(489, 306);
      this.panelForTabControl.TabIndex = 3;
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPageSettings);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(489, 296);
      this.tabControl1.TabIndex = 0;
      // 
      // tabPageSettings
      // 
      this.tabPageSettings.Location = new System.Drawing.Point(4, 22);
      this.tabPageSettings.Name = "tabPageSettings";
      this.tabPageSettings.Size = new System.Drawing.Size(481, 270);
      this.tabPageSettings.TabIndex = 0;
      this.tabPageSettings.Text = "Settings";
      // 
      // cogToolDisplay1
      // 
      this.cogToolDisplay1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cogToolDisplay1.Location = new System.Drawing.Point(489, 29);
      this.cogToolDisplay1.Name = "cogToolDisplay1";
      this.cogToolDisplay1.SelectedRecordKey = null;
      this.cogToolDisplay1.Size = new System.Drawing.Size(259, 306);
      this.cogToolDisplay1.TabIndex = 4;
      this.cogToolDisplay1.Tool = null;
      this.cogToolDisplay1.ToolSyncObject = null;
      this.cogToolDisplay1.UserRecord = null;
      // 
      // CogToolEditControlBase
      // 
      this.Controls.Add(this.cogToolDisplay1);
      this.Controls.Add(this.panelForTabControl);
      this.Controls.Add(this.toolBar1);
      this.Controls.Add(this.statusBar1);
      this.Name = "CogToolEditControlBase";
      this.Size = new System.Drawing.Size(748, 352);
      ((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).EndInit();
      this.panelForTabControl.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
    private void FloatingDisplayAdded(CogFloatingDisplay fd) {
      fd.Tool = this.Tool;
      fd.Show();

      fd.Closed += new EventHandler(FloatingDisplay_Closed);

      // Take care of the mouse event handlers
      fd.ShapeClick += new CogShapeEventHandler(OnShapeClick);
      fd.ShapeDragStop += new CogShapeEventHandler(OnShapeDragStop);
    }

    private void FloatingDisplayRemoved(CogFloatingDisplay fd) {
      fd.Tool = null;
      fd.Hide();

      fd.Closed -= new EventHandler(FloatingDisplay_Closed);

      // Take care of the mouse event handlers
      fd.ShapeClick -= new CogShapeEventHandler(OnShapeClick);
      fd.ShapeDragStop -= new CogShapeEventHandler(OnShapeDragStop);
    }

    private void mFloatingDisplays_Clearing(object sender, EventArgs e) {
      foreach (CogFloatingDisplay cfd in mFloatingDisplays) {
        FloatingDisplayRemoved(cfd);
      }
    }

    private void mFloatingDisplays_InsertedItem(object sender, CogCollectionInsertEventArgs e) {
      FloatingDisplayAdded(mFloatingDisplays[e.Index]);
    }

    private void mFloatingDisplays_RemovingItem(object sender, CogCollectionRemoveEventArgs e) {
      FloatingDisplayRemoved(mFloatingDisplays[e.Index]);
    }

    private void mFloatingDisplays_ReplacingItem(object sender, CogCollectionReplaceEventArgs e) {
      FloatingDisplayRemoved(mFloatingDisplays[e.Index]);
    }

    private void mFloatingDisplays_ReplacedItem(object sender, CogCollectionReplaceEventArgs e) {
      FloatingDisplayAdded(mFloatingDisplays[e.Index]);
    }

    private void FloatingDisplay_Closed(object sender, EventArgs e) {
      mFloatingDisplays.Remove((CogFloatingDisplay)sender);
    }
  }
}
