/*
 * A dialog that lets the user enter an OPC symbolic tag for one spreadsheet cell, and enables its
 * accept button only when the tag passes validation. The constructor fills the text box from the
 * cell's existing SymbolicTag and runs CheckText once. After that, every text change runs
 * CheckText again. CheckText applies its checks in a fixed order, stops at the first failure and
 * shows that failure's message on the text box. Callers read the entered text through OpcTag.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Edit;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Class OpcTagDialog.
    /// </summary>
    /// <seealso cref="Cognex.InSight.Controls.UI.Dialog" />
    internal class OpcTagDialog : global::Cognex.InSight.Controls.UI.Dialog
    {
        #region Control Declarations
        private TextBox txtOpcTag;
        private Label lblOpcTag;
        /// <summary>
        /// Shows the one validation message that CheckText picks for the text box; CheckText sets
        /// it to an empty string once the tag is valid.
        /// </summary>
        private ErrorProvider errorProvider;
        private IContainer components;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private global::Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;
        #endregion

        /// <summary>
        /// Source of the existing cell tags for the duplicate check; when it is null, the dialog
        /// starts empty and skips that check.
        /// </summary>
        private readonly SolmetorResultSet mResults;
        /// <summary>
        /// The cell being tagged; it is left out of the duplicate check so that the cell's own tag
        /// is not reported against itself.
        /// </summary>
        private readonly SolmetorCellLocation mCurrentCell;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container owns the error provider, so disposing it also disposes the error
                // provider.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Cognex.InSight.Controls.Display.Internal.OpcTagDialog));
            this.txtOpcTag = new System.Windows.Forms.TextBox();
            this.lblOpcTag = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkayCancel = new global::Cognex.InSight.Controls.UI.OkayCancelPanel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pnlLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // txtOpcTag
            // 
            resources.ApplyResources(this.txtOpcTag, "txtOpcTag");
            this.txtOpcTag.Name = "txtOpcTag";
            this.txtOpcTag.TextChanged += new System.EventHandler(this.txtOpcTag_TextChanged);
            this.txtOpcTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOpcTag_KeyDown);
            this.txtOpcTag.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOpcTag_KeyPress);
            // 
            // lblOpcTag
            // 
            resources.ApplyResources(this.lblOpcTag, "lblOpcTag");
            this.lblOpcTag.Name = "lblOpcTag";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // pnlLayout
            // 
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(this.lblOpcTag, 0, 0);
            this.pnlLayout.Controls.Add(this.txtOpcTag, 0, 1);
            this.pnlLayout.Controls.Add(this.pnlOkayCancel, 0, 2);
            this.pnlLayout.Name = "pnlLayout";
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = true;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = true;            
            this.pnlOkayCancel.ShowCancelAsClose = false;
            // 
            // OpcTagDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpcTagDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OpcTagDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcTagDialog" /> class.
        /// </summary>
        private OpcTagDialog()
            : base()
        {
            InitializeComponent();
            this.AutosizeToControl(this.pnlLayout);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="currentCell">The current cell.</param>
        /// <param name="sensorName">Name of the sensor.</param>
        public OpcTagDialog(SolmetorResultSet results, SolmetorCellLocation currentCell, string sensorName) : this()
        {
            string head = "";
            // An empty sensor name leaves the resource title unchanged; "Cam1" turns a title T
            // into "Cam1 - T".
            if (!sensorName.Equals(""))
                head = sensorName + " - ";
            this.Text = head + this.Text;
            mResults = results;
            mCurrentCell = currentCell;
            string sym = "";
            if (mResults != null)
            {
                // A missing cell or a null SymbolicTag leaves the text box empty.
                Cell.SolmetorCell cell = mResults.Cells[mCurrentCell];
                if ((cell != null) && (cell.SymbolicTag != null))
                {
                    sym = cell.SymbolicTag;
                }
            }
            txtOpcTag.Text = sym;
            // Runs the checks once on the initial text, so the accept button starts in the right
            // state. Setting Text above may already have fired TextChanged, but running the checks
            // twice gives the same result.
            CheckText();
        }

        #region Control Events

        private void txtOpcTag_KeyDown(object sender, KeyEventArgs e)
        {
            CommonControlSupport.ValidateKeyDownForCutCopyPaste(txtOpcTag, e);
        }

        private void txtOpcTag_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Discards any typed character other than a letter, digit, underscore or backspace
            // (char 8). Char.IsLetterOrDigit also accepts non-ASCII letters, which CheckText's
            // character check then rejects. Pasted text does not pass through this handler, so
            // CheckText still checks every character.
            if (!(Char.IsLetterOrDigit(e.KeyChar)) && (e.KeyChar != '_') && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
        }

        private void txtOpcTag_TextChanged(object sender, EventArgs e)
        {
            CheckText();
        }

        #endregion

        private void CheckText()
        {
            // The tag is lowercased once so every later comparison is case-insensitive. The
            // predefined names and existing tags are lowercased with the invariant culture
            // as well, so the two sides match under any culture.
            string tag = txtOpcTag.Text.ToLower(CultureInfo.InvariantCulture);

            // If empty string, don't give error.
            if (tag.Length == 0)
            {
                ((Control)this.AcceptButton).Enabled = false;
                errorProvider.SetError(txtOpcTag, "");
                return;
            }

            // Each later check runs only while valid is true, so only the first failing rule sets
            // the message. For example, "1abc" fails the digit check, and the later checks never
            // run.
            bool valid = true;
            // First character can't be a digit.
            if (Char.IsDigit(tag[0]))
            {
                valid = false;
                ((Control)AcceptButton).Enabled = false;
                errorProvider.SetError(txtOpcTag, InSightDisplay.OpcTagDialogMayNotStartWithDigitErrorProvider);
            }

            // Check for cell name.
            if (valid)
            {
                // A name is rejected if SolmetorCellRange can parse it as a range, so a tag shaped like
                // a cell address is refused. A parse exception means the name is not an address
                // and validation goes on.
                try
                {
                    SolmetorCellRange range = new SolmetorCellRange(tag);
                    // Reached only if the constructor did not throw, meaning the text parsed as a
                    // cell range.
                    valid = false;
                    ((Control)AcceptButton).Enabled = false;
                    errorProvider.SetError(txtOpcTag, InSightDisplay.OpcTagDialogMayNotBeCellNameErrorProvider);
                }
                catch { }
            }

            // Check for predefined tags.
            if (valid)
            {
                // Each constant is lowercased before comparing because tag is already lowercase;
                // "Online" or "ONLINE" both match "online".
                if (tag.Equals("GuiOnline".ToLower(CultureInfo.InvariantCulture)) ||
                    tag.Equals("NativeOnline".ToLower(CultureInfo.InvariantCulture)) ||
                    tag.Equals("DiscreteOnline".ToLower(CultureInfo.InvariantCulture)) ||
                    tag.Equals("JobName".ToLower(CultureInfo.InvariantCulture)) ||
                    tag.Equals("LiveMode".ToLower(CultureInfo.InvariantCulture)) ||
                    tag.Equals("Online".ToLower(CultureInfo.InvariantCulture)) ||
                    tag.Equals("SaveJobAs".ToLower(CultureInfo.InvariantCulture)) ||
                    tag.Equals("TriggerEvent".ToLower(CultureInfo.InvariantCulture)) ||
                    tag.Equals("AcquisitionCount".ToLower(CultureInfo.InvariantCulture)))
                {
                    valid = false;
                    ((Control)AcceptButton).Enabled = false;
                    errorProvider.SetError(txtOpcTag, InSightDisplay.OpcTagDialogMayNotBePredefinedTagErrorProvider);
                }
            }

            // Check for existing tag.
            if (valid && mResults != null)
            {
                // A tag that another cell already uses, in any letter case, blocks the dialog; the
                // current cell's own tag is allowed.
                foreach (Cell.SolmetorCell cell in mResults.Cells)
                {
                    if (!cell.Location.Equals(mCurrentCell))
                    {
                        if (cell.SymbolicTag != null)
                        {
                            if (tag.Equals(cell.SymbolicTag.ToLower(CultureInfo.InvariantCulture)))
                            {
                                valid = false;
                                ((Control)AcceptButton).Enabled = false;
                                errorProvider.SetError(txtOpcTag, InSightDisplay.OpcTagDialogDuplicateTagErrorProvider);
                                break;
                            }
                        }
                    }
                }
            }

            // Check for illegal characters.
            if (valid)
            {
                for (int i = 0; i < tag.Length; i++)
                {
                    char c = tag[i];
                    // Only ASCII letters, digits and underscore pass. Because tag is lowercase,
                    // any other character, such as a hyphen or an accented letter, ends the loop
                    // with an error.
                    if (!((c >= 'a') && (c <= 'z')) &&
                        !((c >= 'A') && (c <= 'Z')) &&
                        !((c >= '0') && (c <= '9')) &&
                        c != '_')
                    {
                        valid = false;
                        ((Control)AcceptButton).Enabled = false;
                        errorProvider.SetError(txtOpcTag, InSightDisplay.OpcTagDialogInvalidCharactersErrorProvider);
                        break;
                    }
                }
            }

            // Edit box is valid.
            if (valid)
            {
                ((Control)this.AcceptButton).Enabled = true;
                // Reached only when no check failed. For example, "my_tag" with no clash
                // re-enables the accept button and clears the icon.
                errorProvider.SetError(txtOpcTag, "");
            }
        }

        /// <summary>
        /// Gets the selected OPC tag.
        /// </summary>
        /// <value>The OPC tag.</value>
        public string OpcTag
        {
            // Returns the text exactly as the user typed it, not the lowercased copy that
            // CheckText validated.
            get { return txtOpcTag.Text; }
        }

        private void OpcTagDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help topic for this dialog when the user asks for help.
            SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.OpcTagDialogHelpTopic);
        }
    }
}
