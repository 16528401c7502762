/*
 * Provides a RichTextBox-based formula editor that hands keystrokes, text, selection and
 * focus-leave changes to a SolmetorFormulaTextBoxController built in its constructor, and forwards
 * most of its own configuration properties to that controller. In the other direction it acts as
 * the controller's view. It fills and selects a function list that lives on a separate popup form,
 * shows that popup just below the box, and hooks the parent form's Move and Resize events only
 * while the popup is up. It also sets tooltip help and raises the ResultsChanged, ChangesAccepted
 * and ChangesCancelled events. A Cut/Copy/Paste/Delete context menu is re-enabled from the
 * selection and the clipboard whenever the selection changes or the box is entered. Dispose hides
 * the popup and unhooks it before disposing it, the list and the controller.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Internal;
using System.Drawing;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display;
using Telerik.WinControls.UI;
using System.ComponentModel;
using Cognex.InSight.Controls.UI;
using System.Threading;
using RichTextBox = System.Windows.Forms.RichTextBox;
using ListBox = System.Windows.Forms.ListBox;
using ToolTip = System.Windows.Forms.ToolTip;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Formula entry box that forwards typing, selection and focus changes to a
    /// SolmetorFormulaTextBoxController and acts as its view (IFormulaTextBoxView). It is hidden from
    /// the designer toolbox and from IntelliSense.
    /// </summary>
    [ToolboxItem(false), EditorBrowsable(EditorBrowsableState.Never)]
    public class SolmetorFormulaTextBox : RichTextBox, IFormulaTextBoxView
    {

        //-------------------------------------------------------------------------------
        #region class fields

        private SolmetorFunctionsForm m_frmFunctions;
        /// <summary>
        /// The ListBox taken from m_frmFunctions in the constructor, so it lives on the popup form
        /// and not inside this control.
        /// </summary>
        private ListBox m_lstFunctions;
        /// <summary>
        /// Help text shown as the tooltip while ToolTipHelpEnabled is true; it is set only through
        /// the write-only Help property.
        /// </summary>
        private string m_Help;
        /// <summary>
        /// Created in InitializeComponent, so UpdateToolTip can only run after the constructor has
        /// called it.
        /// </summary>
        private ToolTip m_ToolTip;
        private IContainer components;
        /// <summary>
        /// Context menu attached to this box through contextMenuManager in InitializeComponent; it
        /// holds the four items below.
        /// </summary>
        private RadContextMenu contextMenu;
        private ContextMenuManager contextMenuManager;
        /// <summary>
        /// Cut, Copy and Delete are enabled only while text is selected; Paste depends on the
        /// clipboard (see UpdateContextMenu).
        /// </summary>
        private RadMenuItem mnuCut;
        private RadMenuItem mnuCopy;
        private RadMenuItem mnuPaste;
        private RadMenuItem mnuDelete;

        #endregion class fields

        //-------------------------------------------------------------------------------
        #region constants

        private static readonly TraceSwitch m_Switch = new TraceSwitch("SolmetorFormulaTextBox", "Trace Level");

        #endregion constants

        //-------------------------------------------------------------------------------
        #region events

        /// <summary>
        /// Fires when there is a change to the results of parsing the expression 
        /// (e.g. the results are displayed in the formula editor dialog box).
        /// </summary>
        public event EventHandler ResultsChanged;

        /// <summary>
        /// Fires when the changes are accepted by the user (e.g., by pressing Enter key).
        /// </summary>
        public event EventHandler ChangesAccepted;

        /// <summary>
        /// Fires when the changes are cancelled by the user (e.g., by pressing Escape key).
        /// </summary>
        public event EventHandler ChangesCancelled;

        #endregion events

        //-------------------------------------------------------------------------------
        #region fields

        private SolmetorFormulaTextBoxController m_Controller;

        /// <summary>
        /// Starts true, so a Help value shows as a tooltip until ToolTipHelpEnabled is turned off.
        /// </summary>
        private bool m_ToolTipHelpEnabled = true;

        private readonly Thread m_Thread;

        /// <summary>
        /// Form that owns the popup and whose Move/Resize are hooked while the list is shown; it is
        /// null when the list is hidden.
        /// </summary>
        private Form m_ParentForm;
        /// <summary>
        /// Set only when the parent form is an MDI child, so that moving or resizing the MDI
        /// container is reported as well.
        /// </summary>
        private Form m_MdiParentForm;

        #endregion fields

        //-------------------------------------------------------------------------------
        #region constructors

        public SolmetorFormulaTextBox()
        {
            m_Thread = Thread.CurrentThread;
            // Must run before anything touches m_ToolTip or the menu items, because it creates
            // them.
            InitializeComponent();
            AutoWordSelection = false;
            // One popup form is created per box and reused by every ShowFunctionList and
            // HideFunctionList call until Dispose.
            m_frmFunctions = new SolmetorFunctionsForm();
            m_lstFunctions = m_frmFunctions.FunctionList;
            m_lstFunctions.SelectedValueChanged += m_lstFunctions_SelectedValueChanged;
            m_lstFunctions.DoubleClick += m_lstFunctions_DoubleClick;
            m_frmFunctions.VisibleChanged += m_frmFunctions_VisibleChanged;
            // The controller is created last, so list events and text box events raised before
            // this point find m_Controller null; the handlers check for that.
            m_Controller = new SolmetorFormulaTextBoxController(this);
        }
        #endregion constructors

        //-------------------------------------------------------------------------------
        #region public methods

        public void Init(string expr, SolmetorCellLocation cellLocation, bool inDialog)
        {
            // Same as the overload below with no symbolic tags, which the controller receives as
            // null.
            m_Controller.Init(expr, cellLocation, inDialog, null);
        }

        public void Init(string expr, SolmetorCellLocation cellLocation,
           bool inDialog, SolmetorSymbolicTagCollection tags)
        {
            m_Controller.Init(expr, cellLocation, inDialog, tags);
        }

        #endregion public methods

        //-------------------------------------------------------------------------------
        #region public properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public SolmetorInSight InSight
        {
            get
            {
                return m_Controller.InSight;
            }
            set
            {
                m_Controller.InSight = value;
            }
        }

        internal ExpressionParser Parser
        {
            get
            {
                return m_Controller.Parser;
            }
            set
            {
                m_Controller.Parser = value;
            }
        }

        internal SolmetorSheetContext SheetContext
        {
            get
            {
                // Reads through Parser, so a Parser must be set before this property is used.
                return Parser.SheetContext;
            }
            set
            {
                Parser.SheetContext = value;
            }
        }

        /// <summary>
        /// Display is where FirePropertySheet opens property sheets; when it is null, those calls
        /// only hide the function list.
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            get
            {
                return m_Controller.Display;
            }
            set
            {
                m_Controller.Display = value;
            }
        }

        public bool UseInternalParser
        {
            get
            {
                return m_Controller.UseInternalParser;
            }
            set
            {
                m_Controller.UseInternalParser = value;
            }
        }

        public void SetArgument(SolmetorFunction function, int argIndex)
        {
            m_Controller.SetArgument(function, argIndex);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public SolmetorCellLocation CellLocation
        {
            get
            {
                return m_Controller.CellLocation;
            }
            set
            {
                m_Controller.CellLocation = value;
            }
        }

        public bool Changed
        {
            get
            {
                return m_Controller.Changed;
            }
        }

        public bool ToolTipHelpEnabled
        {
            get
            {
                return m_ToolTipHelpEnabled;
            }
            set
            {
                m_ToolTipHelpEnabled = value;
                // The tooltip is refreshed at once, so toggling this property shows or clears the
                // help text immediately.
                UpdateToolTip();
            }
        }

        public SolmetorReferenceRange[] CellReferences
        {
            get
            {
                return m_Controller.CellReferences;
            }
        }

        public SolmetorParse Results
        {
            get
            {
                SolmetorParse retValue = null;
                // m_Controller is set to null in Dispose, so after disposal this property returns
                // null instead of throwing; the other forwarding properties have no such guard.
                if (m_Controller != null)
                {
                    retValue = m_Controller.Results;
                }
                return retValue;
            }
        }

        public bool ColorEnabled
        {
            get
            {
                return m_Controller.ColorEnabled;
            }
            set
            {
                // Traced only when the "SolmetorFormulaTextBox" TraceSwitch is at Info level or
                // higher.
                Trace.WriteLineIf(m_Switch.TraceInfo, Name + ".ColorEnabled = " + value.ToString());
                m_Controller.ColorEnabled = value;
            }
        }

        public bool InFormulaEditor
        {
            get
            {
                return m_Controller.InFormulaEditor;
            }
            set
            {
                m_Controller.InFormulaEditor = value;
            }
        }

        public bool FunctionListEnabled
        {
            get
            {
                return m_Controller.FunctionListEnabled;
            }
            set
            {
                m_Controller.FunctionListEnabled = value;
            }
        }
        #endregion public properties

        //-------------------------------------------------------------------------------
        #region public functions

        public void InsertFunction(SolmetorFunction function)
        {
            m_Controller.InsertFunction(function);
        }

        public void InsertText(string text)
        {
            m_Controller.InsertText(text);
        }

        #endregion public functions

        //-------------------------------------------------------------------------------
        #region private delegates

        private void m_lstFunctions_SelectedValueChanged(object sender, EventArgs e)
        {
            // SolmetorNotConnectedException is swallowed here and in the other handlers. A controller
            // call that fails for lack of a connection then ends the event quietly instead of
            // reaching the Windows Forms message loop.
            try
            {
                if (m_Controller != null)
                {
                    // SelectedIndex is -1 when no entry is selected, and that value is passed on
                    // unchanged.
                    m_Controller.OnListSelectionChanged(m_lstFunctions.SelectedIndex);
                }
            }

            catch (SolmetorNotConnectedException)
            {
            }
        }

        private void m_lstFunctions_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (m_Controller != null)
                {
                    m_Controller.OnListDoubleClick(m_lstFunctions.SelectedIndex);
                }
            }

            catch (SolmetorNotConnectedException)
            {
            }
        }

        private void m_frmFunctions_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_Controller != null)
                {
                    // Reports both showing and hiding of the popup, including the Hide done by
                    // HideFunctionList.
                    m_Controller.OnFunctionListVisibleChanged(m_frmFunctions.Visible);
                }
            }

            catch (SolmetorNotConnectedException)
            {
            }
        }

        #endregion private delegates

        //-------------------------------------------------------------------------------
        #region protected delegates

        protected override void OnTextChanged(EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(m_Switch.TraceInfo, Name + ".OnTextChanged Text = " + Text);
                // Base runs first, so TextChanged subscribers are notified before the controller
                // sees the new text.
                base.OnTextChanged(e);
                if (m_Controller != null)
                {
                    m_Controller.OnTextChanged(Text);
                }
            }

            catch (SolmetorNotConnectedException)
            {
            }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(
                   m_Switch.TraceInfo,
                   Name + ".OnSelectionChanged " + SelectionStart
                      + ", " + SelectionLength);
                base.OnSelectionChanged(e);
                if (m_Controller != null)
                {
                    // The controller gets the caret position and length first; the menu items are
                    // then refreshed for the new selection.
                    m_Controller.OnSelectionChanged(SelectionStart,
                      SelectionLength);
                    UpdateContextMenu();
                }
            }

            catch (SolmetorNotConnectedException)
            {
            }
        }

        #endregion protected delegates

        private void UpdateContextMenu()
        {
            // For example, SelectionLength 0 (a bare caret) disables Cut, Copy and Delete, while
            // Paste still follows the clipboard.
            bool selection = (SelectionLength > 0);
            mnuCut.Enabled = selection;
            mnuCopy.Enabled = selection;
            mnuPaste.Enabled = CanPaste();
            mnuDelete.Enabled = selection;
        }

        /// <summary>
        /// Paste is offered only when the clipboard holds Unicode text; derived classes can
        /// override this check.
        /// </summary>
        protected virtual bool CanPaste()
        {
            return this.CanPaste(DataFormats.GetFormat(DataFormats.UnicodeText));
        }

        protected override void OnEnter(EventArgs e)
        {
            try
            {
                base.OnEnter(e);
                // The menu is refreshed on entry so that its items match the selection and
                // clipboard before the first right-click.
                if (m_Controller != null)
                {
                    UpdateContextMenu();
                }
            }

            catch (SolmetorNotConnectedException)
            {
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(m_Switch.TraceInfo, Name + ".OnLeave");
                base.OnLeave(e);
                if (m_Controller != null)
                {
                    // Base Leave handling runs before the controller is told that focus is
                    // leaving.
                    m_Controller.OnLeave();
                }
            }

            catch (SolmetorNotConnectedException)
            {
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            try
            {
                // When the function list is visible, the wheel scrolls the list. Base is not
                // called, so the wheel never scrolls the text box itself, and any exception here
                // is swallowed.
                if (m_lstFunctions.Visible)
                {
                    // The delta is converted to whole notches. For example, Delta 120 with the
                    // usual 120 per notch lowers TopIndex by 1 (scrolls up one entry), and Delta
                    // -240 raises it by 2.
                    m_lstFunctions.TopIndex -= e.Delta / SystemInformation.MouseWheelScrollDelta;
                }
            }
            catch
            {
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                Trace.WriteLineIf(m_Switch.TraceInfo, Name 
                    + ".OnKeyDown e.KeyCode = " + e.KeyCode);
                // The controller sees the key before base handling; in a ReadOnly box it is
                // skipped, but base handling still runs.
                if (!(ReadOnly) && (m_Controller != null))
                {
                    m_Controller.OnKeyDown(e);
                }
                base.OnKeyDown(e);
            }

            catch (SolmetorNotConnectedException)
            {
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            try
            {
                Trace.WriteLineIf(m_Switch.TraceInfo, Name 
                    + ".OnKeyPress e.KeyChar = " + e.KeyChar.ToString());
                if (m_Controller != null)
                {
                    // Unlike OnKeyDown, this goes to the controller even when the box is ReadOnly.
                    m_Controller.OnKeyPress(e);
                }
                base.OnKeyPress(e);
            }

            catch (SolmetorNotConnectedException)
            {
            }
        }

        #region events from m_Controller

        public void FireResultsChanged()
        {
            // Nothing happens when there are no subscribers.
            if (ResultsChanged != null)
            {
                ResultsChanged(this, EventArgs.Empty);
            }
        }

        public void FirePropertySheet(SolmetorCellLocation cellLocation, 
           SolmetorFunction function, string previousText)
        {
            // The popup is hidden before the property sheet opens.
            HideFunctionList();
            if (Display != null)
            {
                // The sheet is chosen by cell location and the function's name.
                Display.OpenPropertySheet(cellLocation, function.Name);
            }
        }

        public void FirePropertySheet()
        {
            SolmetorCellLocation loc = CellLocation;
            // Both the function and its start position come from the latest parse results.
            SolmetorFunction function = Results.CurrentFunction;
            // The text from the function's start to the end; for example, Text "1+Foo(2" with
            // FunctionPos 2 gives "Foo(2".
            string previousText = Text.Substring(Results.FunctionPos);
            // With no current function there is nothing to open, so the call ends here.
            if (function != null)
            {
                FirePropertySheet(loc, function, previousText);
            }
        }

        public void FireChangesAccepted()
        {
            if (ChangesAccepted != null)
            {
                ChangesAccepted(this, EventArgs.Empty);
            }
        }

        public void FireChangesCancelled()
        {
            if (ChangesCancelled != null)
            {
                ChangesCancelled(this, EventArgs.Empty);
            }
        }
        #endregion events from m_Controller

        #region IFormulaTextBoxView implementation

        public void TransferFocus(bool forward)
        {
            // If the box is not on a form, focus does not move.
            Form form = FindForm();
            if (form != null)
            {
                // Only tab stops are considered, child containers are searched, and the search
                // wraps from the last control to the first.
                form.SelectNextControl(this, forward,
                   /*tabStopOnly*/true,
                   /*nested*/true,
                   /*wrap*/true);
            }
        }

        public void ShowFunctionList()
        {
            // The parent form is looked up again on each show, so the box may have been moved to
            // another form since the last call.
            m_ParentForm = FindForm();
            if (m_ParentForm != null)
            {
                // Making the popup an owned form keeps it above its owner and minimizes it
                // together with the owner.
                m_ParentForm.AddOwnedForm(m_frmFunctions);
                m_ParentForm.Move += parent_Move;
                m_ParentForm.Resize += parent_Resize;
                if (m_ParentForm.MdiParent != null)
                {
                    m_MdiParentForm = m_ParentForm.MdiParent;
                    m_MdiParentForm.Move += parent_Move;
                    m_MdiParentForm.Resize += parent_Resize;
                }
            }
            // The client origin is converted to screen coordinates, and the popup is placed one
            // control height lower. For example, a box at screen (100, 200) with Height 48 puts
            // the popup at (100, 248).
            Point point = new Point(ClientRectangle.X, ClientRectangle.Y);
            Point pos = PointToScreen(point);
            m_frmFunctions.Location = new Point(pos.X, pos.Y + Height);
            m_frmFunctions.Show();
        }

        private void parent_Move(object sender, EventArgs e)
        {
            // Parent moves and resizes are passed to the controller, so it can react while the
            // list is open.
            m_Controller.OnParentMove();
        }

        private void parent_Resize(object sender, EventArgs e)
        {
            m_Controller.OnParentResize();
        }

        public void HideFunctionList()
        {
            // Unhooking comes before hiding, so the parent events stop reaching the controller
            // once the list is down.
            UnwireEvents();
            if (m_frmFunctions != null)
            {
                m_frmFunctions.Hide();
            }
        }

        private void UnwireEvents()
        {
            if (m_ParentForm != null)
            {
                m_ParentForm.RemoveOwnedForm(m_frmFunctions);
                m_ParentForm.Move -= parent_Move;
                m_ParentForm.Resize -= parent_Resize;
                // The field is cleared so that a second Hide, such as the one in Dispose, does not
                // remove the form or handlers again.
                m_ParentForm = null;
            }
            if (m_MdiParentForm != null)
            {
                m_MdiParentForm.Move -= parent_Move;
                m_MdiParentForm.Resize -= parent_Resize;
                m_MdiParentForm = null;
            }
        }

        public void SetFunctionList(SolmetorFunction[] functions)
        {
            // The list is replaced wholesale.
            m_lstFunctions.Items.Clear();
            m_lstFunctions.Items.AddRange(functions);
            // After the reload no entry is selected, so no function is highlighted until
            // SetSelectedFunction is called.
            m_lstFunctions.ClearSelected();
        }

        public void SetSelectedFunction(int index)
        {
            // -1 means no selection, and it clears the current highlight.
            if (index == -1)
            {
                m_lstFunctions.ClearSelected();
                return;
            }
            else if ((index >= 0) && (index < m_lstFunctions.Items.Count))
            {
                m_lstFunctions.SetSelected(index, true);
            }
        }

        public string Help { set { m_Help = value; UpdateToolTip(); } }

        public string SensorText
        {
            get
            {
                // This is the parser's text, not the box's own Text, and it is reached through the
                // controller's Parser.
                return m_Controller.Parser.Text;
            }
            set
            {
                m_Controller.Parser.Text = value;
            }
        }

        /// <summary>
        /// Explicit interface members route the view's Enabled, Rtf, Select and Focus straight to
        /// the RichTextBox base members.
        /// </summary>
        bool IFormulaTextBoxView.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        string IFormulaTextBoxView.Rtf
        {
            get
            {
                return base.Rtf;
            }
            set
            {
                base.Rtf = value;
            }
        }

        public SolmetorDialogResult ShowMessageBox(string text, string caption, SolmetorMessageBoxButtons buttons)
        {
            // Every message box shown through the view uses the Error icon, whatever the caption
            // or buttons.
            return SolmetorMessageBox.Show(text, caption, buttons, SolmetorMessageBoxIcons.Error);
        }

        void IFormulaTextBoxView.Select(int start, int length)
        {
            base.Select(start, length);
        }

        bool IFormulaTextBoxView.Focus()
        {
            return base.Focus();
        }

        private void UpdateToolTip()
        {
            // When help is disabled, the tooltip is set to an empty string instead of the help
            // text.
            if (m_ToolTipHelpEnabled)
                m_ToolTip.SetToolTip(this, m_Help);
            else
                m_ToolTip.SetToolTip(this, "");
        }
        #endregion IFormulaTextBoxView implementation

        #region remaining public stuff

        public void InsertCellReference(SolmetorCellRange range, bool absoluteRow, bool absoluteColumn)
        {
            // The insertion itself is done by the controller; the row and column flags say which
            // parts of the reference are absolute.
            m_Controller.InsertCellReference(range, absoluteRow, absoluteColumn);
        }

        public void SetCellText(SolmetorCellLocation loc, bool absoluteRow, bool absoluteColumn)
        {
            // The whole text is replaced with the formatted location, which raises TextChanged and
            // so passes the new text to the controller through OnTextChanged.
            this.Text = loc.ToString(absoluteRow, absoluteColumn, this.SheetContext);
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The popup is hidden first, which also detaches it from the parent form and
                // unhooks the Move and Resize handlers before the popup is disposed.
                HideFunctionList();
                if (m_frmFunctions != null)
                {
                    // The handlers are removed before disposing, so disposal cannot call back into
                    // this box while it is being torn down.
                    m_frmFunctions.VisibleChanged -= m_frmFunctions_VisibleChanged;
                    m_frmFunctions.Dispose();
                    m_frmFunctions = null;
                }
                if (m_lstFunctions != null)
                {
                    m_lstFunctions.SelectedValueChanged -= m_lstFunctions_SelectedValueChanged;
                    m_lstFunctions.DoubleClick -= m_lstFunctions_DoubleClick;
                    m_lstFunctions.Dispose();
                    m_lstFunctions = null;
                }
                if (m_ToolTip != null)
                {
                    m_ToolTip.RemoveAll();
                    m_ToolTip.Dispose();
                    m_ToolTip = null;
                }
                if (m_Controller != null)
                {
                    // The controller is disposed after the view's own parts; with m_Controller
                    // null, the Results getter and the handlers' null checks keep later events
                    // from reaching it.
                    m_Controller.Dispose();
                    m_Controller = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tooltip, the context menu and its four items inside the components container,
        /// so that disposing components also releases them. AcceptsTab lets Tab keystrokes reach
        /// the key handlers instead of moving focus. No scroll bars and no word wrap keep a formula
        /// on one line.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_ToolTip = new ToolTip(components);

            contextMenu = new RadContextMenu(components);
            contextMenuManager = new ContextMenuManager(components);

            this.mnuCut = new RadMenuItem();
            this.mnuCopy = new RadMenuItem();
            this.mnuPaste = new RadMenuItem();
            this.mnuDelete = new RadMenuItem();
            this.SuspendLayout();

            // contextMenu
            contextMenuManager.SetRadContextMenu(this, contextMenu);
            this.contextMenu.Items.AddRange(new Telerik.WinControls.RadItem[]
            {
                this.mnuCut,
                this.mnuCopy,
                this.mnuPaste,
                this.mnuDelete
            });

            // mnuCut
            this.mnuCut.Name = "mnuCut";
            this.mnuCut.Text = "Cut";
            this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);

            // mnuCopy
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Text = "Copy";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);

            // mnuPaste
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.Text = "Paste";
            this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);

            // mnuDelete
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Text = "Delete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);

            this.AcceptsTab = true;
            this.ScrollBars = RichTextBoxScrollBars.None;
            this.Size = new System.Drawing.Size(464, 48);
            this.WordWrap = false;
            this.ResumeLayout(false);
        }

        private void mnuCut_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cut();
            }

            catch (SolmetorNotConnectedException)
            {
            }
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            try
            {
                this.Copy();
            }

            catch (SolmetorNotConnectedException)
            {
            }
        }

        private void mnuPaste_Click(object sender, EventArgs e)
        {
            try
            {
                this.Paste();
            }

            catch (SolmetorNotConnectedException)
            {
            }
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Replacing the selection with an empty string removes it without touching the
                // clipboard.
                this.SelectedText = string.Empty;
            }

            catch (SolmetorNotConnectedException)
            {
            }
        }
    }
}
