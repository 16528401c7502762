/*
 * Provides the edit control for an image-file tool. From it the user can create, open, save-as and
 * close image files, switch between read-only and recording modes, browse images with a thumbnail
 * viewer, a slider and navigation buttons, and delete images. Each widget's state comes from gates
 * made by CreateGate: each gate watches property paths on Subject and calls a handler when they
 * change. Gates are kept in mGates, pointed at the current subject in InitializeFromSubject and
 * disposed in Dispose. Enable handlers are also chained onto mSubjectInUseChangedDelegate, so they
 * are recomputed when the subject's in-use state changes. User actions act on Operator, the
 * subject's image file, and most index moves happen inside a CogChangedEventSuspender scope on the
 * subject.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ImageFile.Implementation;
using Cognex.VisionPro.ImageFile.Implementation.Resources;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro;

namespace Cognex.VisionPro.ImageFile
{
  /// <summary>
  /// V2 Edit Control for CogImageFileTool.
  /// </summary>
  [System.Drawing.ToolboxBitmap(typeof(CogImageFileEditV2))]
  [ToolboxItem(true)]
  public class CogImageFileEditV2 : CogToolEditControlBaseV2
  {
    /// <summary>
    /// Label that shows an image count. The `new` modifier hides an inherited nested type of the
    /// same name. Assigning ImageCount rewrites the text from one of two localized formats: counts
    /// above 1 use one format, and 0 or 1 use the other. For example, 3 uses the first and 1 uses
    /// the second.
    /// </summary>
    new private class CogImageCountLabel : Label
    {
      /// <summary>
      /// Last assigned count. The text stays empty until the first assignment, which
      /// InitializeComponent makes with 0.
      /// </summary>
      private int mImageCount;

      public CogImageCountLabel()
      {
        mImageCount = 0;
      }

      /// <summary>
      /// Hidden keeps the designer from writing Text into serialized code, because the displayed
      /// text is always derived from ImageCount.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public override string Text
      {
        get
        {
          return base.Text;
        }
      }

      public int ImageCount
      {
        set
        {
          mImageCount = value;
          if (mImageCount > 1)
            base.Text = string.Format(CogImageFileEditV2.LocalizeString("Rk1011"), new object[] { mImageCount });
          else
            base.Text = string.Format(CogImageFileEditV2.LocalizeString("Rk1012"), new object[] { mImageCount });
        }
        get
        {
          return mImageCount;
        }
      }
    }

    /// <summary>
    /// Collects enable-state handlers that must rerun when the subject's in-use state flips. The
    /// Initialize* methods add to it, and SubjectInUseChanged invokes it. It stays null until the
    /// first handler is added.
    /// </summary>
    private CogChangedEventHandler mSubjectInUseChangedDelegate;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CogImageFileTool Subject
    {
      get
      {
        return((CogImageFileTool)GetSubject());
      }
      set
      {
        SetSubject(value);
      }
    }

    #region Operator Param Changed

    /// <summary>
    /// Locks the filename box while the file is open for Record or WriteOnly and unlocks it
    /// otherwise. The back color is only set when locking, so unlocking keeps the current color. It
    /// dereferences Subject.Operator without a null check, so callers must ensure both exist.
    /// </summary>
    private void OperatorChanged()
    {
      CogImageFileModeConstants openMode = this.Subject.Operator.OpenMode;
      txtFileName.ReadOnly = ((openMode == CogImageFileModeConstants.Record) || (openMode == CogImageFileModeConstants.WriteOnly));

      if (txtFileName.ReadOnly)
        txtFileName.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;

      txtFileName.Enabled = !txtFileName.ReadOnly;
    }

    #endregion

    #region View Parameter Properties

    /// <summary>
    /// Passes straight through to the viewer's selection color. ViewerSubject_OpenModeChanged
    /// overwrites it with Lime or Transparent on every OpenMode change, so a value set here lasts
    /// only until the next such change.
    /// </summary>
    public System.Drawing.Color OutputHighLight
    {
      set
      {
        custThumbnailViewer.SelectionColor = value;
      }
      get
      {
        return custThumbnailViewer.SelectionColor;
      }
    }

    #endregion

    #region ctor
    /// <summary>
    /// InitializeComponent must run first so the child controls exist before the following methods
    /// attach handlers and gates to them. Strings are localized last, once tooltips and labels
    /// exist.
    /// </summary>
    public CogImageFileEditV2()
    {
      InitializeComponent();
      InitializeToolbar();
      InitializeTxtFileName();
      InitializeTxtNumImages();
      InitializeCustThumbnailViewer();
      InitializeSldImageSelector();
      InitializeBtnFirstImage();
      InitializeBtnPreviousImage();
      InitializeBtnCurrentImage();
      InitializeBtnNextImage();
      InitializeBtnLastImage();
      InitializeBtnDelete();
      InitializeLblControlState();
      InitializeDisplays();
      LocalizeStrings();
    }
    #endregion

    #region Toolbar
    /// <summary>
    /// The five file buttons are handled here and are never forwarded to the base. Every other
    /// button goes to the base handler, and the tooltip button first copies its pushed state to the
    /// thumbnail viewer.
    /// </summary>
    protected override void tbrButtons_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
    {
      // Record
      if (e.Button == tbbRecord)
        OnRecord(e.Button.Pushed);
      else if (e.Button == tbbNewImageFile)
        OnNewImageFile();
      else if (e.Button == tbbOpenImageFile)
        OnOpenImageFile();
      else if (e.Button == tbbSaveImageFile)
        OnSaveImageFile();
      else if (e.Button == tbbCloseImageFile)
        OnCloseImageFile();
      else
      {
        if (e.Button == tbbToolTips)
          custThumbnailViewer.ToolTip = tbbToolTips.Pushed;
        base.tbrButtons_ButtonClick(sender, e);
      }
    }

    /// <summary>
    /// Created at field initialization, so they exist before InitializeToolbar inserts them and
    /// before any click can reach tbrButtons_ButtonClick.
    /// </summary>
    private ToolBarButton tbbRecord = new ToolBarButton();
    private ToolBarButton tbbNewImageFile = new ToolBarButton();
    private ToolBarButton tbbOpenImageFile = new ToolBarButton();
    private ToolBarButton tbbSaveImageFile = new ToolBarButton();
    private ToolBarButton tbbCloseImageFile = new ToolBarButton();

    /// <summary>
    /// Toggles recording by reopening the same file in Record mode (pushed) or ReadOnly mode
    /// (released). The filename box is locked or unlocked first, even when the method returns early
    /// because there is no operator or no file name.
    /// </summary>
    private void OnRecord(bool recording)
    {
      AssertSafe();
      txtFileName.ReadOnly = recording;
      txtFileName.Enabled = !recording;
      if ((Operator == null) || (string.IsNullOrEmpty(Operator.FileName)))
        return;
      try
      {
        if (recording)
        {
          // Reopens only when not already in Record or WriteOnly, so pressing while already
          // writing changes nothing. Pushing also forces the written back color.
          if ((Operator.OpenMode != CogImageFileModeConstants.Record) && (Operator.OpenMode != CogImageFileModeConstants.WriteOnly))
          {
            if (txtFileName.BackColor != CogToolPropertyProvider.ValueWrittenBackColor)
              txtFileName.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;

            // The next index is captured before the reopen and written back inside the same
            // suspender scope, so the browsing position survives the reopen.
            var newImageIndex = Subject.NextImageIndex;
            var imageIndexIncrement = Subject.ImageIndexIncrement;

            using (new CogChangedEventSuspender(Subject))
            {
              Operator.Open(Operator.FileName, CogImageFileModeConstants.Record);

              Subject.NextImageIndex = newImageIndex;
            }
          }
        }
        else
        {
          // Any mode other than ReadOnly, including WriteOnly and Off, is reopened as ReadOnly
          // when the button is released.
          if (Operator.OpenMode != CogImageFileModeConstants.ReadOnly)
          {
            var newImageIndex = Subject.NextImageIndex;
            var imageIndexIncrement = Subject.ImageIndexIncrement;

            using (new CogChangedEventSuspender(Subject))
            {
              Operator.Open(Operator.FileName, CogImageFileModeConstants.ReadOnly);

              Subject.NextImageIndex = newImageIndex;
            }
          }
        }
      }
      catch
      {
        // Every exception from the reopen ends here. It shows a fixed localized message with a
        // literal caption, not the exception text.
        MessageBox.Show(string.Format("{0} {1}", LocalizeString("Rk1023"), LocalizeString("RkOpenImageFileError")), "CogImageFileCtl");
      }
    }

    /// <summary>
    /// Shows a save dialog for a new file. Validation and the actual open happen in
    /// newDialog_FileOk, where setting e.Cancel keeps the dialog open for another choice.
    /// </summary>
    private void OnNewImageFile()
    {
      AssertSafe();
      if (Operator == null)
        return;
      using (SaveFileDialog newDialog = new SaveFileDialog())
      {
        newDialog.Title = LocalizeString("Rk1014");
        newDialog.Filter = GetFilterText();
        // Filter strings are description|pattern pairs, so half the segment count is the number of
        // pairs, and FilterIndex is 1-based. This selects the last pair, the all-files entry that
        // GetFilterText appends. For example, "A|*.a|B|*.b|All(*.a;*.b)|*.a;*.b" has 6 segments,
        // which gives index 3.
        newDialog.FilterIndex = (newDialog.Filter.Split('|').Length / 2);
        // The dialog's own overwrite prompt is off because newDialog_FileOk does its own check,
        // which also rejects read-only files.
        newDialog.OverwritePrompt = false;
        if (!string.IsNullOrEmpty(Operator.FileName))
          newDialog.FileName = Operator.FileName;
        newDialog.FileOk += new CancelEventHandler(newDialog_FileOk);
        newDialog.ShowDialog();
      }
    }

    /// <summary>
    /// An existing read-only file is rejected. An existing writable file needs a Yes to overwrite.
    /// Then the file is opened WriteOnly. Any rejection or open failure cancels, which keeps the
    /// dialog open.
    /// </summary>
    private void newDialog_FileOk(object sender, CancelEventArgs e)
    {
      AssertSafe();

      if (Operator == null)
        return;
      SaveFileDialog newDialog = (SaveFileDialog)sender;
      string filename = newDialog.FileName;
      if (DoesFileExist(filename))
      {
        if (IsReadOnlyFile(filename))
        {
          MessageBox.Show(string.Format(LocalizeString("Rk1032"), filename), LocalizeString("RkNewImageFileError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          e.Cancel = true;
          return;
        }
        string prompt = string.Format(LocalizeString("Rk1033"), filename) + "\n" + LocalizeString("Rk1034");
        if (MessageBox.Show(prompt, LocalizeString("RkOverwriteImageFile"), MessageBoxButtons.YesNo) == DialogResult.No)
        {
          e.Cancel = true;
          return;
        }
      }
      try
      {
        Operator.Open(filename, CogImageFileModeConstants.WriteOnly);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, LocalizeString("RkNewImageFileError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        e.Cancel = true;
      }
    }

    /// <summary>
    /// The read-only checkbox is shown and checked by default. openDialog_FileOk reads it to choose
    /// the open mode.
    /// </summary>
    private void OnOpenImageFile()
    {
      AssertSafe();
      if (Operator == null)
        return;
      using (OpenFileDialog openDialog = new OpenFileDialog())
      {
        openDialog.Title = LocalizeString("Rk1015");
        openDialog.ShowReadOnly = true;
        openDialog.ReadOnlyChecked = true;
        openDialog.Filter = GetFilterText();
        openDialog.FilterIndex = (openDialog.Filter.Split('|').Length / 2);
        openDialog.FileOk += new CancelEventHandler(openDialog_FileOk);
        openDialog.ShowDialog();
      }
    }

    private void openDialog_FileOk(object sender, CancelEventArgs e)
    {
      AssertSafe();
      if (Operator == null)
        return;
      OpenFileDialog openDialog = (OpenFileDialog)sender;
      string filename = openDialog.FileName;
      // If the user cleared the checkbox, the file would open for Record, so a file with the
      // read-only attribute is refused.
      if (!openDialog.ReadOnlyChecked && IsReadOnlyFile(filename))
      {
        MessageBox.Show(LocalizeString("RkOpenReadOnlyFile"), LocalizeString("RkOpenImageFileError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        e.Cancel = true;
        return;
      }
      // Checked opens ReadOnly and unchecked opens Record. The written back color is set only
      // after a successful open.
      CogImageFileModeConstants mode = (openDialog.ReadOnlyChecked) ? CogImageFileModeConstants.ReadOnly : CogImageFileModeConstants.Record;
      try
      {
        Operator.Open(filename, mode);
        txtFileName.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, LocalizeString("RkOpenImageFileError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Save-as dialog. saveDialog_FileOk does the copying and reopening, and OverwritePrompt is off
    /// for the same reason as in OnNewImageFile.
    /// </summary>
    private void OnSaveImageFile()
    {
      AssertSafe();
      if (Operator == null)
        return;
      using (SaveFileDialog saveDialog = new SaveFileDialog())
      {
        saveDialog.Title = LocalizeString("Rk1016");
        saveDialog.Filter = GetFilterText();
        saveDialog.FilterIndex = (saveDialog.Filter.Split('|').Length / 2);
        saveDialog.OverwritePrompt = false;
        saveDialog.FileOk += new CancelEventHandler(saveDialog_FileOk);
        saveDialog.ShowDialog();
      }
    }

    /// <summary>
    /// After the same existence and overwrite checks as newDialog_FileOk, a different target name
    /// gets a copy of the current file. The target, or the unchanged current name, is then opened
    /// in Record mode. If that final open fails, only a message is shown and the dialog still
    /// closes.
    /// </summary>
    private void saveDialog_FileOk(object sender, CancelEventArgs e)
    {
      AssertSafe();
      if (Operator == null)
        return;
      SaveFileDialog saveDialog = (SaveFileDialog)sender;
      string filename = saveDialog.FileName;
      if (DoesFileExist(filename))
      {
        if (IsReadOnlyFile(filename))
        {
          MessageBox.Show(string.Format(LocalizeString("Rk1032"), filename), LocalizeString("RkSaveImageFileError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          e.Cancel = true;
          return;
        }
        string prompt = string.Format(LocalizeString("Rk1033"), filename) + "\n" + LocalizeString("Rk1034");
        if (MessageBox.Show(prompt, LocalizeString("RkOverwriteImageFile"), MessageBoxButtons.YesNo) == DialogResult.No)
        {
          e.Cancel = true;
          return;
        }
      }

      if (Operator.FileName != filename)
      {
        string oldFilename = Operator.FileName;
        CogImageFileModeConstants oldMode = Operator.OpenMode;
        // The operator is closed before the copy. If both the copy and the reopen fail, it stays
        // closed.
        Operator.Close();
        try
        {
          // Both names go through ExpandFilename so environment-variable and dot-relative names
          // reach the file system in expanded form. The final true overwrites an existing target,
          // which the user has already confirmed.
          System.IO.File.Copy(ExpandFilename(oldFilename), ExpandFilename(filename), true);
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message, LocalizeString("RkSaveImageFileError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          try
          {
            // ReadOnly is restored as ReadOnly. Every other previous mode, including WriteOnly, is
            // reopened as Record.
            Operator.Open(oldFilename, (oldMode == CogImageFileModeConstants.ReadOnly) ? CogImageFileModeConstants.ReadOnly : CogImageFileModeConstants.Record);
          }
          catch (Exception reopenEx)
          {
            MessageBox.Show(reopenEx.Message, LocalizeString("RkOpenImageFileError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          e.Cancel = true;
          return;
        }
      }

      try
      {
        Operator.Open(filename, CogImageFileModeConstants.Record);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, LocalizeString("RkSaveImageFileError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void OnCloseImageFile()
    {
      AssertSafe();
      if (Operator == null)
        return;
      Operator.Close();
    }
    #endregion

    #region Critical Method Overrides
    /// <summary>
    /// Gates are built in the constructor with whatever subject existed then, so each one is
    /// pointed at the current Subject here. The viewer is then bound to the new operator.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      foreach (ICogGate gate in mGates)
        gate.Subject = Subject;

      custThumbnailViewer.Subject = Operator;
      txtFileName.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
    }

    /// <summary>
    /// The filename text is refreshed on every subject change. When the change carries state flag
    /// 256, the viewer is rebound to the operator and the filename box lock is recomputed. The base
    /// handler runs last.
    /// </summary>
    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      txtFileName_UpdateText(sender, e);
      if ((e.StateFlags & 256L) != 0)
      {
        custThumbnailViewer.Subject = Operator;
        OperatorChanged();
      }
      base.SubjectValuesChanged(sender, e);
    }

    /// <summary>
    /// Runs every chained enable handler after the base has processed the in-use change, passing -1
    /// as the state flags.
    /// </summary>
    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();
      if (mSubjectInUseChangedDelegate != null)
        mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1));
    }

    /// <summary>
    /// Accepts a drop only when the subject is idle, an operator exists, the effects allow copy,
    /// move or link, and exactly one file is dropped. The last three characters of its name must
    /// match a supported type, so "a.bmp" compares "bmp". The file is opened ReadOnly, and the base
    /// handler always runs.
    /// </summary>
    protected override void OnDragDrop(DragEventArgs drgevent)
    {
      if ((!SubjectInUse) && (Operator != null))
      {
        if (((drgevent.AllowedEffect & (DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link)) != 0) &&
          (drgevent.Data.GetDataPresent(DataFormats.FileDrop)))
        {
          string[] filenames = (string[])drgevent.Data.GetData(DataFormats.FileDrop);
          if (filenames.Length == 1)
            if (IsSupportedFileType(filenames[0].Substring(filenames[0].Length - 3)))
              try
              {
                Operator.Open(filenames[0], CogImageFileModeConstants.ReadOnly);
              }
              catch (Exception ex)
              {
                MessageBox.Show(ex.Message, LocalizeString("RkOpenImageFileError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                drgevent.Effect = DragDropEffects.None;
              }
        }
      }
      base.OnDragDrop(drgevent);
    }

    /// <summary>
    /// Starts from None and advertises Copy|Link only under the same conditions OnDragDrop checks,
    /// so the cursor shows whether a drop would be accepted.
    /// </summary>
    protected override void OnDragOver(DragEventArgs drgevent)
    {
      drgevent.Effect = DragDropEffects.None;
      if ((!SubjectInUse) && (Operator != null)) 
      {
        if (((drgevent.AllowedEffect & (DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link)) != 0) &&
          (drgevent.Data.GetDataPresent(DataFormats.FileDrop)))
        {
          string[] filenames = (string[])drgevent.Data.GetData(DataFormats.FileDrop);
          if (filenames.Length == 1)
            if (IsSupportedFileType(filenames[0].Substring(filenames[0].Length - 3)))
              drgevent.Effect = DragDropEffects.Copy | DragDropEffects.Link;
        }
      }
      base.OnDragOver(drgevent);
    }

    /// <summary>
    /// Compares case-insensitively against each entry of Operator.SupportedFileTypes. It returns
    /// false when there is no operator or nothing matches.
    /// </summary>
    private bool IsSupportedFileType(string extension)
    {
      AssertSafe();
      if (Operator != null)
        foreach (string item in Operator.SupportedFileTypes)
          if (string.Compare(item, extension, true) == 0)
            return true;
      return false;
    }
    #endregion

    #region Other Overrides

    protected override CogRecordSortOrderConstants RecordSortOrder
    {
      get { return CogRecordSortOrderConstants.ContentO; }
    }

    protected override void OnHelpClick()
    {
      base.ShowBrowsigatorHelp("CogImageFileEditV2", CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBrowsigatorCogImageFileEditV2"), "ControlReference.chm", "Cognex.ImageFile.html");
    }
    #endregion

    #region Private Methods

    #region Toolbar
    /// <summary>
    /// The run button is disabled until a file is open, and electric mode is always disabled. Each
    /// custom button is inserted at the current index of tbbFloatingResults, which then shifts one
    /// to the right. The final order ahead of that button is therefore record, separator, new,
    /// open, save-as, close, separator.
    /// </summary>
    private void InitializeToolbar()
    {
      // Computed once now because the gate below only fires on later OpenMode changes.
      ForceDisableTbbRun = ((Operator == null) || (Operator.OpenMode == CogImageFileModeConstants.Off));
      CreateGate("Operator.OpenMode").Changed += new CogChangedEventHandler(OperatorOpenMode_RunEnabledCriteriaChanged);
      ForceDisableTbbElectric = true;

      // Record button
      tbbRecord.ImageIndex = 11;
      tbbRecord.Name = "tbbRecord";
      // Record enablement depends on both the file name and the mode, and it is also recomputed on
      // in-use changes.
      CreateGate("Operator.FileName", "Operator.OpenMode").Changed += new CogChangedEventHandler(OperatorOpenMode_RecordEnabledCriteriaChanged);
      mSubjectInUseChangedDelegate += new CogChangedEventHandler(OperatorOpenMode_RecordEnabledCriteriaChanged);
      CreateGate("Operator.OpenMode").Changed += new CogChangedEventHandler(OperatorOpenMode_RecordPressedCriteriaChanged);
      tbbRecord.Style = ToolBarButtonStyle.ToggleButton;
      tbbRecord.ToolTipText = LocalizeString("Rk1013");
      tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbFloatingResults), tbbRecord);

      var tbbSeparator1 = new ToolBarButton();
      tbbSeparator1.Style = ToolBarButtonStyle.Separator;
      tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbFloatingResults), tbbSeparator1);

      // New Image File button
      tbbNewImageFile.ImageIndex = 12;
      tbbNewImageFile.Name = "tbbNewImageFile";
      CreateGate("Operator").Changed += new CogChangedEventHandler(OperatorOpenMode_NewEnabledCriteriaChanged);
      mSubjectInUseChangedDelegate += new CogChangedEventHandler(OperatorOpenMode_NewEnabledCriteriaChanged);
      tbbNewImageFile.Style = ToolBarButtonStyle.PushButton;
      tbbNewImageFile.ToolTipText = LocalizeString("Rk1014");
      tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbFloatingResults), tbbNewImageFile);

      // Open Image File button
      tbbOpenImageFile.ImageIndex = 13;
      tbbOpenImageFile.Name = "tbbOpenImageFile";
      CreateGate("Operator").Changed += new CogChangedEventHandler(OperatorOpenMode_OpenEnabledCriteriaChanged);
      mSubjectInUseChangedDelegate += new CogChangedEventHandler(OperatorOpenMode_OpenEnabledCriteriaChanged);
      tbbOpenImageFile.Style = ToolBarButtonStyle.PushButton;
      tbbOpenImageFile.ToolTipText = LocalizeString("Rk1015");
      tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbFloatingResults), tbbOpenImageFile);

      // Save As Image File button
      tbbSaveImageFile.ImageIndex = 14;
      tbbSaveImageFile.Name = "tbbSaveImageFile";
      CreateGate("Operator.OpenMode").Changed += new CogChangedEventHandler(OperatorOpenMode_SaveEnabledCriteriaChanged);
      mSubjectInUseChangedDelegate += new CogChangedEventHandler(OperatorOpenMode_SaveEnabledCriteriaChanged);
      tbbSaveImageFile.Style = ToolBarButtonStyle.PushButton;
      tbbSaveImageFile.ToolTipText = LocalizeString("Rk1016");
      tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbFloatingResults), tbbSaveImageFile);

      // Close Image File button
      tbbCloseImageFile.ImageIndex = 15;
      tbbCloseImageFile.Name = "tbbCloseImageFile";
      CreateGate("Operator.OpenMode").Changed += new CogChangedEventHandler(OperatorOpenMode_CloseEnabledCriteriaChanged);
      mSubjectInUseChangedDelegate += new CogChangedEventHandler(OperatorOpenMode_CloseEnabledCriteriaChanged);
      tbbCloseImageFile.Style = ToolBarButtonStyle.PushButton;
      tbbCloseImageFile.ToolTipText = LocalizeString("Rk1017");
      tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbFloatingResults), tbbCloseImageFile);

      var tbbSeparator2 = new ToolBarButton();
      tbbSeparator2.Style = ToolBarButtonStyle.Separator;
      tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbFloatingResults), tbbSeparator2);
    }

    private void OperatorOpenMode_RunEnabledCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      ForceDisableTbbRun = ((Operator == null) || (Operator.OpenMode == CogImageFileModeConstants.Off));
    }

    private void OperatorOpenMode_RecordPressedCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      // Pushed exactly when the file is open for Record or WriteOnly. It is assigned only on a
      // real difference, to avoid touching the toggle needlessly.
      bool pushed = (Operator != null) && ((Operator.OpenMode == CogImageFileModeConstants.Record) || (Operator.OpenMode == CogImageFileModeConstants.WriteOnly));
      if (tbbRecord.Pushed != pushed)
        tbbRecord.Pushed = pushed;
    }

    private void OperatorOpenMode_RecordEnabledCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      // In WriteOnly mode the button is enabled when the file does not yet exist on disk or is
      // writable. In other modes the file must be open (not Off) and writable. IsReadOnlyMode is
      // true when there is no file name, so an unnamed file disables it. For example, ReadOnly
      // mode on a file with the read-only attribute gives false.
      tbbRecord.Enabled = (!SubjectInUse) && (Operator != null) && (Operator.OpenMode == CogImageFileModeConstants.WriteOnly
                                                                    ? ((!DoesFileExist(Operator.FileName)) || (!IsReadOnlyMode))
                                                                    : ((Operator.OpenMode != CogImageFileModeConstants.Off) && (!IsReadOnlyMode)));
    }

    private void OperatorOpenMode_NewEnabledCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      tbbNewImageFile.Enabled = (!SubjectInUse) && (Operator != null);
    }

    private void OperatorOpenMode_OpenEnabledCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      tbbOpenImageFile.Enabled = (!SubjectInUse) && (Operator != null);
      // The "..." button beside the filename box shares the Open button's enabled state.
      btnFileOpen.Enabled = tbbOpenImageFile.Enabled;
    }

    private void OperatorOpenMode_SaveEnabledCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      // Save-as and close are enabled only while a file is open, because both act on the currently
      // open file.
      tbbSaveImageFile.Enabled = (!SubjectInUse) && (Operator != null) && (Operator.OpenMode != CogImageFileModeConstants.Off);
    }

    private void OperatorOpenMode_CloseEnabledCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      tbbCloseImageFile.Enabled = (!SubjectInUse) && (Operator != null) && (Operator.OpenMode != CogImageFileModeConstants.Off);
    }
    #endregion

    #region txtFileName
    private void InitializeTxtFileName()
    {
      // Refreshes the filename box when the open mode or file name changes.
      CreateGate("Operator.OpenMode", "Operator.Filename").Changed += new CogChangedEventHandler(txtFileName_UpdateText);
    }

    /// <summary>
    /// Shows the operator's file name, or empty when there is no operator. A non-empty name is
    /// colored as an error when the expanded path does not exist, and as written otherwise. Empty
    /// text keeps its current color. The tooltip repeats the full text, and the status message is
    /// cleared.
    /// </summary>
    private void txtFileName_UpdateText(object sender, CogChangedEventArgs e)
    {
      AssertSafe();
      try
      {
        txtFileName.Text = (Operator == null) ? "" : Operator.FileName;
      }
      finally
      {
        if (txtFileName.Text != "" && txtFileName.Text != string.Empty)
        {
          if (!System.IO.File.Exists(ExpandFilename(txtFileName.Text)))
            txtFileName.BackColor = CogToolPropertyProvider.ErrorBackColor;
          else
            txtFileName.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
        }
      }
      mToolTips.SetToolTip(txtFileName, txtFileName.Text);
      sbpStatusMessage.Text = "";
    }
    #endregion

    #region lblNumImages
    /// <summary>
    /// The count label follows mode and count changes.
    /// </summary>
    private void InitializeTxtNumImages()
    {
      CreateGate("Operator.OpenMode", "Operator.Count").Changed += new CogChangedEventHandler(lblNumImages_UpdateText);
    }

    private void lblNumImages_UpdateText(object sender, CogChangedEventArgs e)
    {
      AssertSafe();
      // Shows 0 while the file is Off, because ValidOperator is null then.
      lblNumImages.ImageCount = (ValidOperator != null) ? ValidOperator.Count : 0;
    }
    #endregion

    #region CustThumbnailViewer
    /// <summary>
    /// Binds the viewer in both directions. Gates push the subject's NextImageIndex and
    /// CurrentImageIndex into the viewer's highlighted and selected items. Viewer changes are
    /// written back only when SelectedByUser is set, so programmatic updates do not loop back into
    /// the subject.
    /// </summary>
    private void InitializeCustThumbnailViewer()
    {
      mSubjectInUseChangedDelegate += new CogChangedEventHandler(ViewerSubject_ViewerEnableCriteriaChanged);

      CreateGate("Operator.Count").Changed += new CogChangedEventHandler(ViewerSubject_ViewerEnableCriteriaChanged);
      CreateGate("Operator.OpenMode").Changed += new CogChangedEventHandler(ViewerSubject_ViewerEnableCriteriaChanged);

      CreateGate("Operator.OpenMode").Changed += new CogChangedEventHandler(ViewerSubject_OpenModeChanged);

      CreateGate("NextImageIndex").Changed += new CogChangedEventHandler(ViewerSubject_NextImageIndexChanged);

      CreateGate("CurrentImageIndex", "Operator.OpenMode").Changed += new CogChangedEventHandler(ViewerSubject_SelectedItemIndexChanged);

      custThumbnailViewer.HighlightedItemIndexChanged += new CogSelectedItemEventHandler(custThumbnailViewer_HighlightedItemIndexChanged);
      custThumbnailViewer.SelectedItemIndexChanged    += new CogSelectedItemEventHandler(custThumbnailViewer_SelectedItemIndexChanged);
    }

    private void ViewerSubject_ViewerEnableCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      // Enabled only when the subject is idle and an open file holds at least one image.
      custThumbnailViewer.Enabled = (!SubjectInUse) && (ValidOperator != null) && (ValidOperator.Count > 0);
    }

    private void ViewerSubject_OpenModeChanged(object sender, CogChangedEventArgs e)
    {
      // Lime marks the selection only in ReadOnly mode, where clicking a thumbnail runs the tool.
      // Other modes hide the selection with Transparent.
      custThumbnailViewer.SelectionColor = ((Operator != null) && (Operator.OpenMode == CogImageFileModeConstants.ReadOnly)) ? System.Drawing.Color.Lime : System.Drawing.Color.Transparent;
    }

    private void ViewerSubject_NextImageIndexChanged(object sender, CogChangedEventArgs e)
    {
      AssertSafe();
      // Assigns only on a real difference, which avoids a needless viewer update.
      if ((Subject != null) && (Subject.NextImageIndex != custThumbnailViewer.HighlightedItemIndex))
        custThumbnailViewer.HighlightedItemIndex = Subject.NextImageIndex;
    }

    private void custThumbnailViewer_HighlightedItemIndexChanged(object sender, CogSelectedItemEventArgs e)
    {
      // Only user-made highlight changes reach the subject. Programmatic ones just assert the
      // calling context.
      if (e.SelectedByUser)
        ApplyViewerHighlightedItemIndex();
      else
        AssertSafe();
    }

    private void ApplyViewerHighlightedItemIndex()
    {
      AssertSafe();
      if ((Subject != null))
        Subject.NextImageIndex = custThumbnailViewer.HighlightedItemIndex;
    }

    private void ViewerSubject_SelectedItemIndexChanged(object sender, CogChangedEventArgs e)
    {
      AssertSafe();
      // Mirrors the subject's current index into the viewer's selection, again only on a
      // difference.
      if ((Subject != null) && (Subject.CurrentImageIndex != custThumbnailViewer.SelectedItemIndex))
        custThumbnailViewer.SelectedItemIndex = Subject.CurrentImageIndex;
    }

    private void custThumbnailViewer_SelectedItemIndexChanged(object sender, CogSelectedItemEventArgs e)
    {
      if (e.SelectedByUser)
        ApplyViewerSelectedItemIndex();
      else
        AssertSafe();
    }

    /// <summary>
    /// Acts only in ReadOnly mode. Inside one suspender scope it first runs the tool at its current
    /// next index, then points the next index at the clicked thumbnail.
    /// </summary>
    private void ApplyViewerSelectedItemIndex()
    {
      AssertSafe();
      if ((Operator != null) && (Operator.OpenMode == CogImageFileModeConstants.ReadOnly))
      {
        using (new CogChangedEventSuspender(Subject))
        {
          Subject.Run();
          Subject.NextImageIndex = custThumbnailViewer.SelectedItemIndex;
        }
      }
    }
    #endregion

    #region sldHighlightedImage
    /// <summary>
    /// LargeChange is sized before any gate fires, and again whenever the viewer's thumbnail count
    /// changes. The maximum, enabled state and value then follow the operator through the gates
    /// below.
    /// </summary>
    private void InitializeSldImageSelector()
    {
      ConfigureSliderLargeChange();

      CreateGate("Operator.Count").Changed += new CogChangedEventHandler(SliderSubject_SliderMaximumCriteriaChanged);

      mSubjectInUseChangedDelegate += new CogChangedEventHandler(SliderSubject_SliderEnableCriteriaChanged);
      CreateGate("Operator.Count").Changed += new CogChangedEventHandler(SliderSubject_SliderEnableCriteriaChanged);
      CreateGate("Operator.OpenMode").Changed += new CogChangedEventHandler(SliderSubject_SliderEnableCriteriaChanged);

      CreateGate("NextImageIndex").Changed += new CogChangedEventHandler(SliderSubject_NextImageIndexChanged);

      sldHighlightedImage.ValueChanged += new EventHandler(sldHighlightedImage_ValueChanged);
      custThumbnailViewer.NumThumbnailViewersChanged += new EventHandler(custThumbnailViewer_NumThumbnailViewersChanged);
    }

    private void custThumbnailViewer_NumThumbnailViewersChanged(object sender, EventArgs e)
    {
      ConfigureSliderLargeChange();
    }

    private void ConfigureSliderLargeChange()
    {
      // A page jump moves by the number of visible thumbnails, for example 5 when five are shown.
      // It falls back to 1 when there are none, because a zero LargeChange would make paging do
      // nothing.
      sldHighlightedImage.LargeChange = (custThumbnailViewer.NumThumbnailViewers > 0) ? custThumbnailViewer.NumThumbnailViewers : 1;
    }

    private void SliderSubject_SliderMaximumCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      AssertSafe();
      // The last valid index is the maximum, for example 9 for 10 images. It is 0 when the file is
      // Off or empty.
      sldHighlightedImage.Maximum = ((ValidOperator != null) && (ValidOperator.Count > 0)) ? (ValidOperator.Count - 1) : 0;
    }

    private void SliderSubject_SliderEnableCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      sldHighlightedImage.Enabled = ((!SubjectInUse) && (ValidOperator != null) && (ValidOperator.Count > 0));
    }

    private void SliderSubject_NextImageIndexChanged(object sender, CogChangedEventArgs e)
    {
      AssertSafe();
      // ValidOperator is non-null only when Subject is non-null, so Subject can be dereferenced
      // here. The value is clamped into the slider range: with Count 4 and NextImageIndex 7 it
      // becomes 3, with Count 0 it becomes 0, and a negative index becomes 0 through Math.Max.
      if ((ValidOperator != null) && (Subject.NextImageIndex != sldHighlightedImage.Value))
      {
        // The in-use flag is held during the assignment so sldHighlightedImage_ValueChanged does
        // not write the clamped value back into the subject.
        using (mSldHighlightedImageInUse.StartUsing())
          sldHighlightedImage.Value = Math.Max(0, (Subject.NextImageIndex < ValidOperator.Count) ? Subject.NextImageIndex :
                                      (((ValidOperator.Count - 1) >= 0) ? (ValidOperator.Count - 1) : 0));
      }
    }

    /// <summary>
    /// Set while the slider is being driven from the subject. ValueChanged events raised meanwhile
    /// are ignored.
    /// </summary>
    private CogInUseFlag mSldHighlightedImageInUse = new CogInUseFlag();
    private void sldHighlightedImage_ValueChanged(object sender, EventArgs e)
    {
      if (!mSldHighlightedImageInUse.InUse)
        ApplySliderValue();
    }

    /// <summary>
    /// Writes the slider value to the subject only when it differs, so a subject-driven update does
    /// not write back a redundant change.
    /// </summary>
    private void ApplySliderValue()
    {
      AssertSafe();
      if ((Subject != null) && (sldHighlightedImage.Value != Subject.NextImageIndex))
        Subject.NextImageIndex = sldHighlightedImage.Value;
    }
    #endregion

    #region btnFirstImage
    /// <summary>
    /// All five navigation buttons follow the same pattern. Each is recomputed on count, mode,
    /// next-index and in-use changes, and is enabled only for an idle subject with a ReadOnly file
    /// that holds images.
    /// </summary>
    private void InitializeBtnFirstImage()
    {
      btnFirstImage.Click += new EventHandler(btnFirstImage_Click);

      CreateGate("Operator.Count", "Operator.OpenMode", "NextImageIndex").Changed += new CogChangedEventHandler(btnFirstImageSubject_EnableCriteriaChanged);
      mSubjectInUseChangedDelegate += new CogChangedEventHandler(btnFirstImageSubject_EnableCriteriaChanged);
    }

    private void btnFirstImage_Click(object sender, EventArgs e)
    {
      AssertSafe();
      if (Operator == null)
        return;
      // Jumps to the first image and runs the tool there.
      AtomicMoveAndRun(0);
    }

    private void btnFirstImageSubject_EnableCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      // Disabled when already at index 0.
      btnFirstImage.Enabled = (!SubjectInUse) && (Operator != null) && (Operator.OpenMode == CogImageFileModeConstants.ReadOnly) && (Operator.Count > 0) && (Subject.NextImageIndex != 0);
    }
    #endregion

    #region btnPreviousImage
    private void InitializeBtnPreviousImage()
    {
      btnPreviousImage.Click += new EventHandler(btnPreviousImage_Click);

      CreateGate("Operator.Count", "Operator.OpenMode", "NextImageIndex").Changed += new CogChangedEventHandler(btnPreviousImageSubject_EnableCriteriaChanged);
      mSubjectInUseChangedDelegate += new CogChangedEventHandler(btnPreviousImageSubject_EnableCriteriaChanged);
    }

    private void btnPreviousImage_Click(object sender, EventArgs e)
    {
      AssertSafe();
      if (Operator == null)
        return;
      // Steps back one image. The button is enabled only when NextImageIndex is above 0, so the
      // target is never negative.
      AtomicMoveAndRun(Subject.NextImageIndex - 1);
    }

    private void btnPreviousImageSubject_EnableCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      btnPreviousImage.Enabled =  (!SubjectInUse) && (Operator != null) && (Operator.OpenMode == CogImageFileModeConstants.ReadOnly) && (Operator.Count > 0) && (Subject.NextImageIndex > 0);
    }
    #endregion

    #region btnCurrentImage
    private void InitializeBtnCurrentImage()
    {
      btnCurrentImage.Click += new EventHandler(btnCurrentImage_Click);

      CreateGate("Operator.Count", "Operator.OpenMode", "NextImageIndex").Changed += new CogChangedEventHandler(btnCurrentImageSubject_EnableCriteriaChanged);
      mSubjectInUseChangedDelegate += new CogChangedEventHandler(btnCurrentImageSubject_EnableCriteriaChanged);
    }

    private void btnCurrentImage_Click(object sender, EventArgs e)
    {
      AssertSafe();
      if (Operator == null)
        return;
      // Reruns the tool on the image the next index points at.
      AtomicMoveAndRun(Subject.NextImageIndex);
    }

    private void btnCurrentImageSubject_EnableCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      // Requires the next index to be a valid image position, for example 0 to 4 for 5 images.
      btnCurrentImage.Enabled =  (!SubjectInUse) && (Operator != null) && (Operator.OpenMode == CogImageFileModeConstants.ReadOnly) && (Operator.Count > 0) && (Subject.NextImageIndex >= 0) && (Subject.NextImageIndex < Operator.Count);
    }
    #endregion

    #region btnNextImage
    private void InitializeBtnNextImage()
    {
      btnNextImage.Click += new EventHandler(btnNextImage_Click);

      CreateGate("Operator.Count", "Operator.OpenMode", "NextImageIndex").Changed += new CogChangedEventHandler(btnNextImageSubject_EnableCriteriaChanged);
      mSubjectInUseChangedDelegate += new CogChangedEventHandler(btnNextImageSubject_EnableCriteriaChanged);
    }

    private void btnNextImage_Click(object sender, EventArgs e)
    {
      AssertSafe();
      if (Operator == null)
        return;
      // Steps forward one image.
      AtomicMoveAndRun(Subject.NextImageIndex + 1);
    }

    private void btnNextImageSubject_EnableCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      // Enabled while a later image exists. With 5 images, index 3 is enabled and moves to 4, and
      // index 4 is disabled.
      btnNextImage.Enabled =  (!SubjectInUse) && (Operator != null) && (Operator.OpenMode == CogImageFileModeConstants.ReadOnly) && (Operator.Count > 0) && (Subject.NextImageIndex < (Operator.Count - 1));
    }
    #endregion

    #region btnLastImage
    private void InitializeBtnLastImage()
    {
      btnLastImage.Click += new EventHandler(btnLastImage_Click);

      CreateGate("Operator.Count", "Operator.OpenMode", "NextImageIndex").Changed += new CogChangedEventHandler(btnLastImageSubject_EnableCriteriaChanged);
      mSubjectInUseChangedDelegate += new CogChangedEventHandler(btnLastImageSubject_EnableCriteriaChanged);
    }

    private void btnLastImage_Click(object sender, EventArgs e)
    {
      AssertSafe();
      if (Operator == null)
        return;
      // Jumps to the last image, Count - 1.
      AtomicMoveAndRun(Operator.Count - 1);
    }

    private void btnLastImageSubject_EnableCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      // Disabled only when already at the last index. Any other index, including one past the end,
      // keeps it enabled.
      btnLastImage.Enabled =  (!SubjectInUse) && (Operator != null) &&(Operator.OpenMode == CogImageFileModeConstants.ReadOnly) && (Operator.Count > 0) && (Subject.NextImageIndex != (Operator.Count - 1));
    }
    #endregion

    #region btnDelete
    private void InitializeBtnDelete()
    {
      btnDelete.Click += new EventHandler(btnDelete_Click);

      // Delete enablement depends on the mode, the next index and the count, as well as the in-use
      // state.
      CreateGate("Operator.OpenMode", "NextImageIndex", "Operator.Count").Changed += new CogChangedEventHandler(Operator_DeleteEnabledCriteriaChanged);
      mSubjectInUseChangedDelegate += new CogChangedEventHandler(Operator_DeleteEnabledCriteriaChanged);
    }

    /// <summary>
    /// After a Yes, removes the image at NextImageIndex from the file and from the viewer, then
    /// clamps the index to the new last position if it now points past the end. For example,
    /// deleting index 2 of 3 leaves Count 2 and sets the index to 1, while deleting the only image
    /// sets it to -1. The wait cursor is restored in finally, even if the delete throws.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {
      AssertSafe();
      if (CanDelete)
      {
        if (MessageBox.Show(LocalizeString("Rk1006"), "CogImageFileCtl", MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
          using (new CogChangedEventSuspender(Subject))
          {
            try
            {
              Cursor.Current = Cursors.WaitCursor;
              Operator.DeleteImage(Subject.NextImageIndex);
              custThumbnailViewer.RemoveImage(Subject.NextImageIndex);

              if (Subject.NextImageIndex >= Subject.Operator.Count)
                Subject.NextImageIndex = (Subject.Operator.Count - 1);
            }
            finally
            {
              Cursor.Current = Cursors.Default;
            }
          }
        }
      }
    }

    private void Operator_DeleteEnabledCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      btnDelete.Enabled = CanDelete;
    }

    /// <summary>
    /// Deletion needs an idle subject, a file open for WriteOnly or Record, and a next index inside
    /// 0 to Count - 1.
    /// </summary>
    private bool CanDelete
    {
      get
      {
        return (!SubjectInUse) &&
               (Operator != null) &&
               ((Operator.OpenMode == CogImageFileModeConstants.WriteOnly) || (Operator.OpenMode == CogImageFileModeConstants.Record)) &&
               (Subject.NextImageIndex >= 0) &&
               (Subject.NextImageIndex < Operator.Count);
      }
    }
    #endregion

    #region lblControlState
    private void InitializeLblControlState()
    {
      CreateGate("Operator.OpenMode").Changed += new CogChangedEventHandler(lblControlStateSubject_OpenModeChanged);
    }

    /// <summary>
    /// Shows one localized text per open mode, and Record and WriteOnly share the same text. With
    /// no subject the label is left unchanged.
    /// </summary>
    private void lblControlStateSubject_OpenModeChanged(object sender, CogChangedEventArgs e)
    {
      AssertSafe();
      if (Subject == null)
        return;
      if (Operator == null)
      {
        lblControlState.Text = LocalizeString("RkNoOperator");
        return;
      }
      if (Operator.OpenMode == CogImageFileModeConstants.Off)
      {
        lblControlState.Text = LocalizeString("Rk1008");
        return;
      }
      if (Operator.OpenMode == CogImageFileModeConstants.ReadOnly)
      {
        lblControlState.Text = LocalizeString("Rk1037");
        return;
      }
      if (Operator.OpenMode == CogImageFileModeConstants.Record)
      {
        lblControlState.Text = LocalizeString("Rk1036");
        return;
      }
      if (Operator.OpenMode == CogImageFileModeConstants.WriteOnly)
        lblControlState.Text = LocalizeString("Rk1036");
    }
    #endregion

    #region Displays
    /// <summary>
    /// Registers a result record holding the image at the next index, then recomputes it and pushes
    /// it to the displays whenever the index, count, file name, mode or provider changes.
    /// </summary>
    private void InitializeDisplays()
    {
      UserRecord = new CogRecord("SelectedImage", typeof(ICogImage), CogRecordUsageConstants.Result, true, GetNextImage(), LocalizeString("RkSelectedImage"));
      CreateGate("NextImageIndex", "Operator.Count", "Operator.FileName", "Operator.OpenMode", "Operator.Provider").Changed += new CogChangedEventHandler(Operator_SelectedImageCriteriaChanged);
    }

    /// <summary>
    /// Returns null unless a file is open (not Off), it has images, and the next index is in range.
    /// For example, with Count 3 only indices 0 to 2 return an image.
    /// </summary>
    private ICogImage GetNextImage()
    {
      AssertSafe();
      if ((ValidOperator != null) && (Operator.Count > 0) && (Subject.NextImageIndex >= 0) && (Subject.NextImageIndex < Operator.Count))
        return Operator[Subject.NextImageIndex];
      return null;
    }

    private void Operator_SelectedImageCriteriaChanged(object sender, CogChangedEventArgs e)
    {
      UserRecord.Content = GetNextImage();
      PushRecordsToDisplays();
    }
    #endregion

    #region Subject Manipulation
    /// <summary>
    /// Sets the next index, runs the tool, then sets the same index again, all inside one suspender
    /// scope. Writing it after Run leaves the next index at moveToPosition whatever Run does to it.
    /// Focus then moves to the slider so its arrow keys keep browsing.
    /// </summary>
    private void AtomicMoveAndRun(int moveToPosition)
    {
      AssertSafe();
      using (new CogChangedEventSuspender(Subject))
      {
        Subject.NextImageIndex = moveToPosition;

        Subject.Run();

        Subject.NextImageIndex = moveToPosition;
      }
      sldHighlightedImage.Focus();
    }
    #endregion

    #region Helpers

    /// <summary>
    /// Appends an all-files pair to the operator's filter. With supported types bmp and tif, the
    /// result ends in "|&lt;all-files label&gt;(*.bmp;*.tif)|*.bmp;*.tif". The dialogs rely on this
    /// pair being last when they set FilterIndex. With no operator the result is empty.
    /// </summary>
    private string GetFilterText()
    {
      AssertSafe();
      if (Operator == null)
        return string.Empty;
      string filterText = Operator.FilterText;
      filterText += string.Format("|{0}", LocalizeString("RkAllFiles"));
      filterText += string.Format("({0})|{0}", GetAllFileTypes());
      return filterText;
    }

    /// <summary>
    /// Builds a pattern list joined by semicolons, for example "*.bmp;*.tif". It is empty when
    /// there is no operator or no supported types.
    /// </summary>
    private string GetAllFileTypes()
    {
      AssertSafe();
      if (Operator == null)
        return string.Empty;
      string fileTypes = "";
      foreach (string fileType in Operator.SupportedFileTypes)
      {
        if (fileTypes != "")
          fileTypes += ";";
        fileTypes += string.Format("*.{0}", fileType);
      }
      return fileTypes;
    }

    /// <summary>
    /// Looks up a localized string from the controls' resource keys. It is static so the nested
    /// count label can call it.
    /// </summary>
    private static string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
    }

    /// <summary>
    /// Binds a gate to the Subject current at the time of the call and records it in mGates. That
    /// is what lets InitializeFromSubject re-point the gate and Dispose release it.
    /// </summary>
    private ICogGate CreateGate(params string[] path)
    {
      AssertSafe();
      ICogGate gate = new CogGate(this, Subject, path);
      mGates.Add(gate);
      return gate;
    }

    /// <summary>
    /// Applies localized tooltips to the navigation, delete and open buttons. It also sets the
    /// filename label's text, replacing the text set in InitializeComponent.
    /// </summary>
    private void LocalizeStrings()
    {
      mToolTips.SetToolTip(btnFirstImage, LocalizeString("Rk1018"));
      mToolTips.SetToolTip(btnPreviousImage, LocalizeString("Rk1019"));
      mToolTips.SetToolTip(btnCurrentImage, LocalizeString("Rk1020"));
      mToolTips.SetToolTip(btnNextImage, LocalizeString("Rk1021"));
      mToolTips.SetToolTip(btnLastImage, LocalizeString("Rk1022"));
      mToolTips.SetToolTip(btnDelete, LocalizeString("Rk1005"));
      mToolTips.SetToolTip(lblFilename, LocalizeString("RkFileNameMsg"));
      lblFilename.Text=LocalizeString("RkFileNameMsg");
      mToolTips.SetToolTip(btnFileOpen, LocalizeString("Rk1015"));
    }

    /// <summary>
    /// True when there is no operator or no file name. Otherwise it reads the file's read-only
    /// attribute. File.GetAttributes throws when the file does not exist.
    /// </summary>
    private bool IsReadOnlyMode
    {
      get
      {
        AssertSafe();
        if ((Operator == null) || (string.IsNullOrEmpty(Operator.FileName)))
          return true;

        return IsReadOnlyFile(Operator.FileName);
      }
    }

    /// <summary>
    /// The subject's image file, or null when there is no subject.
    /// </summary>
    private CogImageFile Operator
    {
      get
      {
        AssertSafe();
        return ((Subject == null) ? null : Subject.Operator);
      }
    }

    /// <summary>
    /// The operator only while a file is open. It is null when the mode is Off, which lets callers
    /// treat a closed file like a missing one.
    /// </summary>
    private CogImageFile ValidOperator
    {
      get
      {
        AssertSafe();
        return ((Operator == null) || (Operator.OpenMode == CogImageFileModeConstants.Off)) ? null : Operator;
      }
    }

    private bool DoesFileExist(string filename)
    {
      return (System.IO.File.Exists(ExpandFilename(filename)));
    }

    /// <summary>
    /// Checks the read-only attribute on the expanded path.
    /// </summary>
    private bool IsReadOnlyFile(string filename)
    {
      return ((System.IO.File.GetAttributes(ExpandFilename(filename)) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly);
    }
    #endregion

    #region Event Handlers For txtFilename
    /// <summary>
    /// Expands the leading %NAME% token using the environment. For example, "%DATA%\a.bmp" with
    /// DATA set to C:\x gives "C:\x\a.bmp". If the variable is undefined, GetEnvironmentVariable
    /// returns null and Replace removes the token. Names starting with a dot are prefixed with the
    /// current directory and a backslash, so ".\a.bmp" becomes "C:\work\.\a.bmp" when the current
    /// directory is C:\work. Anything else is returned unchanged.
    /// </summary>
    static string ExpandFilename(string filename)
    {
      const string PCT_STR = "%";
      const string DOT_STR = ".";

      // make a simple case: if the string starts with '%',
      // searches the next occurance and expands the environment variable:
      if (filename.StartsWith(PCT_STR) == true && filename.Length > 2)
      {
          int nextpos = filename.IndexOf('%', 1);        // 0 is the current '%'
          // Without a closing '%', nothing is expanded and the name is returned as typed.
          if (nextpos > 0)
          {
              string envname = filename.Substring(1, filename.IndexOf('%', 1) - 1);
              return filename.Replace(PCT_STR + envname + PCT_STR, System.Environment.GetEnvironmentVariable(envname));
          }
      }
      // if the filename begins with '.' or '..',
      // then convert it to current folder:
      else if (filename.StartsWith(DOT_STR) || filename.StartsWith(DOT_STR + DOT_STR))
      {
          return System.Environment.CurrentDirectory + "\\" + filename;
      }

      return filename;
    }

    /// <summary>
    /// Open the images in designated image path
    /// </summary>
    /// <returns>
    /// Is images in path opened successfuly?
    /// </returns>
    /// 
    private bool VerifyFileName() 
    {
      // Fails when the expanded path does not exist or there is no subject or operator. A text
      // that already equals the operator's file name succeeds without reopening.
      if (!System.IO.File.Exists(ExpandFilename(txtFileName.Text)) || Subject == null || Subject.Operator == null)
          return false;

     if (Subject.Operator.FileName != txtFileName.Text)
        {
          string originalFilename = txtFileName.Text;
          try
          {
            Subject.Operator.Close();
            // The typed name is assigned again after Close, because txtFileName_UpdateText can
            // rewrite the box when the file's state changes.
            txtFileName.Text = originalFilename;
            Subject.Operator.Open(txtFileName.Text, CogImageFileModeConstants.ReadOnly);
          }
          catch (Exception ex)
          {
            // An open failure is reported in the status bar, and the typed text is restored so the
            // user can correct it.
            sbpStatusMessage.Text = ex.Message;
            txtFileName.Text = originalFilename;
            return false;
          }
        }

        return true;
    }

    /// <summary>
    /// Tab, Return and Escape commit the typed name, and all three reach this handler because the
    /// box has AcceptsTab and AcceptsReturn set. Any other key stores the pre-key text in Tag,
    /// which marks the box as edited for the KeyUp and Leave handlers.
    /// </summary>
    private void txtFileName_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Tab:
        case Keys.Return:
        case Keys.Escape:
          // note: I want to leave the cursor at whatever the current selection is.
          int selectionStart = txtFileName.SelectionStart;
          // On a successful commit the box shows the written color and Tag is cleared. The
          // selection start is restored either way.
          if (VerifyFileName())
          {
            txtFileName.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
            txtFileName.Tag = null;
          }
          txtFileName.SelectionStart = selectionStart;
          break;
        default:
          txtFileName.Tag = txtFileName.Text;
          break;
      }
    }

    /// <summary>
    /// After an edit key, changed text is colored by existence: an existing path gets the
    /// changed-but-unwritten color and a missing path gets the error color.
    /// </summary>
    private void txtFileName_KeyUp(object sender, KeyEventArgs e)
    {
      if (txtFileName.Tag != null)
      {
        if (txtFileName.Text != (string)txtFileName.Tag)
          txtFileName.BackColor = (System.IO.File.Exists(ExpandFilename(txtFileName.Text))) ?
                          CogToolPropertyProvider.UserChangeNotWrittenBackColor :
                          CogToolPropertyProvider.ErrorBackColor;
      }
    }

    /// <summary>
    /// Leaving the box after an edit recolors changed text, using the written color for an existing
    /// path and the error color for a missing one. No file is opened here.
    /// </summary>
    private void txtFileName_Leave(object sender, System.EventArgs e)
    {
      if (txtFileName.Tag != null)
        if (txtFileName.Text != (string)txtFileName.Tag)
          txtFileName.BackColor = (System.IO.File.Exists(ExpandFilename(txtFileName.Text))) ?
                          CogToolPropertyProvider.ValueWrittenBackColor :
                          CogToolPropertyProvider.ErrorBackColor;
    }
    #endregion

    /// <summary>
    /// The "..." button opens the same dialog as the toolbar Open button.
    /// </summary>
    private void btnFileOpen_Click(object sender, EventArgs e)
    {
      OnOpenImageFile();
    }

    #endregion

    /// <summary>
    /// Disposes every gate so none keeps calling handlers on this control after it is disposed,
    /// then disposes the components container before the base cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        foreach (ICogGate gate in mGates)
          ((IDisposable)gate).Dispose();
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Initialized with its declaration, so it exists before the constructor body calls CreateGate.
    /// </summary>
    private readonly System.Collections.Generic.List<ICogGate> mGates = new System.Collections.Generic.List<ICogGate>();

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnFirstImage;
    private System.Windows.Forms.TrackBar sldHighlightedImage;
    private System.Windows.Forms.Button btnLastImage;
    private System.Windows.Forms.Button btnNextImage;
    private System.Windows.Forms.Button btnCurrentImage;
    private System.Windows.Forms.Button btnPreviousImage;
    private System.Windows.Forms.Button btnDelete;
    private CogImageCountLabel lblNumImages;
    private System.Windows.Forms.TextBox txtFileName;
    private Cognex.VisionPro.ImageFile.CogThumbnailViewer custThumbnailViewer;
    private System.Windows.Forms.Label lblFilename;
    private System.Windows.Forms.Button btnFileOpen;

    #region Windows Forms Designer generated code
    /// <summary>
    /// Creates the child controls and places them on the settings tab. It adds the toolbar images
    /// at indices 11 to 15, which the custom buttons use. It also wires the filename box's key and
    /// leave handlers and the "..." click, and enables AllowDrop so the drag handlers receive file
    /// drops.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogImageFileEditV2));
      this.btnFirstImage = new System.Windows.Forms.Button();
      this.sldHighlightedImage = new System.Windows.Forms.TrackBar();
      this.custThumbnailViewer = new Cognex.VisionPro.ImageFile.CogThumbnailViewer();
      this.btnPreviousImage = new System.Windows.Forms.Button();
      this.btnCurrentImage = new System.Windows.Forms.Button();
      this.btnNextImage = new System.Windows.Forms.Button();
      this.btnLastImage = new System.Windows.Forms.Button();
      this.btnDelete = new System.Windows.Forms.Button();
      this.lblNumImages = new CogImageCountLabel();
      this.txtFileName = new System.Windows.Forms.TextBox();
      this.lblFilename = new System.Windows.Forms.Label();
      this.btnFileOpen = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tpgSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
      this.mainSplitContainer.Panel1.SuspendLayout();
      this.mainSplitContainer.Panel2.SuspendLayout();
      this.mainSplitContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sldHighlightedImage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // sbrStatus
      // 
      this.sbrStatus.Location = new System.Drawing.Point(0, 312);
      this.sbrStatus.Size = new System.Drawing.Size(748, 17);
      // 
      // tbrButtons
      // 
      this.tbrButtons.Size = new System.Drawing.Size(748, 28);
      // 
      // sbpStatusMessage
      // 
      this.sbpStatusMessage.Width = 501;
      // 
      // imlButtons
      // 
      this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
      this.imlButtons.Images.SetKeyName(0, "");
      this.imlButtons.Images.SetKeyName(1, "");
      this.imlButtons.Images.SetKeyName(2, "");
      this.imlButtons.Images.SetKeyName(3, "");
      this.imlButtons.Images.SetKeyName(4, "");
      this.imlButtons.Images.SetKeyName(5, "");
      this.imlButtons.Images.SetKeyName(6, "");
      this.imlButtons.Images.SetKeyName(7, "");
      this.imlButtons.Images.SetKeyName(8, "");
      this.imlButtons.Images.SetKeyName(9, "");
      this.imlButtons.Images.SetKeyName(10, "");
      this.imlButtons.Images.SetKeyName(11, "ImageFileRecord.png");
      this.imlButtons.Images.SetKeyName(12, "ImageFileNew.png");
      this.imlButtons.Images.SetKeyName(13, "ImageFileOpen.png");
      this.imlButtons.Images.SetKeyName(14, "ImageFileSaveAs.png");
      this.imlButtons.Images.SetKeyName(15, "ImageFileClose.png");
      // 
      // tbbSave
      // 
      this.tbbSave.Enabled = true;
      // 
      // tbbSaveAs
      // 
      this.tbbSaveAs.Enabled = true;
      // 
      // sbpProcessingTime
      // 
      this.sbpProcessingTime.Text = "";
      // 
      // sbpTotalTime
      // 
      this.sbpTotalTime.Text = "";
      // 
      // mCogRecordsDisplay
      // 
      this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 284);
      // 
      // tabControl
      // 
      this.tabControl.ItemSize = new System.Drawing.Size(485, 1);
      this.tabControl.Size = new System.Drawing.Size(489, 284);
      // 
      // tpgSettings
      // 
      this.tpgSettings.Controls.Add(this.btnFileOpen);
      this.tpgSettings.Controls.Add(this.lblFilename);
      this.tpgSettings.Controls.Add(this.txtFileName);
      this.tpgSettings.Controls.Add(this.lblNumImages);
      this.tpgSettings.Controls.Add(this.btnDelete);
      this.tpgSettings.Controls.Add(this.btnLastImage);
      this.tpgSettings.Controls.Add(this.btnNextImage);
      this.tpgSettings.Controls.Add(this.btnCurrentImage);
      this.tpgSettings.Controls.Add(this.btnPreviousImage);
      this.tpgSettings.Controls.Add(this.custThumbnailViewer);
      this.tpgSettings.Controls.Add(this.sldHighlightedImage);
      this.tpgSettings.Controls.Add(this.btnFirstImage);
      this.tpgSettings.Location = new System.Drawing.Point(4, 5);
      this.tpgSettings.Margin = new System.Windows.Forms.Padding(0);
      this.tpgSettings.Size = new System.Drawing.Size(481, 275);
      this.tpgSettings.Text = "";
      // 
      // lblControlState
      // 
      this.lblControlState.Location = new System.Drawing.Point(13, 356);
      // 
      // mainSplitContainer
      // 
      this.mainSplitContainer.Size = new System.Drawing.Size(748, 284);
      // 
      // btnFirstImage
      // 
      this.btnFirstImage.Image = global::Cognex.VisionPro.ImageFile.Properties.Resources.FirstImage;
      this.btnFirstImage.Location = new System.Drawing.Point(170, 206);
      this.btnFirstImage.Name = "btnFirstImage";
      this.btnFirstImage.Size = new System.Drawing.Size(28, 28);
      this.btnFirstImage.TabIndex = 1;
      this.btnFirstImage.UseVisualStyleBackColor = true;
      // 
      // sldHighlightedImage
      // 
      this.sldHighlightedImage.Location = new System.Drawing.Point(3, 158);
      this.sldHighlightedImage.Name = "sldHighlightedImage";
      this.sldHighlightedImage.Size = new System.Drawing.Size(474, 45);
      this.sldHighlightedImage.TabIndex = 0;
      // 
      // custThumbnailViewer
      // 
      this.custThumbnailViewer.Location = new System.Drawing.Point(0, 48);
      this.custThumbnailViewer.Name = "custThumbnailViewer";
      this.custThumbnailViewer.Size = new System.Drawing.Size(477, 107);
      this.custThumbnailViewer.TabIndex = 23;
      this.custThumbnailViewer.ToolTip = false;
      // 
      // btnPreviousImage
      // 
      this.btnPreviousImage.Image = global::Cognex.VisionPro.ImageFile.Properties.Resources.PreviousImage;
      this.btnPreviousImage.Location = new System.Drawing.Point(197, 206);
      this.btnPreviousImage.Name = "btnPreviousImage";
      this.btnPreviousImage.Size = new System.Drawing.Size(28, 28);
      this.btnPreviousImage.TabIndex = 2;
      this.btnPreviousImage.UseVisualStyleBackColor = true;
      // 
      // btnCurrentImage
      // 
      this.btnCurrentImage.Image = global::Cognex.VisionPro.ImageFile.Properties.Resources.CurrentImage;
      this.btnCurrentImage.Location = new System.Drawing.Point(224, 206);
      this.btnCurrentImage.Name = "btnCurrentImage";
      this.btnCurrentImage.Size = new System.Drawing.Size(28, 28);
      this.btnCurrentImage.TabIndex = 3;
      this.btnCurrentImage.UseVisualStyleBackColor = true;
      // 
      // btnNextImage
      // 
      this.btnNextImage.Image = global::Cognex.VisionPro.ImageFile.Properties.Resources.NextImage;
      this.btnNextImage.Location = new System.Drawing.Point(251, 206);
      this.btnNextImage.Name = "btnNextImage";
      this.btnNextImage.Size = new System.Drawing.Size(28, 28);
      this.btnNextImage.TabIndex = 4;
      this.btnNextImage.UseVisualStyleBackColor = true;
      // 
      // btnLastImage
      // 
      this.btnLastImage.Image = global::Cognex.VisionPro.ImageFile.Properties.Resources.LastImage;
      this.btnLastImage.Location = new System.Drawing.Point(278, 206);
      this.btnLastImage.Name = "btnLastImage";
      this.btnLastImage.Size = new System.Drawing.Size(28, 28);
      this.btnLastImage.TabIndex = 5;
      this.btnLastImage.UseVisualStyleBackColor = true;
      // 
      // btnDelete
      // 
      this.btnDelete.Image = global::Cognex.VisionPro.ImageFile.Properties.Resources.DeleteImage;
      this.btnDelete.Location = new System.Drawing.Point(440, 206);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Size = new System.Drawing.Size(28, 28);
      this.btnDelete.TabIndex = 6;
      this.btnDelete.UseVisualStyleBackColor = true;
      // 
      // lblNumImages
      // 
      this.lblNumImages.AutoSize = true;
      this.lblNumImages.ImageCount = 0;
      this.lblNumImages.Location = new System.Drawing.Point(419, 25);
      this.lblNumImages.Name = "lblNumImages";
      this.lblNumImages.Size = new System.Drawing.Size(44, 13);
      this.lblNumImages.TabIndex = 13;
      // 
      // txtFileName
      // 
      this.txtFileName.AcceptsReturn = true;
      this.txtFileName.AcceptsTab = true;
      this.txtFileName.BackColor = System.Drawing.SystemColors.Window;
      this.txtFileName.Location = new System.Drawing.Point(7, 22);
      this.txtFileName.Name = "txtFileName";
      this.txtFileName.Size = new System.Drawing.Size(356, 20);
      this.txtFileName.TabIndex = 7;
      this.txtFileName.WordWrap = false;
      this.txtFileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFileName_KeyDown);
      this.txtFileName.Leave += new System.EventHandler(this.txtFileName_Leave);
      this.txtFileName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFileName_KeyUp);
      // 
      // lblFilename
      // 
      this.lblFilename.Location = new System.Drawing.Point(4, 5);
      this.lblFilename.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.lblFilename.Name = "lblFilename";
      this.lblFilename.Size = new System.Drawing.Size(449, 13);
      this.lblFilename.TabIndex = 14;
      this.lblFilename.Text = "Filename (open as read-only when entered directly):";
      this.lblFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnFileOpen
      // 
      this.btnFileOpen.FlatAppearance.BorderColor = System.Drawing.Color.Black;
      this.btnFileOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnFileOpen.Location = new System.Drawing.Point(363, 22);
      this.btnFileOpen.Name = "btnFileOpen";
      this.btnFileOpen.Size = new System.Drawing.Size(27, 20);
      this.btnFileOpen.TabIndex = 22;
      this.btnFileOpen.Text = "...";
      this.btnFileOpen.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.btnFileOpen.UseVisualStyleBackColor = true;
      this.btnFileOpen.Click += new System.EventHandler(this.btnFileOpen_Click);
      // 
      // CogImageFileEditV2
      // 
      this.AllowDrop = true;
      this.Name = "CogImageFileEditV2";
      this.Size = new System.Drawing.Size(748, 329);
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tpgSettings.ResumeLayout(false);
      this.tpgSettings.PerformLayout();
      this.mainSplitContainer.Panel1.ResumeLayout(false);
      this.mainSplitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
      this.mainSplitContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.sldHighlightedImage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
