/*
 * A dialog for editing a spreadsheet cell's script. It offers a JavaScript-highlighting editor, an
 * expression-arguments box, a read-only result pane and a console, all laid out in a docking
 * control. It implements IScriptView, so the ScriptController created in the constructor drives
 * the logic and calls back through the view members to load text, show results and console lines,
 * enable Test and OK, and ask questions. User edits flow the other way: change handlers mark the
 * controller dirty and refresh menu enablement through MenuActionsList. Initialize(serviceModel)
 * must run before the controller has a model to work with. The dock layout is saved and restored
 * as XML in the dialog state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.UI.Controls;
using Cognex.InSight.Explorer;
using QWhale.Editor;
using QWhale.Editor.TextSource;
using QWhale.Syntax.Lexer;
using QWhale.Syntax.Parsers;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
    /// <summary>
    /// Property dialog used to edit SOLMETOR spreadsheet script cells.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class ScriptDialog : PropertySheetBase, IScriptView
    {
        /// <summary>
        /// Holds the dialog's behaviour. It is built with this view and is disposed from DoDispose.
        /// </summary>
        private readonly ScriptController mController;
        /// <summary>
        /// Pairs each menu item with its action and an optional enabled predicate, which
        /// RefreshEnabledState re-evaluates.
        /// </summary>
        private readonly MenuActionsList mMenuItems;

        private OkayCancelPanel pnlOkayCancel;
        private System.Windows.Forms.TextBox txtExpressionArgs;
        private TableLayoutPanel pnlLayout;
        private SyntaxEdit edtEditor;
        /// <summary>
        /// Container passed to both SyntaxEdit constructors in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Lexer attached to edtEditor. SetupEditors replaces the Options value the designer gives
        /// it.
        /// </summary>
        private JavaScriptParser parEditorParser;
        private Cognex.InSight.Controls.UI.Button btnTest;
        private RadMenuItem mnuScript;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private RadDock dockPanelsControl1;
        private ToolWindow toolWindow1;
        private DocumentContainer documentContainer1;
        private DocumentTabStrip documentTabStrip1;
        private DocumentWindow documentWindow1;
        private ToolWindow toolWindow3;
        private RadSplitContainer conBottom;
        private ToolTabStrip toolTabStrip4;
        private ToolTabStrip toolTabStrip5;
        private RadMenuItem mnuExecute;
        private RadMenuSeparatorItem radMenuSeparatorItem1;
        private RadMenuItem mnuImportScript;
        private RadMenuItem mnuExportScript;
        private RadMenuSeparatorItem radMenuSeparatorItem2;
        private RadMenuItem mnuReloadFromCell;
        private RadMenuSeparatorItem radMenuSeparatorItem3;
        private RadMenuItem mnuClose;
        /// <summary>
        /// Lexer for the result pane, attached or removed through IsResultSyntaxColored.
        /// </summary>
        private JavaScriptParser parResultParser;
        private SyntaxEdit edtResult;
        private ScriptingConsoleControl ctlConsole;
        private RadMenuItem mnuEdit;
        private RadMenuItem mnuUndo;
        private RadMenuItem mnuRedo;
        private RadMenuSeparatorItem radMenuSeparatorItem4;
        private RadMenuItem mnuCut;
        private RadMenuItem mnuCopy;
        private RadMenuItem mnuPaste;
        private RadMenuSeparatorItem radMenuSeparatorItem5;
        private MenuBar radMenu1;
        private RadMenuItem mnuFind;
        private RadMenuItem mnuReplace;
        private RadMenuItem mnuGoto;

        /// <summary>
        /// The order matters: InitializeComponent must create the controls before the controller,
        /// the menu list and the bindings use them, and mMenuItems must exist before SetupBindings
        /// adds to it.
        /// </summary>
        public ScriptDialog()
        {
            InitializeComponent();
            mController = new ScriptController(this);
            mMenuItems = new MenuActionsList();

            SetupEditors();
            SetupBindings();

            // Passes Hidden and TabbedDocument as the dock states to disallow for the dock
            // control's tool windows.
            dockPanelsControl1.DissallowToolDockState(AllowedDockState.Hidden,
                                                        AllowedDockState.TabbedDocument);
        }

        /// <summary>
        /// Both the Test button and the Execute menu item call TestScript.
        /// </summary>
        private void SetupBindings()
        {
            btnTest.Click += (_1, _2) => mController.TestScript();
            txtExpressionArgs.TextChanged += HandleArgumentsChanged;
            edtEditor.TextChanged += HandleSourceChanged;
            edtEditor.SelectionChanged += UpdateMenuItemsEnabledState;

            // The Edit predicates all require edtEditor.Focused, so while the arguments box has
            // focus they evaluate false. Enablement is recomputed on editor selection and text
            // changes, on argument changes, and when the Edit menu drops down.
            mMenuItems.Add(mnuUndo, () => edtEditor.Source.Undo(), () => edtEditor.Focused && edtEditor.Source.CanUndo());
            mMenuItems.Add(mnuRedo, () => edtEditor.Source.Redo(), () => edtEditor.Focused && edtEditor.Source.CanRedo());
            mMenuItems.Add(mnuCopy, () => edtEditor.Selection.Copy(), () => edtEditor.Focused && edtEditor.Selection.CanCopy());
            mMenuItems.Add(mnuPaste, () => edtEditor.Selection.Paste(), () => edtEditor.Focused && edtEditor.Selection.CanPaste());
            mMenuItems.Add(mnuCut, () => edtEditor.Selection.Cut(), () => edtEditor.Focused && edtEditor.Selection.CanCut());
            // Find, Replace, Goto and the Script commands have no predicate and are registered
            // without one.
            mMenuItems.Add(mnuFind, () => edtEditor.DisplaySearchDialog(this));
            mMenuItems.Add(mnuReplace, () => edtEditor.DisplayReplaceDialog(this));
            mMenuItems.Add(mnuGoto, () => edtEditor.DisplayGotoLineDialog(this));

            mMenuItems.Add(mnuImportScript, () => mController.ImportScript());
            mMenuItems.Add(mnuExportScript, () => mController.ExportScript());
            mMenuItems.Add(mnuClose, () => Close());
            mMenuItems.Add(mnuReloadFromCell, () => mController.Revert());

            // Execute reads btnTest.Enabled, so it follows UpdateErrorInfo from the next refresh
            // onward.
            mMenuItems.Add(mnuExecute, () => mController.TestScript(), () => btnTest.Enabled);
        }

        /// <summary>
        /// This runs after InitializeComponent, so the values here override the designer settings.
        /// For example, parEditorParser.Options ends up as the five flags below rather than
        /// ErrorHelper and ErrorInfoInTooltip.
        /// </summary>
        private void SetupEditors()
        {
            edtEditor.AutoCorrection = true;
            edtEditor.Braces.BracesOptions = BracesOptions.Highlight |
                                             BracesOptions.HighlightBounds |
                                             BracesOptions.TempHighlight;
            edtEditor.Cursor = Cursors.IBeam;
            edtEditor.Gutter.Visible = false;
            edtEditor.Gutter.Options = GutterOptions.PaintBookMarks | GutterOptions.PaintLineModificators | GutterOptions.PaintLineNumbers;
            // Tab stops every 2 columns, with spaces inserted instead of tab characters.
            edtEditor.Lines.TabStops = new[] { 2 };
            edtEditor.Lines.UseSpaces = true;
            edtEditor.HyperText.HighlightHyperText = true;
            edtEditor.IndentOptions = IndentOptions.AutoIndent | IndentOptions.BlockIndent;
            edtEditor.SearchGlobal = false;
            parEditorParser.Options = QWhale.Syntax.SyntaxOptions.Outline |
                                      QWhale.Syntax.SyntaxOptions.SyntaxErrors |
                                      QWhale.Syntax.SyntaxOptions.CodeCompletionTabs |
                                      QWhale.Syntax.SyntaxOptions.ReparseOnLineChange |
                                      QWhale.Syntax.SyntaxOptions.EvaluateConditionals;
            // The |= adds selection tracking while keeping any undo options already set.
            edtEditor.Source.UndoOptions |= UndoOptions.TrackSelections;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Gives the script editor keyboard focus once the form has loaded.
            edtEditor.Select();
        }

        /// <summary>
        /// One method serves both directions, chosen by state.IsReading. When the "dock-layout"
        /// property is absent, the designer layout stays as it is. Any exception is logged and
        /// swallowed, so a layout that fails to load or save never stops the dialog.
        /// </summary>
        protected override void ReadWriteState(DialogState state)
        {
            try
            {
                if (state.IsReading)
                {
                    string layoutXml;
                    if (state.TryReadProperty("dock-layout", out layoutXml))
                    {
                        using (var reader = new StringReader(layoutXml))
                        {
                            dockPanelsControl1.LoadFromXml(reader);
                        }
                    }
                }
                else
                {
                    using (var writer = new StringWriter())
                    {
                        dockPanelsControl1.SaveToXml(writer);
                        state.WriteProperty("dock-layout", writer.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Log(e);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The controller decides from DialogResult whether closing may go ahead. A false
            // result cancels the close before base handlers run.
            e.Cancel = !mController.HandleClose(DialogResult);
            base.OnFormClosing(e);
        }

        internal void Initialize(IScriptServiceModel serviceModel)
        {
            // Hands the model to the controller and must be called before the dialog is used.
            mController.Initialize(serviceModel);
        }

        protected override string GetDialogHelpTopic()
        {
            return @"Dialogs/EditScriptDialog.htm";
        }

        protected override void Initialize(SolmetorCellLocation currentCell, string expr,
            bool inDialog, string sensorName, Hashtable options)
        {
            // The title is formatted with the cell location as argument 0 and the sensor name as
            // argument 1.
            Text = String.Format(Resources.InSightDisplay.EditScriptDialogTitle, currentCell, sensorName);
            Initialize(new ScriptServiceModel(InSight, Display, currentCell, expr));
        }

        #region Dispose
        /// <summary>
        /// Called only from Dispose(true).
        /// </summary>
        private void DoDispose()
        {
            mController.Dispose();
        }
        #endregion

        #region View interface implementation (IScriptView)

        public string ExpressionArgs
        {
            get { return txtExpressionArgs.Text; }
            set { txtExpressionArgs.Text = value; }
        }

        /// <summary>
        /// The setter replaces the whole content through the selection and then clears the
        /// selection. ResetModified marks the loaded text as unmodified.
        /// </summary>
        public string ScriptText
        {
            get { return edtEditor.Text; }
            set
            {
                edtEditor.Selection.SelectAll();
                edtEditor.Selection.SelectedText = value;
                edtEditor.Selection.Clear();
                edtEditor.Source.ResetModified();
            }
        }

        /// <summary>
        /// Clears both stacks so undo cannot step back past the text that was loaded.
        /// </summary>
        public void ResetUndo()
        {
            edtEditor.Source.ClearUndo();
            edtEditor.Source.ClearRedo();
        }

        /// <summary>
        /// Yes maps to true and No to false. Cancel, or any other result, maps to null.
        /// </summary>
        public bool? PromptForSaveChanges()
        {
            var result = SolmetorMessageBox.Show(InSightDisplay.SaveChangesPrompt, InSightDisplay.SaveChanges,
                SolmetorMessageBoxButtons.YesNoCancel, SolmetorMessageBoxIcons.Warning);
            switch (result)
            {
                case SolmetorDialogResult.Yes: return true;
                case SolmetorDialogResult.No: return false;
                default: return null;
            }
        }

        public string LastResult
        {
            get { return edtResult.Text; }
            set { edtResult.Text = value; }
        }

        public bool IsResultSyntaxColored
        {
            // Coloring is on exactly when a lexer is attached. Setting it to true attaches
            // parResultParser, and false detaches it.
            get { return edtResult.Lexer != null; }
            set { edtResult.Lexer = value ? parResultParser : null; }
        }

        public void AddConsoleLines(IEnumerable<string> lines)
        {
            ctlConsole.AppendItems(lines);
        }

        /// <summary>
        /// One flag enables both Test and OK, and the message is shown through the OK button's
        /// error provider.
        /// </summary>
        public void UpdateErrorInfo(bool canExecute, string errorMessage)
        {
            btnTest.Enabled = canExecute;
            pnlOkayCancel.OkayEnabled = canExecute;
            pnlOkayCancel.OkErrorProviderMessage = errorMessage;
        }

        void IScriptView.ShowErrorMessage(string message, string title)
        {
            SolmetorMessageBox.Show(message, title, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
        }

        /// <summary>
        /// Only No and Cancel are offered, and the method returns true only when the user picks No.
        /// </summary>
        bool IScriptView.PromptToDiscard(string message, string title)
        {
            var result = SolmetorMessageBox.Show(message, title, SolmetorMessageBoxButtons.No | SolmetorMessageBoxButtons.Cancel, SolmetorMessageBoxIcons.Error);
            return result == SolmetorDialogResult.No;
        }

        private void HandleArgumentsChanged(object _1, EventArgs _2)
        {
            mController.MarkArgumentsDirty();
            UpdateMenuItemsEnabledState();
        }

        private void HandleSourceChanged(object sender, EventArgs eventArgs)
        {
            mController.MarkSourceDirty();
            UpdateMenuItemsEnabledState();
        }

        /// <summary>
        /// The optional parameters let one method serve as an EventHandler, as the Edit menu's
        /// CancelEventHandler (CancelEventArgs derives from EventArgs), and as a direct call with
        /// no arguments.
        /// </summary>
        private void UpdateMenuItemsEnabledState(object sender = null, EventArgs args = null)
        {
            mMenuItems.RefreshEnabledState();
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// base.Dispose runs first, and the controller is released only when disposing is true.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose(disposing);
            if( disposing )
            {
                DoDispose();
            }
        }

        /// <summary>
        /// Builds the layout. pnlLayout stacks the menu bar, the dock control and a button row. The
        /// dock's document window holds the arguments box above the editor, and the bottom split
        /// holds the console and result tool windows. It also assigns the menu shortcuts and hooks
        /// the Edit menu's DropDownOpening event to the enablement refresh.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptDialog));
            this.txtExpressionArgs = new System.Windows.Forms.TextBox();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.radMenu1 = new Cognex.InSight.Controls.UI.Controls.MenuBar();
            this.mnuScript = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuExecute = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuImportScript = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuExportScript = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuReloadFromCell = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuClose = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEdit = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuUndo = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRedo = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem4 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuCut = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCopy = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPaste = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem5 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuFind = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuReplace = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuGoto = new Telerik.WinControls.UI.RadMenuItem();
            this.dockPanelsControl1 = new Telerik.WinControls.UI.Docking.RadDock();
            this.toolWindow1 = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.edtResult = new QWhale.Editor.SyntaxEdit(this.components);
            this.parResultParser = new QWhale.Syntax.Parsers.JavaScriptParser();
            this.documentContainer1 = new Telerik.WinControls.UI.Docking.DocumentContainer();
            this.documentTabStrip1 = new Telerik.WinControls.UI.Docking.DocumentTabStrip();
            this.documentWindow1 = new Telerik.WinControls.UI.Docking.DocumentWindow();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.edtEditor = new QWhale.Editor.SyntaxEdit(this.components);
            this.parEditorParser = new QWhale.Syntax.Parsers.JavaScriptParser();
            this.conBottom = new Telerik.WinControls.UI.RadSplitContainer();
            this.toolTabStrip4 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.toolWindow3 = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.ctlConsole = new Cognex.InSight.Controls.Display.Scripting.Internal.ScriptingConsoleControl();
            this.toolTabStrip5 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnTest = new Cognex.InSight.Controls.UI.Button();
            this.pnlLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockPanelsControl1)).BeginInit();
            this.dockPanelsControl1.SuspendLayout();
            this.toolWindow1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).BeginInit();
            this.documentContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentTabStrip1)).BeginInit();
            this.documentTabStrip1.SuspendLayout();
            this.documentWindow1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.conBottom)).BeginInit();
            this.conBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip4)).BeginInit();
            this.toolTabStrip4.SuspendLayout();
            this.toolWindow3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip5)).BeginInit();
            this.toolTabStrip5.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // txtExpressionArgs
            // 
            resources.ApplyResources(this.txtExpressionArgs, "txtExpressionArgs");
            this.txtExpressionArgs.Name = "txtExpressionArgs";
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            // 
            // pnlLayout
            // 
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(this.radMenu1, 0, 0);
            this.pnlLayout.Controls.Add(this.dockPanelsControl1, 0, 1);
            this.pnlLayout.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.pnlLayout.Name = "pnlLayout";
            // 
            // radMenu1
            // 
            resources.ApplyResources(this.radMenu1, "radMenu1");
            this.radMenu1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuScript,
            this.mnuEdit});
            this.radMenu1.Name = "radMenu1";
            // 
            // radMenu1.RootElement
            // 
            this.radMenu1.RootElement.AccessibleDescription = resources.GetString("radMenu1.RootElement.AccessibleDescription");
            this.radMenu1.RootElement.AccessibleName = resources.GetString("radMenu1.RootElement.AccessibleName");
            this.radMenu1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radMenu1.RootElement.Alignment")));
            this.radMenu1.RootElement.AngleTransform = ((float)(resources.GetObject("radMenu1.RootElement.AngleTransform")));
            this.radMenu1.RootElement.FlipText = ((bool)(resources.GetObject("radMenu1.RootElement.FlipText")));
            this.radMenu1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radMenu1.RootElement.Margin")));
            this.radMenu1.RootElement.MinSize = new System.Drawing.Size(200, 24);
            this.radMenu1.RootElement.Text = resources.GetString("radMenu1.RootElement.Text");
            this.radMenu1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radMenu1.RootElement.TextOrientation")));
            // 
            // mnuScript
            // 
            resources.ApplyResources(this.mnuScript, "mnuScript");
            this.mnuScript.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuExecute,
            this.radMenuSeparatorItem1,
            this.mnuImportScript,
            this.mnuExportScript,
            this.radMenuSeparatorItem2,
            this.mnuReloadFromCell,
            this.radMenuSeparatorItem3,
            this.mnuClose});
            this.mnuScript.Name = "mnuScript";
            this.mnuScript.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuExecute
            // 
            resources.ApplyResources(this.mnuExecute, "mnuExecute");
            this.mnuExecute.Name = "mnuExecute";
            this.menuShortcutManager1.SetShortcut(this.mnuExecute, System.Windows.Forms.Shortcut.F5);
            this.mnuExecute.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem1
            // 
            resources.ApplyResources(this.radMenuSeparatorItem1, "radMenuSeparatorItem1");
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuImportScript
            // 
            resources.ApplyResources(this.mnuImportScript, "mnuImportScript");
            this.mnuImportScript.Name = "mnuImportScript";
            this.menuShortcutManager1.SetShortcut(this.mnuImportScript, System.Windows.Forms.Shortcut.CtrlShiftO);
            this.mnuImportScript.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuExportScript
            // 
            resources.ApplyResources(this.mnuExportScript, "mnuExportScript");
            this.mnuExportScript.Name = "mnuExportScript";
            this.menuShortcutManager1.SetShortcut(this.mnuExportScript, System.Windows.Forms.Shortcut.CtrlShiftS);
            this.mnuExportScript.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem2
            // 
            resources.ApplyResources(this.radMenuSeparatorItem2, "radMenuSeparatorItem2");
            this.radMenuSeparatorItem2.Name = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuReloadFromCell
            // 
            resources.ApplyResources(this.mnuReloadFromCell, "mnuReloadFromCell");
            this.mnuReloadFromCell.Name = "mnuReloadFromCell";
            this.menuShortcutManager1.SetShortcut(this.mnuReloadFromCell, System.Windows.Forms.Shortcut.CtrlShiftR);
            this.mnuReloadFromCell.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem3
            // 
            resources.ApplyResources(this.radMenuSeparatorItem3, "radMenuSeparatorItem3");
            this.radMenuSeparatorItem3.Name = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuClose
            // 
            resources.ApplyResources(this.mnuClose, "mnuClose");
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuEdit
            // 
            resources.ApplyResources(this.mnuEdit, "mnuEdit");
            this.mnuEdit.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuUndo,
            this.mnuRedo,
            this.radMenuSeparatorItem4,
            this.mnuCut,
            this.mnuCopy,
            this.mnuPaste,
            this.radMenuSeparatorItem5,
            this.mnuFind,
            this.mnuReplace,
            this.mnuGoto});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuEdit.DropDownOpening += new System.ComponentModel.CancelEventHandler(this.UpdateMenuItemsEnabledState);
            // 
            // mnuUndo
            // 
            resources.ApplyResources(this.mnuUndo, "mnuUndo");
            this.mnuUndo.Name = "mnuUndo";
            this.menuShortcutManager1.SetShortcut(this.mnuUndo, System.Windows.Forms.Shortcut.CtrlZ);
            this.mnuUndo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRedo
            // 
            resources.ApplyResources(this.mnuRedo, "mnuRedo");
            this.mnuRedo.Name = "mnuRedo";
            this.menuShortcutManager1.SetShortcut(this.mnuRedo, System.Windows.Forms.Shortcut.CtrlY);
            this.mnuRedo.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem4
            // 
            resources.ApplyResources(this.radMenuSeparatorItem4, "radMenuSeparatorItem4");
            this.radMenuSeparatorItem4.Name = "radMenuSeparatorItem4";
            this.radMenuSeparatorItem4.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuCut
            // 
            resources.ApplyResources(this.mnuCut, "mnuCut");
            this.mnuCut.Name = "mnuCut";
            this.menuShortcutManager1.SetShortcut(this.mnuCut, System.Windows.Forms.Shortcut.CtrlX);
            this.mnuCut.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuCopy
            // 
            resources.ApplyResources(this.mnuCopy, "mnuCopy");
            this.mnuCopy.Name = "mnuCopy";
            this.menuShortcutManager1.SetShortcut(this.mnuCopy, System.Windows.Forms.Shortcut.CtrlC);
            this.mnuCopy.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuPaste
            // 
            resources.ApplyResources(this.mnuPaste, "mnuPaste");
            this.mnuPaste.Name = "mnuPaste";
            this.menuShortcutManager1.SetShortcut(this.mnuPaste, System.Windows.Forms.Shortcut.CtrlV);
            this.mnuPaste.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem5
            // 
            resources.ApplyResources(this.radMenuSeparatorItem5, "radMenuSeparatorItem5");
            this.radMenuSeparatorItem5.Name = "radMenuSeparatorItem5";
            this.radMenuSeparatorItem5.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuFind
            // 
            resources.ApplyResources(this.mnuFind, "mnuFind");
            this.mnuFind.Name = "mnuFind";
            this.menuShortcutManager1.SetShortcut(this.mnuFind, System.Windows.Forms.Shortcut.CtrlF);
            this.mnuFind.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuReplace
            // 
            resources.ApplyResources(this.mnuReplace, "mnuReplace");
            this.mnuReplace.Name = "mnuReplace";
            this.menuShortcutManager1.SetShortcut(this.mnuReplace, System.Windows.Forms.Shortcut.CtrlH);
            this.mnuReplace.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuGoto
            // 
            resources.ApplyResources(this.mnuGoto, "mnuGoto");
            this.mnuGoto.Name = "mnuGoto";
            this.menuShortcutManager1.SetShortcut(this.mnuGoto, System.Windows.Forms.Shortcut.CtrlG);
            this.mnuGoto.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // dockPanelsControl1
            // 
            this.dockPanelsControl1.ActiveWindow = this.documentWindow1;
            this.dockPanelsControl1.CausesValidation = false;
            this.dockPanelsControl1.Controls.Add(this.documentContainer1);
            this.dockPanelsControl1.Controls.Add(this.conBottom);
            resources.ApplyResources(this.dockPanelsControl1, "dockPanelsControl1");
            this.dockPanelsControl1.IsCleanUpTarget = true;
            this.dockPanelsControl1.MainDocumentContainer = this.documentContainer1;
            this.dockPanelsControl1.Name = "dockPanelsControl1";
            this.dockPanelsControl1.QuickNavigatorSettings.Enabled = false;
            // 
            // 
            // 
            this.dockPanelsControl1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.dockPanelsControl1.TabStop = false;
            // 
            // toolWindow1
            // 
            this.toolWindow1.Caption = null;
            this.toolWindow1.Controls.Add(this.edtResult);
            resources.ApplyResources(this.toolWindow1, "toolWindow1");
            this.toolWindow1.Name = "toolWindow1";
            this.toolWindow1.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.Docked;
            // 
            // edtResult
            // 
            this.edtResult.AcceptReturns = false;
            this.edtResult.AcceptTabs = false;
            this.edtResult.BackColor = System.Drawing.SystemColors.Window;
            this.edtResult.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.edtResult, "edtResult");
            this.edtResult.Gutter.Visible = false;
            this.edtResult.Lexer = this.parResultParser;
            this.edtResult.Name = "edtResult";
            this.edtResult.ReadOnly = true;
            this.edtResult.SearchGlobal = false;
            this.edtResult.UseDefaultMenu = false;
            // 
            // parResultParser
            // 
            this.parResultParser.CodeCompletionChars = new char[] {
        '.',
        '(',
        ',',
        '/'};
            this.parResultParser.DefaultState = 0;
            this.parResultParser.Options = QWhale.Syntax.SyntaxOptions.None;
            this.parResultParser.XmlScheme = resources.GetString("parResultParser.XmlScheme");
            // 
            // documentContainer1
            // 
            this.documentContainer1.CausesValidation = false;
            this.documentContainer1.Controls.Add(this.documentTabStrip1);
            this.documentContainer1.Name = "documentContainer1";
            // 
            // documentContainer1.RootElement
            // 
            this.documentContainer1.RootElement.AccessibleDescription = resources.GetString("documentContainer1.RootElement.AccessibleDescription");
            this.documentContainer1.RootElement.AccessibleName = resources.GetString("documentContainer1.RootElement.AccessibleName");
            this.documentContainer1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("documentContainer1.RootElement.Alignment")));
            this.documentContainer1.RootElement.AngleTransform = ((float)(resources.GetObject("documentContainer1.RootElement.AngleTransform")));
            this.documentContainer1.RootElement.FlipText = ((bool)(resources.GetObject("documentContainer1.RootElement.FlipText")));
            this.documentContainer1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("documentContainer1.RootElement.Margin")));
            this.documentContainer1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.documentContainer1.RootElement.Text = resources.GetString("documentContainer1.RootElement.Text");
            this.documentContainer1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("documentContainer1.RootElement.TextOrientation")));
            this.documentContainer1.SizeInfo.AbsoluteSize = new System.Drawing.Size(731, 200);
            this.documentContainer1.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
            this.documentContainer1.SizeInfo.SplitterCorrection = new System.Drawing.Size(-4, 0);
            // 
            // documentTabStrip1
            // 
            this.documentTabStrip1.CanUpdateChildIndex = true;
            this.documentTabStrip1.CausesValidation = false;
            this.documentTabStrip1.Controls.Add(this.documentWindow1);
            resources.ApplyResources(this.documentTabStrip1, "documentTabStrip1");
            this.documentTabStrip1.Name = "documentTabStrip1";
            // 
            // 
            // 
            this.documentTabStrip1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.documentTabStrip1.SelectedIndex = 0;
            this.documentTabStrip1.TabStop = false;
            this.documentTabStrip1.TabStripVisible = false;
            // 
            // documentWindow1
            // 
            this.documentWindow1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.documentWindow1, "documentWindow1");
            this.documentWindow1.Name = "documentWindow1";
            this.documentWindow1.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.TabbedDocument;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtExpressionArgs, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.edtEditor, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // edtEditor
            // 
            this.edtEditor.BackColor = System.Drawing.SystemColors.Window;
            this.edtEditor.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.edtEditor, "edtEditor");
            this.edtEditor.Lexer = this.parEditorParser;
            this.edtEditor.Name = "edtEditor";
            this.edtEditor.SearchGlobal = false;
            // 
            // parEditorParser
            // 
            this.parEditorParser.CodeCompletionChars = new char[] {
        '.',
        '(',
        ',',
        '/'};
            this.parEditorParser.DefaultState = 0;
            this.parEditorParser.Options = QWhale.Syntax.SyntaxOptions.ErrorHelper | QWhale.Syntax.SyntaxOptions.ErrorInfoInTooltip;
            this.parEditorParser.XmlScheme = resources.GetString("parEditorParser.XmlScheme");
            // 
            // conBottom
            // 
            this.conBottom.CausesValidation = false;
            this.conBottom.Controls.Add(this.toolTabStrip4);
            this.conBottom.Controls.Add(this.toolTabStrip5);
            this.conBottom.IsCleanUpTarget = true;
            resources.ApplyResources(this.conBottom, "conBottom");
            this.conBottom.Name = "conBottom";
            // 
            // 
            // 
            this.conBottom.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.conBottom.SizeInfo.AbsoluteSize = new System.Drawing.Size(200, 131);
            this.conBottom.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, -69);
            this.conBottom.SplitterWidth = 4;
            this.conBottom.TabStop = false;
            // 
            // toolTabStrip4
            // 
            this.toolTabStrip4.CanUpdateChildIndex = true;
            this.toolTabStrip4.Controls.Add(this.toolWindow3);
            resources.ApplyResources(this.toolTabStrip4, "toolTabStrip4");
            this.toolTabStrip4.Name = "toolTabStrip4";
            // 
            // 
            // 
            this.toolTabStrip4.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.toolTabStrip4.SelectedIndex = 0;
            this.toolTabStrip4.SizeInfo.AbsoluteSize = new System.Drawing.Size(200, 75);
            this.toolTabStrip4.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, -125);
            this.toolTabStrip4.TabStop = false;
            // 
            // toolWindow3
            // 
            this.toolWindow3.Caption = null;
            this.toolWindow3.Controls.Add(this.ctlConsole);
            resources.ApplyResources(this.toolWindow3, "toolWindow3");
            this.toolWindow3.Name = "toolWindow3";
            this.toolWindow3.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.Docked;
            // 
            // ctlConsole
            // 
            resources.ApplyResources(this.ctlConsole, "ctlConsole");
            this.ctlConsole.Name = "ctlConsole";
            // 
            // toolTabStrip5
            // 
            this.toolTabStrip5.CanUpdateChildIndex = true;
            this.toolTabStrip5.CausesValidation = false;
            this.toolTabStrip5.Controls.Add(this.toolWindow1);
            resources.ApplyResources(this.toolTabStrip5, "toolTabStrip5");
            this.toolTabStrip5.Name = "toolTabStrip5";
            // 
            // 
            // 
            this.toolTabStrip5.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.toolTabStrip5.SelectedIndex = 0;
            this.toolTabStrip5.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnTest, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pnlOkayCancel, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnTest
            // 
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            // 
            // 
            // 
            this.btnTest.RootElement.MinSize = new System.Drawing.Size(74, 24);
            // 
            // ScriptDialog
            // 
            this.AutoResizeIfChildRequests = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlLayout);
            this.MinimizeBox = false;
            this.Name = "ScriptDialog";
            // 
            // ScriptDialog.RootElement
            // 
            this.RootElement.AccessibleDescription = resources.GetString("ScriptDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("ScriptDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ScriptDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("ScriptDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("ScriptDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ScriptDialog.RootElement.Margin")));
            this.RootElement.Text = resources.GetString("ScriptDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ScriptDialog.RootElement.TextOrientation")));
            this.pnlLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockPanelsControl1)).EndInit();
            this.dockPanelsControl1.ResumeLayout(false);
            this.toolWindow1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).EndInit();
            this.documentContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentTabStrip1)).EndInit();
            this.documentTabStrip1.ResumeLayout(false);
            this.documentWindow1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.conBottom)).EndInit();
            this.conBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip4)).EndInit();
            this.toolTabStrip4.ResumeLayout(false);
            this.toolWindow3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip5)).EndInit();
            this.toolTabStrip5.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
