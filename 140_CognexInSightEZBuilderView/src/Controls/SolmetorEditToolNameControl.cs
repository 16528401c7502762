using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// An UserControl to support editing the Name of an EasyBuilderTool.
    /// </summary>
    public class SolmetorEditToolNameControl : UserControl, IEasyBuilderControl
    {
        readonly EasyBuilderTextBox mTxtValue; // The TextBox, made by EasyBuilderControlFactory.

        public event EventHandler<ToolNameChangedEventArgs> ToolNameChanged;

        // Indicate that the name of the tool has been changed.
        public class ToolNameChangedEventArgs : EventArgs
        {
            public string NewName { get; set; }
        }

        bool mIgnoreNameTextChanged; // Flag to indicate the TextBox has been changed by us.
        bool mProcessNameTextPaste; // Flag to indicate the Paste command was used.

        public SolmetorEditToolNameControl()
        {
            InitializeComponent();
            mTxtValue = EasyBuilderControlFactory.Factory.CreateTextBox();
            mTxtValue.Dock = DockStyle.Fill;
            mTxtValue.AddToParent(this);
            AttachEventHandlers();
        }

        /// <summary>
        /// Mirror Enabled onto the factory-made text box so UpdateEnabledStatus also locks it when
        /// its RootControl is hosted in another parent.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            mTxtValue.Enabled = Enabled;
        }

        // Eat any key presses that are not letters, digits, or underscore.
        private void mTxtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Eat the event if the letter pressed is not valid for a name.
            if (!char.IsLetterOrDigit(e.KeyChar) && (e.KeyChar != '_') &&
                (e.KeyChar != 0x08) && (e.KeyChar != 0x18) && (e.KeyChar != 0x16) && (e.KeyChar != 0x03))
                e.Handled = true;
        }

        // Set the name when user presses Enter.
        private void mTxtValue_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter and Leave both commit. SetToolName may revert the text, and ToolNameChanged is
            // raised either way, carrying whatever the box then holds.
            if (e.KeyCode == Keys.Return)
            {
                SetToolName();
                mTxtValue.SelectAll();
                FireToolNameChanged();
            }
            // Restore the text when Escape pressed.
            else if (e.KeyCode == Keys.Escape)
            {
                // Restore the text and select it.
                mTxtValue.Text = Tool.Name;
                mTxtValue.SelectAll();
            }
        }

        // Set the name when the focus leaves.
        private void mTxtValue_Leave(object sender, EventArgs e)
        {
            // After Enter, leaving the box commits again and raises ToolNameChanged a second time
            // with the same text.
            SetToolName();
            FireToolNameChanged();
        }

        private void mTxtValue_TextChanged(object sender, EventArgs e)
        {
            // Do not process this event if the TextBox text is restored to the Tool Name.
            if (!mIgnoreNameTextChanged)
            {
                // Pasted text skips the KeyPress filter, so the first TextChanged after Ctrl+V
                // replaces it with a valid name. mIgnoreNameTextChanged stays set during the
                // assignment so the nested TextChanged does nothing; both flags are cleared only
                // after it.
                if (mProcessNameTextPaste)
                {
                    // Check if the TextBox name is valid. If not, set to default name.
                    string validName = EasyBuilderNamedSnippet.GetValidName(mTxtValue.Text);
                    mIgnoreNameTextChanged = true;
                    mTxtValue.Text = validName;
                    mIgnoreNameTextChanged = false;
                    mProcessNameTextPaste = false;
                }
                // If we have an error provider, use it to give a visual clue to user.
                if (ErrorProvider != null)
                {
                    string errorString = string.Empty;

                    // Length is measured in encoded bytes, not characters, against MaxLength. For
                    // example, with MaxLength 16, ten characters of two bytes each give 20 bytes
                    // and raise the error.
                    var encoding = IspEncoding.GetEncoding();
                    byte[] encodedBuffer = encoding.GetBytes(mTxtValue.Text);
                    if (encodedBuffer.Length > mTxtValue.MaxLength)
                    {
                        errorString = EZBuilderView.Resources.EZBuilderView.TheToolNameIsTooLong;
                    }
                    // An empty string clears any earlier error on the root control.
                    ErrorProvider.SetError(mTxtValue.RootControl, errorString);
                }
            }
        }

        // Process the KeyDown event when using a paste command.
        private void mTxtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.V) && ((e.Modifiers & Keys.Control) != 0))
                mProcessNameTextPaste = true;

        }

        // Result have changed or completed.
        private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
        {
            UpdateEnabledStatus();
        }

        /// <summary>
        /// The EasyBuilderSystem
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EasyBuilderSystem
        {
            get { return mEasyBuilderSystem; }
            // Detach from the old system before replacing it, and attach only after InitTextBox
            // has run. Setting null just detaches.
            set
            {
                // Detach events handlers if we had cached a previous value.
                if (mEasyBuilderSystem != null)
                    mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
                // Change the cached value.
                mEasyBuilderSystem = value;

                // Refresh the TextBox from the new value.
                InitTextBox();

                // Attach events handlers if the new cached value is not null.
                if (mEasyBuilderSystem != null)
                    mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;
            }
        }
        EasyBuilderSystem mEasyBuilderSystem;

        /// <summary>
        /// The Tool that has its name to be edited.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderTool Tool
        {
            get { return mTool; }
            set
            {
                mTool = value;
                InitTextBox();
            }
        }
        EasyBuilderTool mTool;

        /// <summary>
        /// An ErrorProvider to give the user a visual clue about the validity of 
        /// the value is the TextBox.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cognex.InSight.Controls.UI.ErrorProvider ErrorProvider
        {
            get { return mErrorProvider; }
            set { mErrorProvider = value; }
        }
        Cognex.InSight.Controls.UI.ErrorProvider mErrorProvider;

        private void InitTextBox()
        {
            // Both Tool and EasyBuilderSystem must be set; until then the text, MaxLength and
            // Enabled are left as they were.
            if (mEasyBuilderSystem == null || mTool == null)
                return;

            mTxtValue.Text = mTool.Name;

            // Check to see if the InSight displayed the TextBox for naming and 
            // adjust the length appropriately.
            var editString = mEasyBuilderSystem.InSight.Results.Cells[mTool.NameLocation] as SolmetorCellEditString;
            // MaxLength changes only when the name cell is a SolmetorCellEditString; otherwise the
            // previous limit stays.
            if (editString != null)
                mTxtValue.MaxLength = editString.MaxChars;

            UpdateEnabledStatus();
        }

        private void UpdateEnabledStatus()
        {
            // Editing is allowed only while results are showing and live acquisition is off. A
            // protected tool name stays read-only even then. Setting Enabled reaches the text box
            // through OnEnabledChanged.
            var canEdit = mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null &&
                          mEasyBuilderSystem.InSight.State == SolmetorInSightState.Results &&
                          !mEasyBuilderSystem.InSight.LiveAcquisition;


            var nameProtected = mTool != null && mTool.NameIsProtected;

            Enabled = canEdit && nameProtected == false;
        }

        /// <summary>
        /// Attach event handlers to mTxtValue TextBox.
        /// </summary>
        private void AttachEventHandlers()
        {
            mTxtValue.KeyPress += mTxtValue_KeyPress;
            mTxtValue.KeyUp += mTxtValue_KeyUp;
            mTxtValue.Leave += mTxtValue_Leave;
            mTxtValue.TextChanged += mTxtValue_TextChanged;
            mTxtValue.KeyDown += mTxtValue_KeyDown;
        }

        /// <summary>
        /// Detach event handlers from mTxtValue TextBox.
        /// </summary>
        private void DetachEventHandlers()
        {
            mTxtValue.KeyPress -= mTxtValue_KeyPress;
            mTxtValue.KeyUp -= mTxtValue_KeyUp;
            mTxtValue.Leave -= mTxtValue_Leave;
            mTxtValue.TextChanged -= mTxtValue_TextChanged;
            mTxtValue.KeyDown -= mTxtValue_KeyDown;
        }

        /// <summary>
        /// Tell the event consumer that the Tool name has been changed.
        /// </summary>
        private void FireToolNameChanged()
        {
            // Copy the delegate so a handler removed between the null check and the call cannot
            // leave a null to invoke.
            var evt = ToolNameChanged;
            if (evt != null && mTxtValue != null)
            {
                evt(this, new ToolNameChangedEventArgs { NewName = mTxtValue.Text });
            }
        }

        /// <summary>
        /// Set the name of the easybuilder tool devoted to this control.
        /// </summary>
        private void SetToolName()
        {
            // Without a system nothing is validated or written, and the typed text stays in the
            // box.
            if (mEasyBuilderSystem == null)
                return;
            // Any ArgumentException, from the cell-name check or the duplicate check, puts the
            // current tool name back. Other exceptions propagate.
            try
            {
                // Check for a valid name.
                EvMessageHandler.ValidateCellName(SolmetorCellLocation.Invalid, mTxtValue.Text,
                                                  mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.
                                                      TagMapCollection,
                                                  mEasyBuilderSystem.InSight.Sensor);
                // Check for preexisting names. Fire an exception if found.
                var easyBuilderStyles = mEasyBuilderSystem.GetNamedSnippets();
                // Duplicates are found case-insensitively in the current culture: "Blob1" clashes
                // with an existing "blob1".
                string nextName = mTxtValue.Text.ToLower(CultureInfo.CurrentCulture);
                foreach (EasyBuilderNamedSnippet style in easyBuilderStyles)
                {
                    if (style.Name.ToLower(CultureInfo.CurrentCulture).Equals(nextName))
                    {
                        throw new ArgumentException();
                    }
                }
                // Set the name.
                Tool.Name = mTxtValue.Text;
            }
            catch (ArgumentException)
            {
                // Revert.
                mTxtValue.Text = Tool.Name;
            }
        }

        /// <summary>
        /// In order to get the textbox under RadDock, use the AddToParent method of 
        /// the EasyBuilderControlFactory-supplied object.
        /// </summary>
        public void AddToParent(Control parent)
        {
            parent.Controls.Add(mTxtValue.RootControl);
        }

        /// <summary>
        /// In order to correctly place this control on the containing panel,
        /// call this method supplied by the EasyBuilderControlFactor-supplied
        /// object.
        /// </summary>
        public int GetPreferredWidth()
        {
            return mTxtValue.GetPreferredWidth();
        }

        /// <summary>
        /// Returns the EaseyBuilderControlFactory-supplied control.
        /// </summary>
        public Control RootControl
        {
            get { return mTxtValue.RootControl; }
        }

        #region VS Designer Support
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Setting the system to null unhooks ResultsChanged; InitTextBox then returns early.
            if (disposing)
                this.EasyBuilderSystem = null;
            if (disposing && mTxtValue != null)
                DetachEventHandlers();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // SolmetorEditToolNameControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SolmetorEditToolNameControl";
            this.Size = new System.Drawing.Size(150, 21);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Explicit members forward IEasyBuilderControl to the inherited Control properties.
        /// </summary>
        string IEasyBuilderControl.Name
        {
            get { return Name; }
            set { Name = value; }
        }

        Point IEasyBuilderControl.Location
        {
            get { return Location; }
            set { Location = value; }
        }

        Size IEasyBuilderControl.Size
        {
            get { return Size; }
            set { Size = value; }
        }

        object IEasyBuilderControl.Tag
        {
            get { return Tag; }
            set { Tag = value; }
        }

        #endregion
    }
}
