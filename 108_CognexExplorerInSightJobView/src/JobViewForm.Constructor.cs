/*
 * Builds the job-view form for one device around the shared spreadsheet display `mDisplay`.
 * Designer components come first. The palette, scripting console, navigator and optional
 * expression tree then attach to `mDisplay`, and every toolbar and menu control is tagged and
 * bound through `mActionObjectList` to the display's edit actions or this form's own actions.
 * Font, size, zoom and color controls take their starting values from the display, and their
 * change handlers are attached afterwards. The static `JobViewOptions` then set recorder defaults
 * and this sensor's grid opacity, recorder and filmstrip settings, adding a new sensor entry when
 * none is stored, before `LoadSettings` applies the caller's options last.
 */
namespace Cognex.Explorer.InSight.JobView
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Windows.Forms;
   using Cognex.Common;
   using Cognex.Explorer.Demos;
   using Cognex.Explorer.Framework;
   using Cognex.Explorer.InSight.JobView.Internal;
   using Cognex.InSight;
   using Cognex.InSight.Controls;
   using Cognex.InSight.Controls.Display;
   using Cognex.InSight.Controls.Display.Internal;
   using Cognex.InSight.Controls.Display.Scripting.Internal;
   using Cognex.InSight.Controls.Filmstrip;
   using Cognex.InSight.Controls.UI;
   using Cognex.InSight.Internal;
   using Cognex.InSight.UserAccess.Internal;
   using Telerik.WinControls;
   using Telerik.WinControls.UI;
   using RadRepeatButtonElement=Telerik.WinControls.UI.RadRepeatButtonElement;

                                  public partial class JobViewForm : ViewForm, IJobView, IPaletteOwner, IToolWindowProvider, IDemoConfigurationViewForm, ISolmetorEasyBuilderConnectionModeProvider
   {
      /// <summary>
      /// Starting color handed to the background picker's Fill call below. Transparent is the
      /// initial selection, so no fill color is chosen until the user picks one.
      /// </summary>
      private Color mLastBackColor = Color.Transparent;

      /// <summary>
      /// Starting color handed to the foreground picker's Fill call below, so the text color picker
      /// opens on Navy.
      /// </summary>
      private Color mLastForeColor = Color.Navy;

      /// <summary>
      /// Starts as `SolmetorCellRange.Empty`, so no tool range counts as selected until one is
      /// assigned. The constructor never sets it.
      /// </summary>
      private SolmetorCellRange mSelectedToolRange = SolmetorCellRange.Empty;

      /// <summary>
      /// Starts at -1, below any zero-based index, so code can tell no filmstrip start index has
      /// been recorded yet.
      /// </summary>
      private int mInitialFilmstripStartIndex = -1;
      
      /// <summary>
      /// Also starts at -1, meaning no initial filmstrip index has been recorded. The constructor
      /// leaves both filmstrip index fields untouched.
      /// </summary>
      private int mInitialFilmstripIndex = -1;

      /// <summary>
      /// `sensor` goes to the base class and is read back later as `base.Sensor`. `explorer` may be
      /// null, and each use of it is guarded. `options` is applied by `LoadSettings` only at the
      /// very end, after every control and binding exists.
      /// </summary>
      public JobViewForm(ISolmetorDevice sensor, ISolmetorExplorer explorer, Hashtable options) : base(sensor)
      {
         // `ButtonFactory` is static, so clearing it affects every `FilmstripControl`, not just
         // this form's. It is cleared before `InitializeComponent` runs, so any filmstrip built
         // there sees the null factory.
         FilmstripControl.ButtonFactory = null;

         this.SupportsJobCompare = true;

         // Creates the designer fields (`mDisplay`, toolbars, menus, `components`). Every later
         // line dereferences them, so nothing that touches a control may move above this call.
         this.InitializeComponent();

         this.InitializeWaitingArea();

         this.InitializeTelerik();

         // The same static privilege flag is read again near the end. There it also sets
         // `mnuEditCustomPrivileges` and the palette's permissions tab.
         this.mnuClearPermissions.Visibility = SolmetorUserAccessFactory.FenvavelCustomPrivilegesEnabled ? ElementVisibility.Visible : ElementVisibility.Collapsed;

         // The timer starts disabled. Once enabled, it calls `ToggleIOStatusColor` every 500 ms,
         // so the IO status color flips twice a second, one full on/off cycle per second.
         this.mStatusFlashTimer = new Timer() { Enabled = false, Interval = 500 };
         this.mStatusFlashTimer.Tick += ToggleIOStatusColor;

         // The palette reports to this form through `IPaletteOwner`. Its validation view shares
         // `mDisplay`, so validation works on the same job the sheet shows.
         this.mPalette = new ToolPaletteControl(this.components);
         this.mPalette.PaletteOwner = this;
         this.mPalette.ValidationView.Display = this.mDisplay;

         // The console and the spreadsheet navigator are built on the same `mDisplay` instance as
         // the palette. All three therefore act on one job.
         this.mConsolePanel = new TopLevelScriptingConsole(this.mDisplay, this.components);

         this.mSpreadsheetNavigator = new SolmetorSpreadsheetNavigatorPanel(this.components, this.mDisplay);

         // The expression tree is created only when this config flag is on. Otherwise
         // `mExpressionTree` is not created here, and other code must not assume it exists.
         if (AppConfigSettings.ExpressionTree)
         {
            this.mExpressionTree = new SolmetorExpressionTreeView(components);
            this.mExpressionTree.Display = this.mDisplay;
         }

         ///////////////////////////////////////////////////////////////////////
         //
         // Client must have imagelist defined
         //
         ///////////////////////////////////////////////////////////////////////
         this.mDefaultImageOrientationImageIndex = this.tbbImageOrientation.ImageIndex;

         ///////////////////////////////////////////////////////////////////////
         //
         // Client must explicitly tag the UI to note the SolmetorAction
         // that the control is to proxy.
         //
         ///////////////////////////////////////////////////////////////////////
         this.tbbNewJob.Tag = "New";
         // These tag strings name the SolmetorAction each control proxies. A misspelt tag leaves the
         // control unlinked from its action.
         this.tbbOpenJob.Tag = "Open";
         this.tbbSaveJob.Tag = "Save";
         this.tbbPrint.Tag = "Print";
         this.tbbPrintPreview.Tag = "PrintPreview";

         this.tbbCut.Tag = "Cut";
         this.tbbCopy.Tag = "Copy";
         this.tbbPaste.Tag = "Paste";
         this.tbbUndo.Tag = "Undo";
         this.tbbRedo.Tag = "Redo";
         this.tbbFind.Tag = "Find";
         this.tbbInsertAbsoluteReference.Tag = "InsertAbsoluteReference";
         this.tbbInsertRelativeReference.Tag = "InsertRelativeReference";
         this.tbbInsertFunction.Tag = "InsertFunction";
         this.tbbEditCellGraphics.Tag = "EditCellGraphic";
         this.tbbCellState.Tag = "EditCellState";
         this.tbbInsertComment.Tag = "InsertComment";
         this.tbbInsertEasyTag.Tag = "InsertEasyTag";

         this.tbbOK.Tag = "OK";
         this.tbbCancel.Tag = "Cancel";

         // The label and the navigator both carry the `CellName` tag, so two controls proxy one
         // action.
         this.lblCellName2.Tag = "CellName";
         this.navCellName.Tag = "CellName";
         this.ftbFormula2.Tag = "CellExpression";
         this.lblCellState2.Tag = "CellState";

         this.tbbLiveAcquire.Tag = "LiveMode";
         this.tbbRepeatingTrigger.Tag = "RepeatingTrigger";
         this.tbbManualAcquire.Tag = "ManualAcquire";
         this.tbbZoomIn.Tag = "ZoomIn";
         this.tbbZoomOut.Tag = "ZoomOut";
         this.tbbZoomToMax.Tag = "ZoomToMax";
         this.tbbZoom1To1.Tag = "Zoom1To1";
         this.tbbZoomToFill.Tag = "ZoomToFill";
         this.tbbZoomToFit.Tag = "ZoomToFit";

         this.tbbDecreaseGridOpacity.Tag = "DecreaseGridOpacity";
         this.tbbIncreaseGridOpacity.Tag = "IncreaseGridOpacity";

         this.tbbViewCustomView.Tag = "ViewCustomView";
         this.tbbViewGraphics.Tag = "ViewGraphics";
         this.tbbViewOverlay.Tag = "ViewOverlay";
         // The sheet zoom combo is tagged here and later bound to `SetGridScale` together with
         // `mnuSheetZoom`.
         this.cboSheetZoom.Tag = "SheetZoom";
         this.tbbOnlineMode.Tag = "Online";

         this.cboFont.Tag = "Font";
         this.cboFontSize.Tag = "FontSize";


         this.tbbBold.Tag = "Bold";
         this.tbbItalic.Tag = "Italic";
         this.tbbLeftAlign.Tag = "AlignLeft";
         this.tbbCenterAlign.Tag = "AlignCenter";
         this.tbbRightAlign.Tag = "AlignRight";

         this.tbbIncreaseDecimal.Tag = "IncreaseDecimal";
         this.tbbDecreaseDecimal.Tag = "DecreaseDecimal";

         this.tbbBackground.Tag = "Background";
         this.tbbForegroundColor.Tag = "Foreground";
 
         this.tbbFormatCell.Tag = "FormatCells";

         this.tbbIncreaseFont.Tag = "IncreaseFont";
         this.tbbDecreaseFont.Tag = "DecreaseFont";
         
         this.tbbFormatColumnWidth.Tag = "FormatColumnWidth";
         this.tbbFormatRowHeight.Tag = "FormatColumnHeight";

         this.tbbInsertOpcTag.Tag = "OpcTag";
                                   
         this.tbbPlayFirst.Tag = "FirstImage";
         this.tbbPlayPrevious.Tag = "PreviousImage";
         this.tbbPlay.Tag = "Play";
         this.tbbPlayNext.Tag = "NextImage";
         this.tbbPlayLast.Tag = "LastImage";
         this.tbbRecordPlaybackOptions.Tag = "RecordPlaybackOptions";
         this.tbbRecord.Tag = "Record";

         // `tbbShowFilmstrip` and `tbbShowFocusMetric` are tagged here. Further down they are also
         // bound explicitly to this form's own `ViewFilmstrip` and `ViewFocusMetric` actions.
         this.tbbShowFilmstrip.Tag = "ShowFilmstrip";
         this.tbbShowFocusMetric.Tag = "ShowFocusMetric";

         this.tbbShowDependencyLevelsIncrease.Tag = "ShowDependencyLevelsIncrease";
         this.tbbGoToFirstError.Tag = "GoToFirstError";
         this.tbbShowDependencyLevelsDecrease.Tag = "ShowDependencyLevelsDecrease";
         this.tbbShowDependencyLevelsReset.Tag = "ShowDependencyLevelsReset";

         this.tbbShowDependencyErrorsOnly.Tag = "ShowDependencyErrorsOnly";

         this.tbbEditCustomViewSettings.Tag = "CustomViewSettings";
         this.tbbEditEasyViewSettings.Tag = "EasyViewSettings";

         this.tbbImageOrientation.Tag = "ImageOrientation";

         this.tbbShowImageSaturation.Tag = "ImageSaturation";
         this.tbbMaximizeCellRegion.Tag = "MaximizeCellRegion";
         this.tbbTextScaleMode.Tag = "TextScaleMode";

         this.tbbEditVisionViewViewSelection.Tag = "VisionViewViewSelection";

         // Stored as given, which may be null. The device-enumerator loop and the explorer-options
         // block below both check for null before use.
         this.mExplorer = explorer;


         // The Telerik host wraps a Windows Forms control. The `as` cast yields null unless that
         // control is a `RichTextBox`, and every following `ftbFormula` line depends on it being
         // one.
         this.ftbFormula = this.ftbFormula2.HostedControl as System.Windows.Forms.RichTextBox;
         // `AcceptsTab` lets the Tab key insert a tab character into the formula instead of moving
         // focus. `TabStop` false below also keeps keyboard navigation from landing in it.
         this.ftbFormula.AcceptsTab = true;
         this.ftbFormula.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.ftbFormula.Name = "ftbFormula";
         this.ftbFormula.ScrollBars = RichTextBoxScrollBars.None;
         // A 250×20 box with no scroll bars and no word wrap keeps the formula on one visible
         // line. Long expressions scroll horizontally inside it.
         this.ftbFormula.Size = new Size(250, 20);
         this.ftbFormula.TabIndex = 71;
         this.ftbFormula.TabStop = false;
         this.ftbFormula.Text = "";
         this.ftbFormula.WordWrap = false;
         // Size, focus-entry and visibility changes of the formula box each go to a handler of
         // this form.
         this.ftbFormula.SizeChanged += ftbFormula_SizeChanged;
         this.ftbFormula.Enter += ftbFormula_Enter;
         this.ftbFormula.VisibleChanged += ftbFormula_VisibleChanged;

         // `Display` is set through reflection because the static type is `RichTextBox`, which has
         // no such property. The runtime type must expose a public writable `Display`; otherwise
         // `GetProperty` returns null and `SetValue` throws.
         this.ftbFormula.GetType().GetProperty("Display").SetValue(this.ftbFormula, this.mDisplay, null);

         // The zoom text is filled before `SelectedIndexChanged` is subscribed, so the initial
         // value cannot trigger `cboSheetZoom_SelectedIndexChanged`.
         this.UpdateSheetZoomText();
         // Selection changes and typed keys in the zoom combo's text box each go to their own
         // handler, so both picking and typing reach the form.
         this.cboSheetZoom.SelectedIndexChanged += cboSheetZoom_SelectedIndexChanged;
         this.cboSheetZoom.DropDownListElement.TextBox.KeyPress += cboSheetZoom_KeyPress;

         // The font name and size are preset from the display's current selection before their
         // change handlers are attached at 213 and 221. Presetting therefore does not call
         // `FontName_TextChanged` or `FontSize_SelectedIndexChanged`.
         this.cboFont.DropDownListElement.Text = this.mDisplay.Edit.SelectedFontName;
         this.SetFontSizeFromSelection();

         // The font list comes from the display edit class's `AvailableFonts`. It is filled before
         // `TextChanged` is attached, so filling it fires no handler.
         this.cboFont.Items.AddRange(SolmetorInSightDisplayEdit.AvailableFonts);
         this.cboFont.TextChanged += FontName_TextChanged;
         this.cboFont.DropDownListElement.TextBox.KeyPress += FontName_KeyPress;

         // Each size is formatted with the current culture. For example, 8.5 appears as "8.5"
         // under en-US and as "8,5" under de-DE, matching the user's decimal separator.
         float[] sizes = SolmetorInSightDisplayEdit.FontSizes;
         for (int n = 0; n < sizes.Length; n++)
         {
            this.cboFontSize.Items.Add(sizes[n].ToString(System.Globalization.CultureInfo.CurrentCulture));
         }
         this.cboFontSize.SelectedIndexChanged += FontSize_SelectedIndexChanged;
         this.cboFontSize.DropDownListElement.TextBox.KeyPress += FontSize_KeyPress;

         // These handlers are attached before the two Fill calls, unlike the font combos. Any
         // `SelectedColorChanged` raised while filling therefore reaches them.
         this.tbbForegroundColor.SelectedColorChanged += tbbForegroundColor_SelectedColorChanged;
         this.tbbBackground.SelectedColorChanged += tbbBackground_SelectedColorChanged;

         // Fill receives the color list and the starting selection from the two fields at the top
         // of the class. Foreground starts on Navy and background on Transparent.
         this.tbbForegroundColor.Fill(ColorEnumerator.ForeColors, this.mLastForeColor, false);
         this.tbbBackground.Fill(ColorEnumerator.BackColors, this.mLastBackColor, false);

         // The button images are refreshed after Fill, so they show the starting colors rather
         // than the designer images.
         this.UpdateForegroundImage();
         this.UpdateBackgroundImage();

         // The `EnabledChanged` handlers are subscribed after the pickers are filled and their
         // images set.
         this.tbbForegroundColor.EnabledChanged += tbbForegroundColor_EnabledChanged;
         this.tbbBackground.EnabledChanged += tbbBackground_EnabledChanged;

         // Subscribed only after the font combos are filled and preset. From then on, changes to
         // the display's selected font reach `Edit_SelectedFontChanged`.
         this.mDisplay.Edit.SelectedFontChanged += Edit_SelectedFontChanged;


         // A null sensor leaves the file dialog's current device unset. The per-sensor options
         // block further down is skipped in the same case.
         if (sensor != null)
         {
            this.mDisplay.Edit.FileDialogCurrentDevice = sensor;
         }

         if (explorer != null)
         {
            // Only the first SolmetorInSightEnumerator found is used as the file dialog's device
            // enumerator. If none is present, the property is left unset.
            foreach (ISolmetorDeviceEnumerator itr in explorer.DeviceEnumerators)
            {
               if (itr is SolmetorInSightEnumerator)
               {
                  this.mDisplay.Edit.FileDialogDeviceEnumerator = itr;
                  break;
               }
            }
         }

         // Returns the shortcut key table kept in `mShortcutKeys`. It runs before the first Bind
         // on this form's own actions, such as `ResultsQueueSettings` at 265.
         this.mShortcutKeys = SolmetorAction.InitializeActionFields(this);

         // The controller receives this form and the same `mDisplay` that every other part of the
         // form shares.
         this.mController = new JobViewController(this);
         this.mController.Display = this.mDisplay;

         // Shortcuts are prepared from the menu shortcut manager and the display's shortcut keys
         // before any Bind call.
         this.mActionObjectList.PrepareShortcuts(this.menuShortcutManager1, this.mDisplay.Edit.ShortcutKeys);

         // One action may be bound to several controls. For example, `ViewFilmstrip` is bound to
         // both the toolbar button and the menu item, so they front the same action.
         this.mActionObjectList.Bind(this.ResultsQueueSettings, new UIAction(this.mnuResultsQueueSettings));
         this.mActionObjectList.Bind(this.ShowEasyBuilder, new UIAction(this.mnuShowEasyBuilder));

         this.mActionObjectList.Bind(this.ViewFilmstrip, new UIAction(this.tbbShowFilmstrip));
         this.mActionObjectList.Bind(this.ViewFilmstrip, new UIAction(this.mnuViewFilmstrip));

         this.mActionObjectList.Bind(this.ViewFocusMetric, new UIAction(this.tbbShowFocusMetric));
         this.mActionObjectList.Bind(this.ViewFocusMetric, new UIAction(this.mnuViewFocusMetric));

         this.mActionObjectList.Bind(this.ViewToolBarFormat, new UIAction(this.mnuFormattingToolBar));
         this.mActionObjectList.Bind(this.ViewToolBarImage, new UIAction(this.mnuJobDisplayToolBar));
         this.mActionObjectList.Bind(this.ViewToolBarJobAudit, new UIAction(this.mnuJobAuditToolBar));
         this.mActionObjectList.Bind(this.ViewToolBarJobEdit, new UIAction(this.mnuJobEditToolBar));
         this.mActionObjectList.Bind(this.ViewToolBarRecordPlayback, new UIAction(this.mnuRecordPlaybackToolBar));

         // The filmstrip, the focus metric and all five toolbar toggles start activated.
         SolmetorActionToggle.SetActivated(this.ViewFilmstrip, true);
         SolmetorActionToggle.SetActivated(this.ViewFocusMetric, true);

         SolmetorActionToggle.SetActivated(this.ViewToolBarFormat, true);
         SolmetorActionToggle.SetActivated(this.ViewToolBarImage, true);
         SolmetorActionToggle.SetActivated(this.ViewToolBarJobAudit, true);
         SolmetorActionToggle.SetActivated(this.ViewToolBarJobEdit, true);
         SolmetorActionToggle.SetActivated(this.ViewToolBarRecordPlayback, true);

         // Four actions start disabled even though `ViewFilmstrip` and `ViewFocusMetric` were just
         // activated: `ResultsQueueSettings`, `ShowEasyBuilder` and those two. They show as on but
         // cannot be used until other code enables them. The five toolbar toggles stay enabled.
         SolmetorAction.SetEnabled(this.ResultsQueueSettings, false);
         SolmetorAction.SetEnabled(this.ShowEasyBuilder, false);
         SolmetorAction.SetEnabled(this.ViewFilmstrip, false);
         SolmetorAction.SetEnabled(this.ViewFocusMetric, false);
         SolmetorAction.SetEnabled(this.ViewToolBarFormat, true);
         SolmetorAction.SetEnabled(this.ViewToolBarImage, true);
         SolmetorAction.SetEnabled(this.ViewToolBarJobAudit, true);
         SolmetorAction.SetEnabled(this.ViewToolBarJobEdit, true);
         SolmetorAction.SetEnabled(this.ViewToolBarRecordPlayback, true);

         // `AcceptChanges` reaches the OK button through `mActionObjectList`. It is also bound
         // directly to the formula box with the name `ChangesAccepted`, and `CancelChanges` gets
         // the same treatment below with `ChangesCancelled`.
         this.mActionObjectList.Bind(this.mDisplay.Edit.AcceptChanges, new UIAction(this.tbbOK));
         this.mDisplay.Edit.AcceptChanges.Bind(this.ftbFormula, null, "ChangesAccepted");

         this.mActionObjectList.Bind(this.mDisplay.Edit.AutoFitColumns, new UIAction(this.mnuColumnAutoFit));
         this.mActionObjectList.Bind(this.mDisplay.Edit.AutoFitRows, new UIAction(this.mnuRowAutoFit));

         this.mActionObjectList.Bind(this.mDisplay.Edit.CancelChanges, new UIAction(this.tbbCancel));
         this.mDisplay.Edit.CancelChanges.Bind(this.ftbFormula, null, "ChangesCancelled");

         this.mActionObjectList.Bind(this.mDisplay.Edit.ClearAll, new UIAction(this.mnuClearAll));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ClearComments, new UIAction(this.mnuClearComments));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ClearEasyTags, new UIAction(this.mnuClearEasyTag));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ClearFormats, new UIAction(this.mnuClearFormats));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ClearOpcTags, new UIAction(this.mnuClearOpcTag));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ClearPermissions, new UIAction(this.mnuClearPermissions));

         // The clipboard actions use the three-argument `UIAction` with (false, true). The
         // format-dialog and zoom combos and the color pickers use (true, false), and every other
         // binding uses the one-argument form.
         this.mActionObjectList.Bind(this.mDisplay.Edit.Copy, new UIAction(this.mnuCopy, false, true));
         this.mActionObjectList.Bind(this.mDisplay.Edit.Copy, new UIAction(this.tbbCopy, false, true));

         this.mActionObjectList.Bind(this.mDisplay.Edit.Cut, new UIAction(this.mnuCut, false, true));
         this.mActionObjectList.Bind(this.mDisplay.Edit.Cut, new UIAction(this.tbbCut, false, true));

         this.mActionObjectList.Bind(this.mDisplay.Edit.DecreaseGridOpacity, new UIAction(this.tbbDecreaseGridOpacity));

         // `DeleteCellsOrRowsOrColumns` is bound to the menu only. Its enabled state is also
         // followed by the handler attached further down.
         this.mActionObjectList.Bind(this.mDisplay.Edit.DeleteCellsOrRowsOrColumns, new UIAction(this.mnuDelete));

         this.mActionObjectList.Bind(this.mDisplay.Edit.EditActiveCellsLimit, new UIAction(this.mnuActiveCellsLimit));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditAuditMessageSettings, new UIAction(this.mnuAuditMessageSettings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditCcLinkSettings, new UIAction(this.mnuEditCcLinkSettings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditCellGraphic, new UIAction(this.mnuEditCellGraphics));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditCellGraphic, new UIAction(this.tbbEditCellGraphics));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditCellState, new UIAction(this.mnuEditCellState));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditCellState, new UIAction(this.tbbCellState));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditCustomPrivileges, new UIAction(this.mnuEditCustomPrivileges));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditCustomViewSettings, new UIAction(this.mnuEditCustomViewSettings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditCustomViewSettings, new UIAction(this.tbbEditCustomViewSettings));

         this.mActionObjectList.Bind(this.mDisplay.Edit.EditDateTimeSettings, new UIAction(this.mnuDateTimeSettings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditDiscreteSettings, new UIAction(this.mnuDiscreteIOSettings));

         this.mActionObjectList.Bind(this.mDisplay.Edit.EditEasyViewSettings, new UIAction(this.mnuEditEasyViewSettings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditEasyViewSettings, new UIAction(this.tbbEditEasyViewSettings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditLightSettings, new UIAction(this.mnuLightSettings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditFtpSettings, new UIAction(this.mnuFtpSettings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditHmiSettings, new UIAction(this.mnuGuiConnections));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditHostTableSettings, new UIAction(this.mnuHostTable));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditImageSettings, new UIAction(this.mnuImageSettings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditImageBuffers, new UIAction(this.mnuImageBuffers));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditJobServerSettings, new UIAction(this.mnuJobServer));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditLicensing, new UIAction(this.mnuLicensing));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditLineScanSettings, new UIAction(this.mnuLineScanSettings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditNetworkSettings, new UIAction(this.mnuNetworkSettings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditSalesModelSettings, new UIAction(this.mnuSalesModel));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditSerialPort1Settings, new UIAction(this.mnuSerialPort1Settings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditStartupSettings, new UIAction(this.mnuStartupSettings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditUserAccessSettings, new UIAction(this.mnuUserAccessSettings));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditVisionViewViewSelection, new UIAction(this.mnuEditVisionViewViewSelection));
         this.mActionObjectList.Bind(this.mDisplay.Edit.EditVisionViewViewSelection, new UIAction(this.tbbEditVisionViewViewSelection));
         
         this.mActionObjectList.Bind(this.mDisplay.Edit.ExportCells, new UIAction(this.mnuExportCells));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ExportSnippet, new UIAction(this.mnuExportSnippet));

         this.mActionObjectList.Bind(this.mDisplay.Edit.Find, new UIAction(this.mnuFind));
         this.mActionObjectList.Bind(this.mDisplay.Edit.Find, new UIAction(this.tbbFind));

         this.mActionObjectList.Bind(this.mDisplay.Edit.FormatBold, new UIAction(this.tbbBold));
         this.mActionObjectList.Bind(this.mDisplay.Edit.FormatCenter, new UIAction(this.tbbCenterAlign));
         this.mActionObjectList.Bind(this.mDisplay.Edit.FormatDecreaseDecimal, new UIAction(this.tbbDecreaseDecimal));
         this.mActionObjectList.Bind(this.mDisplay.Edit.FormatDecreaseFont, new UIAction(this.tbbDecreaseFont));
         this.mActionObjectList.Bind(this.mDisplay.Edit.FormatIncreaseDecimal, new UIAction(this.tbbIncreaseDecimal));
         this.mActionObjectList.Bind(this.mDisplay.Edit.FormatIncreaseFont, new UIAction(this.tbbIncreaseFont));
         this.mActionObjectList.Bind(this.mDisplay.Edit.FormatItalic, new UIAction(this.tbbItalic));
         this.mActionObjectList.Bind(this.mDisplay.Edit.FormatLeft, new UIAction(this.tbbLeftAlign));
         this.mActionObjectList.Bind(this.mDisplay.Edit.FormatRight, new UIAction(this.tbbRightAlign));

         this.mActionObjectList.Bind(this.mDisplay.Edit.GoTo, new UIAction(this.mnuGoTo));
         this.mActionObjectList.Bind(this.mDisplay.Edit.GoToFirstError, new UIAction(this.mnuGoToFirstError));
         this.mActionObjectList.Bind(this.mDisplay.Edit.GoToFirstError, new UIAction(this.tbbGoToFirstError));

         this.mActionObjectList.Bind(this.mDisplay.Edit.HideColumns, new UIAction(this.mnuHideColumns));
         this.mActionObjectList.Bind(this.mDisplay.Edit.HideRows, new UIAction(this.mnuHideRows));

         this.mActionObjectList.Bind(this.mDisplay.Edit.ImportCells, new UIAction(this.mnuImportCells));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ImportSnippet, new UIAction(this.mnuImportSnippet));

         this.mActionObjectList.Bind(this.mDisplay.Edit.IncreaseGridOpacity, new UIAction(this.tbbIncreaseGridOpacity));

         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertAbsoluteReference, new UIAction(this.mnuInsertAbsoluteReference));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertAbsoluteReference, new UIAction(this.tbbInsertAbsoluteReference));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertCells, new UIAction(this.mnuInsertCells));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertColumns, new UIAction(this.mnuInsertColumns));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertComment, new UIAction(this.mnuInsertComment));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertComment, new UIAction(this.tbbInsertComment));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertFunction, new UIAction(this.mnuInsertFunction));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertFunction, new UIAction(this.tbbInsertFunction));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertEasyTag, new UIAction(this.mnuInsertEasyTag));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertEasyTag, new UIAction(this.tbbInsertEasyTag));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertOpcTag, new UIAction(this.mnuInsertOpcTag));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertOpcTag, new UIAction(this.tbbInsertOpcTag));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertRelativeReference, new UIAction(this.mnuInsertRelativeReference));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertRelativeReference, new UIAction(this.tbbInsertRelativeReference));
         this.mActionObjectList.Bind(this.mDisplay.Edit.InsertRows, new UIAction(this.mnuInsertRows));

         this.mActionObjectList.Bind(this.mDisplay.Edit.LiveAcquire, new UIAction(this.mnuLiveAcquire));
         this.mActionObjectList.Bind(this.mDisplay.Edit.LiveAcquire, new UIAction(this.tbbLiveAcquire));

         this.mActionObjectList.Bind(this.mDisplay.Edit.RepeatingTrigger, new UIAction(this.tbbRepeatingTrigger));
         this.mActionObjectList.Bind(this.mDisplay.Edit.RepeatingTrigger, new UIAction(this.mnuRepeatingTrigger));

         this.mActionObjectList.Bind(this.mDisplay.Edit.ManualAcquire, new UIAction(this.mnuManualAcquire));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ManualAcquire, new UIAction(this.tbbManualAcquire));

         this.mActionObjectList.Bind(this.mDisplay.Edit.MaximizeCellRegion, new UIAction(this.mnuMaximizeCellRegion));
         this.mActionObjectList.Bind(this.mDisplay.Edit.MaximizeCellRegion, new UIAction(this.tbbMaximizeCellRegion));

         this.mActionObjectList.Bind(this.mDisplay.Edit.NewJob, new UIAction(this.mnuNewJob));
         this.mActionObjectList.Bind(this.mDisplay.Edit.NewJob, new UIAction(this.tbbNewJob));

         this.mActionObjectList.Bind(this.mDisplay.Edit.NextImageOrientation, new UIAction(this.tbbImageOrientation));

         // `OpenCellFormatDialog` is bound to six controls: the menu, the toolbar button, both
         // font combos and both color pickers. All six follow this one action, and its
         // `EnabledChanged` is handled separately near the end.
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenCellFormatDialog, new UIAction(this.mnuFormatCells));
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenCellFormatDialog, new UIAction(this.tbbFormatCell));
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenCellFormatDialog, new UIAction(this.cboFont, true, false));
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenCellFormatDialog, new UIAction(this.cboFontSize, true, false));
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenCellFormatDialog, new UIAction(this.tbbBackground, true, false));
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenCellFormatDialog, new UIAction(this.tbbForegroundColor, true, false));

         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenImage, new UIAction(this.mnuOpenImage));
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenJob, new UIAction(this.mnuOpenJob));
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenJob, new UIAction(this.tbbOpenJob));
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenOverallPassFailDialog, new UIAction(this.mnuOverallPassFail));
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenPageSetupDialog, new UIAction(this.mnuPageSetup));
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenPrintDialog, new UIAction(this.mnuPrint));
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenPrintDialog, new UIAction(this.tbbPrint));
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenPrintPreviewDialog, new UIAction(this.mnuPrintPreview));
         this.mActionObjectList.Bind(this.mDisplay.Edit.OpenPrintPreviewDialog, new UIAction(this.tbbPrintPreview));

         this.mActionObjectList.Bind(this.mDisplay.Edit.Paste, new UIAction(this.mnuPaste, false, true));
         this.mActionObjectList.Bind(this.mDisplay.Edit.Paste, new UIAction(this.tbbPaste, false, true));

         this.mActionObjectList.Bind(this.mDisplay.Edit.Play, new UIAction(this.mnuPlay));
         this.mActionObjectList.Bind(this.mDisplay.Edit.Play, new UIAction(this.tbbPlay));
         this.mActionObjectList.Bind(this.mDisplay.Edit.PlayFirst, new UIAction(this.mnuPlayFirst));
         this.mActionObjectList.Bind(this.mDisplay.Edit.PlayFirst, new UIAction(this.tbbPlayFirst));
         this.mActionObjectList.Bind(this.mDisplay.Edit.PlayLast, new UIAction(this.mnuPlayLast));
         this.mActionObjectList.Bind(this.mDisplay.Edit.PlayLast, new UIAction(this.tbbPlayLast));
         this.mActionObjectList.Bind(this.mDisplay.Edit.PlayNext, new UIAction(this.mnuPlayNext));
         this.mActionObjectList.Bind(this.mDisplay.Edit.PlayNext, new UIAction(this.tbbPlayNext));
         this.mActionObjectList.Bind(this.mDisplay.Edit.PlayPrevious, new UIAction(this.mnuPlayPrevious));
         this.mActionObjectList.Bind(this.mDisplay.Edit.PlayPrevious, new UIAction(this.tbbPlayPrevious));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ProfileJob, new UIAction(this.mnuProfileJob));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ProtectJob, new UIAction(this.mnuProtectJob));

         this.mActionObjectList.Bind(this.mDisplay.Edit.Redo, new UIAction(this.mnuRedo));
         this.mActionObjectList.Bind(this.mDisplay.Edit.Redo, new UIAction(this.tbbRedo));

         this.mActionObjectList.Bind(this.mDisplay.Edit.Record, new UIAction(this.mnuRecord));
         this.mActionObjectList.Bind(this.mDisplay.Edit.Record, new UIAction(this.tbbRecord));

         this.mActionObjectList.Bind(this.mDisplay.Edit.RecordPlaybackOptions, new UIAction(this.mnuRecordPlaybackOptions));
         this.mActionObjectList.Bind(this.mDisplay.Edit.RecordPlaybackOptions, new UIAction(this.tbbRecordPlaybackOptions));

         this.mActionObjectList.Bind(this.mDisplay.Edit.ResetSensor, new UIAction(this.mnuResetSensor));

         this.mActionObjectList.Bind(this.mDisplay.Edit.SaveImageAs, new UIAction(this.mnuSaveImageAs));
         this.mActionObjectList.Bind(this.mDisplay.Edit.SaveJob, new UIAction(this.mnuSaveJob));
         this.mActionObjectList.Bind(this.mDisplay.Edit.SaveJob, new UIAction(this.tbbSaveJob));
         this.mActionObjectList.Bind(this.mDisplay.Edit.SaveJobAs, new UIAction(this.mnuSaveJobAs));

         this.mActionObjectList.Bind(this.mDisplay.Edit.SetColumnWidth, new UIAction(this.mnuColumnWidth));
         this.mActionObjectList.Bind(this.mDisplay.Edit.SetColumnWidth, new UIAction(this.tbbFormatColumnWidth));
         this.mActionObjectList.Bind(this.mDisplay.Edit.SetGridOpacity, new UIAction(this.mnuGridOpacity));
         this.mActionObjectList.Bind(this.mDisplay.Edit.SetRamDiskSize, new UIAction(this.mnuRamDiskSize));
         this.mActionObjectList.Bind(this.mDisplay.Edit.SetRowHeight, new UIAction(this.mnuRowHeight));
         this.mActionObjectList.Bind(this.mDisplay.Edit.SetRowHeight, new UIAction(this.tbbFormatRowHeight));

         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowCustomView, new UIAction(this.mnuViewCustomView));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowCustomView, new UIAction(this.tbbViewCustomView));

         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowDependencyErrorsOnly, new UIAction(this.mnuShowDependencyErrorsOnly));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowDependencyErrorsOnly, new UIAction(this.tbbShowDependencyErrorsOnly));

         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowDependencyLevelsDecrease, new UIAction(this.mnuShowDependencyLevelsDecrease));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowDependencyLevelsDecrease, new UIAction(this.tbbShowDependencyLevelsDecrease));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowDependencyLevelsIncrease, new UIAction(this.mnuShowDependencyLevelsIncrease));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowDependencyLevelsIncrease, new UIAction(this.tbbShowDependencyLevelsIncrease));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowDependencyLevelsReset, new UIAction(this.mnuShowDependencyLevelsReset));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowDependencyLevelsReset, new UIAction(this.tbbShowDependencyLevelsReset));

         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowEntireSheet, new UIAction(this.mnuShowEntireSheet));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowEntireSheet, new UIAction(this.tbbShowEntireSheet));

         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowGraphics, new UIAction(this.mnuViewGraphics));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowGraphics, new UIAction(this.tbbViewGraphics));

         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowGrid, new UIAction(this.mnuViewOverlay));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowGrid, new UIAction(this.tbbViewOverlay));

         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowImageSaturation, new UIAction(this.mnuShowImageSaturation));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ShowImageSaturation, new UIAction(this.tbbShowImageSaturation));

         // `SetGridScale` drives both the sheet zoom menu and the zoom combo, which was filled
         // from `UpdateSheetZoomText` earlier.
         this.mActionObjectList.Bind(this.mDisplay.Edit.SetGridScale, new UIAction(this.mnuSheetZoom));
         this.mActionObjectList.Bind(this.mDisplay.Edit.SetGridScale, new UIAction(this.cboSheetZoom, true, false));

         this.mActionObjectList.Bind(this.mDisplay.Edit.SoftOnline, new UIAction(this.mnuOnlineMode));
         this.mActionObjectList.Bind(this.mDisplay.Edit.SoftOnline, new UIAction(this.tbbOnlineMode));

         this.mActionObjectList.Bind(this.mDisplay.Edit.Undo, new UIAction(this.mnuUndo));
         this.mActionObjectList.Bind(this.mDisplay.Edit.Undo, new UIAction(this.tbbUndo));

         this.mActionObjectList.Bind(this.mDisplay.Edit.UnhideColumns, new UIAction(this.mnuUnhideColumns));
         this.mActionObjectList.Bind(this.mDisplay.Edit.UnhideRows, new UIAction(this.mnuUnhideRows));

         this.mActionObjectList.Bind(this.mDisplay.Edit.ZoomImage1To1, new UIAction(this.mnuZoom1To1));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ZoomImage1To1, new UIAction(this.tbbZoom1To1));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ZoomImageIn, new UIAction(this.mnuZoomIn));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ZoomImageIn, new UIAction(this.tbbZoomIn));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ZoomImageOut, new UIAction(this.mnuZoomOut));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ZoomImageOut, new UIAction(this.tbbZoomOut));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ZoomImageToFill, new UIAction(this.mnuZoomToFill));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ZoomImageToFill, new UIAction(this.tbbZoomToFill));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ZoomImageToFit, new UIAction(this.mnuZoomToFit));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ZoomImageToFit, new UIAction(this.tbbZoomToFit));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ZoomImageToMax, new UIAction(this.mnuZoomMax));
         this.mActionObjectList.Bind(this.mDisplay.Edit.ZoomImageToMax, new UIAction(this.tbbZoomToMax));

         // `SetTextScaleMode` and `NextImageOrientation` are each bound to a single toolbar
         // button. Both also get `EnabledChanged` handlers below.
         this.mActionObjectList.Bind(this.mDisplay.Edit.SetTextScaleMode, new UIAction(this.tbbTextScaleMode));

         this.mActionObjectList.Bind(this.mDisplay.Edit.DialogUndoOnCancel, new UIAction(this.mnuDialogUndoOnCancel));

         // The current enabled state is copied across by hand because the handlers attached just
         // below fire only on later changes. Without this, these controls would keep their
         // designer state until the first change.
         this.mnuCopy.Enabled = this.mDisplay.Edit.Copy.Enabled;
         this.tbbCopy.Enabled = this.mDisplay.Edit.Copy.Enabled;
         this.mnuCut.Enabled = this.mDisplay.Edit.Cut.Enabled;
         this.tbbCut.Enabled = this.mDisplay.Edit.Cut.Enabled;
         this.mnuPaste.Enabled = this.mDisplay.Edit.Paste.Enabled;
         this.tbbPaste.Enabled = this.mDisplay.Edit.Paste.Enabled;
         // `mnuClearContents` is not bound through `mActionObjectList`. It is wired by hand: its
         // initial enabled state here, `EnabledChanged` at 541 and its `Click` at 572.
         this.mnuClearContents.Enabled = this.mDisplay.Edit.ClearContents.Enabled;

         this.mDisplay.Edit.Cut.EnabledChanged += Cut_EnabledChanged;
         this.mDisplay.Edit.Copy.EnabledChanged += Copy_EnabledChanged;
         this.mDisplay.Edit.Paste.EnabledChanged += Paste_EnabledChanged;
         this.mDisplay.Edit.DeleteCellsOrRowsOrColumns.EnabledChanged += DeleteCellsOrRowsOrColumns_EnabledChanged;
         this.mDisplay.Edit.ClearContents.EnabledChanged += ClearContents_EnabledChanged;

         this.mDisplay.Edit.NextImageOrientation.EnabledChanged += NextImageOrientation_EnabledChanged;
         this.mDisplay.Edit.SetTextScaleMode.EnabledChanged += SetTextScaleMode_EnabledChanged;

         // Called once directly, with a null sender, to apply the orientation action's current
         // enabled state. The handler must therefore tolerate a null sender.
         NextImageOrientation_EnabledChanged(null, EventArgs.Empty);

         this.tbbRecord.ToggleStateChanged += tbbRecord_ToggleStateChanged;

         // These are the palette's validation actions, so this block needs `mPalette` from the
         // start of the constructor. Each is bound to a single menu item.
         this.mActionObjectList.Bind(this.mPalette.ValidationView.Configure, new UIAction(this.mnuConfigureValidation));
         this.mActionObjectList.Bind(this.mPalette.ValidationView.Run, new UIAction(this.mnuRunValidation));
         this.mActionObjectList.Bind(this.mPalette.ValidationView.Import, new UIAction(this.mnuImportValidation));
         this.mActionObjectList.Bind(this.mPalette.ValidationView.Export, new UIAction(this.mnuExportValidation));
         this.mActionObjectList.Bind(this.mPalette.ValidationView.NewConfiguration, new UIAction(this.mnuNewValidation));
         this.mActionObjectList.Bind(this.mPalette.ValidationView.RepairTest, new UIAction(this.mnuRepairTest));
         this.mActionObjectList.Bind(this.mPalette.ValidationView.RepairValue, new UIAction(this.mnuRepairValue));
         this.mActionObjectList.Bind(this.mPalette.ValidationView.BatchRun, new UIAction(this.mnuBatchRun));


         // Remove EasyTag menu item if user does not have a valid license for EasyBuilder
         if (!SolmetorLicense.IsLicensePresent())
         {
            // The button is only taken off the toolbar. Its `InsertEasyTag` tag and binding made
            // above stay in place.
            this.tbJobEdit.Items.Remove(this.tbbInsertEasyTag);
         }

         // When the navigator is off, it is removed from the toolbar and disposed. Code after this
         // point must not use `navCellName`, although it was tagged `CellName` earlier.
         if (AppConfigSettings.CellNameNavigator == false)
         {
            this.tbJobEdit.Items.Remove(this.navCellName);
            this.navCellName.Dispose();
         }

         // Clicking Clear Contents goes straight to `mnuClearContents_Activate`, matching the hand
         // wiring of this item above.
         this.mnuClearContents.Click  += mnuClearContents_Activate;
         this.mDisplay.Edit.OpenCellFormatDialog.EnabledChanged += OpenCellFormatDialog_EnabledChanged;
         // Playback activity changes on the display and enabled changes of the Play action each
         // get their own handler.
         this.mDisplay.PlayActiveChanged  += PlayActiveChanged;
         this.mDisplay.Edit.Play.EnabledChanged += Play_EnabledChanged;
         // A second timer, disabled and ticking once per second (1000 ms), calls
         // `RecordIconTimer_Tick`.
         this.mRecordIconTimer = new Timer();
         this.mRecordIconTimer.Enabled = false;
         this.mRecordIconTimer.Interval = 1000;
         this.mRecordIconTimer.Tick += RecordIconTimer_Tick;
         
         this.mOpenDialogs = new DisplayOpenJobViewDialogs();

         // The filmstrip starts in results-queue mode before `ModeChanged` is subscribed, so this
         // first assignment raises no `mFilmstrip_ModeChanged`. The later assignment from the
         // stored options comes after subscription.
         this.mFilmstrip.Display = this.mDisplay;
         this.mFilmstrip.Mode = Cognex.InSight.Controls.Display.Internal.SolmetorFilmstripMode.ResultsQueue;
         this.mFilmstrip.ModeChanged += mFilmstrip_ModeChanged;

         // `JobViewOptions.Options` is shared state. The two handlers subscribed below keep this
         // form reachable from it until they are removed.
         JobViewOptions jvo = JobViewOptions.Options;

         this.mLockConnection = jvo.LockedConnections;

         // Online-transition confirmation and the snippet path are copied from the options. A
         // later change to confirmation arrives through `Options_ConfirmOnlineTransitionsChanged`.
         this.mDisplay.ConfirmOnlineTransitions = jvo.ConfirmOnlineTransitions;
         this.mDisplay.SnippetPath = jvo.GetSnippetPath();
         jvo.LockedConnectionsChanged += Options_LockedConnectionsChanged;
         jvo.ConfirmOnlineTransitionsChanged += Options_ConfirmOnlineTransitionsChanged;

         // The focus metric's auto-show on live mode follows the stored `FocusMetricVisible` flag.
         this.mFocusMetricControl.AutoShowOnLiveMode = jvo.FocusMetricVisible;

         // `DisplayRecorderSystemDefaults` is static, so these recorder defaults are shared by
         // every form and overwritten with the same stored values each time a job view is built.
         DisplayRecorderSystemDefaults.RecordFolder = jvo.RecordFolder;
         DisplayRecorderSystemDefaults.RecordMaxLimit = jvo.RecordMaxLimit;
         DisplayRecorderSystemDefaults.RecordMax = jvo.RecordMax;
         DisplayRecorderSystemDefaults.RecordResolution = jvo.RecordResolution;
         DisplayRecorderSystemDefaults.RecordFilenameFormat = jvo.RecordFileFormat;
         DisplayRecorderSystemDefaults.RecordBitDepth = jvo.RecordBitDepth;

         // `jvso` stays null when there is no sensor. The whole per-sensor block is then skipped,
         // so no recorder is created here and no filmstrip options are applied.
         JobViewSensorOptions jvso = null;
         if (base.Sensor != null)
         {
            // Stored per-sensor options are looked up by sensor ID. Null means none are stored
            // yet, which leads to the else branch that creates an entry.
            jvso = jvo.FindSensorOptions(base.Sensor.SensorID);

            if (jvso != null)
            {
               this.mDisplay.GridOpacity = jvso.GridOpacity;
               // `ShowPlaybackQueue` chooses the filmstrip mode: false selects `ResultsQueue`, and
               // true selects `Playback`.
               this.mFilmstrip.Mode = (jvso.ShowPlaybackQueue == false) ? Cognex.InSight.Controls.Display.Internal.SolmetorFilmstripMode.ResultsQueue : Cognex.InSight.Controls.Display.Internal.SolmetorFilmstripMode.Playback;
               // With stored recorder options, they are applied to the display's existing
               // recorder. Without them, a new recorder is built for the display and named after
               // the sensor.
               if (jvso.Recorder != null)
               {
                  this.mDisplay.Recorder.Options = jvso.Recorder;
               }
               else
               {
                  this.mDisplay.Recorder = new SolmetorInSightDisplayRecorder(this.mDisplay, base.Sensor.Name);
               }
               // Missing filmstrip options are replaced with default results-queue options and
               // written back into the stored entry, so the entry gains them from now on.
               if (jvso.Filmstrip == null)
               {
                  jvso.Filmstrip = new SolmetorFilmstripResultsQueueOptions();
               }
               this.mFilmstrip.Options = jvso.Filmstrip;
               // One flag drives both lines. When `ShowFilmstrip` is true the filmstrip is visible
               // and Panel2 is shown; when false it is hidden and Panel2 is collapsed.
               this.mFilmstrip.Visible = jvso.Filmstrip.ShowFilmstrip;
               this.mSplitContainer.Panel2Collapsed = !jvso.Filmstrip.ShowFilmstrip;
            }
            else
            {
               // With no stored entry, the grid uses the default opacity and a fresh recorder. A
               // new entry is then built from these live values and added to `SensorOptions`, so a
               // later lookup for this sensor ID can find it.
               this.mDisplay.GridOpacity = jvo.DefaultGridOpacity;
               this.mDisplay.Recorder = new SolmetorInSightDisplayRecorder(this.mDisplay, base.Sensor.Name);
               // When the filmstrip has no options yet, the new entry stores null for them. The
               // branch at 622 fills them in the next time this sensor's entry is found.
               if (this.mFilmstrip.Options != null)
               {
                  jvso = new JobViewSensorOptions(base.Sensor.SensorID, this.mDisplay.GridOpacity, this.mDisplay.Recorder.Options, this.mFilmstrip.Options, false);
               }
               else
               {
                  jvso = new JobViewSensorOptions(base.Sensor.SensorID, this.mDisplay.GridOpacity, this.mDisplay.Recorder.Options, null, false);
               }
               jvo.SensorOptions.Add(jvso);
            }
         }

         // Each explorer option is optional and read only when its key is present. The values are
         // unboxed, so a value of another type, such as a long under `FTPPort`, throws
         // `InvalidCastException`.
         if (explorer != null)
         {
            Hashtable h = explorer.GetExplorerOptions();
            if (h.ContainsKey("LargeIcons"))
            {
               this.LargeIcons = (bool)h["LargeIcons"];
            }
            if (h.ContainsKey("LargeTreeIcons"))
            {
               this.LargeTreeIcons = (bool)h["LargeTreeIcons"];
            }
            if (h.ContainsKey("FTPPort"))
            {
               this.FtpPort = (int)h["FTPPort"];
            }
         }

         // Reads the same privilege flag as the constructor's start. It governs both permission
         // menu items and, at 667, the palette's permissions tab.
         ElementVisibility mode = SolmetorUserAccessFactory.FenvavelCustomPrivilegesEnabled ? ElementVisibility.Visible : ElementVisibility.Collapsed;

         this.mnuClearPermissions.Visibility = mode;
         this.mnuEditCustomPrivileges.Visibility = mode;
         this.mPalette.ShowPermissionsTab = SolmetorUserAccessFactory.FenvavelCustomPrivilegesEnabled;
         // The permissions view shares `mDisplay` like the palette's validation view. It is set
         // whether or not its tab is shown.
         this.mPalette.PermissionsView.Display = this.mDisplay;

         // The display's requests to refresh the network tree and the classic user data each go to
         // a handler of this form.
         this.mDisplay.Edit.NetworkTreeRefreshNeeded += mDisplay_NetworkTreeRefreshNeeded;
         this.mDisplay.Edit.ClassicUserRefreshNeeded += mDisplay_ClassicUserRefreshNeeded;

         // `LoadSettings` runs after every control is tagged, bound and preset, so the caller's
         // options are applied on top of the defaults set above.
         this.Activated += OnActivated;
         this.LoadSettings(options);

         // Each combo's own `ToolTipText` is passed to `SetToolTip` once the settings are loaded.
         this.cboFont.SetToolTip(this.cboFont.ToolTipText);
         this.cboFontSize.SetToolTip(this.cboFontSize.ToolTipText);
         this.cboSheetZoom.SetToolTip(this.cboSheetZoom.ToolTipText);

   }
}
}
