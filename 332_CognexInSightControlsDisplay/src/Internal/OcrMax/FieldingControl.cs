/*
 * Edits a fielding string and its list of per-character definitions by acting as the view half of
 * a view/controller pair. Each user edit, from grid checkboxes, the one-character and definition
 * text boxes, the rich-text fielding string or the numeric limits, is forwarded to a
 * FieldingController created in the constructor, and the controller pushes state back through the
 * public setters and the IFieldingView members. Once a connection is assigned, the control listens
 * to its Expression, ArgString and ArgInteger events to track the current expression and the
 * values of the fielding-string, fielding-definition and read-mode arguments. ApplyChanges writes
 * two quoted arguments into the stored expression and sends it back. The flags mFormLoaded and
 * mUpdatingFormat, along with temporary handler detaching, keep programmatic updates from being
 * reported back to the controller as user input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// This control allows the user to edit the settings of a fielding string.
    /// </summary>
    internal class FieldingControl : UserControl, IFieldingView, ITabOrderProvider
    {
        /// <summary>
        /// The fielding view object logic and control.
        /// </summary>
        private readonly FieldingController mController;

        /// <summary>
        /// Our list of field definition items.
        /// </summary>
        private readonly BindingList<FieldingItem> mItems = new BindingList<FieldingItem>();

        /// <summary>
        /// The add character button.
        /// </summary>
        private readonly Telerik.WinControls.UI.CommandBarButton mAddButton;

        /// <summary>
        /// The delete character button.
        /// </summary>
        private readonly Telerik.WinControls.UI.CommandBarButton mDelButton;

        /// <summary>
        /// The bold font to use in the fielding string.
        /// </summary>
        private Font mBoldFont;

        /// <summary>
        /// The active InSight connection.
        /// </summary>
        private SolmetorInSight mInSight;

        /// <summary>
        /// The cached OcrMax function definition.
        /// </summary>
        private SolmetorFunction mOcrMaxFunction;

        /// <summary>
        /// Takes note when the form has been loaded, thereby preventing an early
        /// edit of an item.
        /// </summary>
        private bool mFormLoaded;

        /// <summary>
        /// Set when we're updating the textbox so we don't interpret it as a user change.
        /// </summary>
        private bool mUpdatingFormat;

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldingControl"/> class.
        /// </summary>
        public FieldingControl()
        {
            // Must run first, because InitializeGridView and the button setup below use controls
            // the designer method creates, such as listDefinitions, commandBarStripElement1 and
            // imageList1.
            InitializeComponent();
            // Binds the grid to mItems and hooks its events before the controller exists, so grid
            // events raised during binding find mController still unassigned.
            InitializeGridView();

            // Both buttons are created even in design mode, so the AddEnabled and DeleteEnabled
            // setters always have an object to write to; they are only configured and placed on
            // the strip outside design mode.
            mAddButton = new Telerik.WinControls.UI.CommandBarButton();
            mDelButton = new Telerik.WinControls.UI.CommandBarButton();

            if (!DesignMode)
            {
                // The strip fills the width, and its grip and overflow button are hidden, so the
                // only things it shows are the two buttons and the separator added below.
                commandBarStripElement1.StretchHorizontally = true;
                commandBarStripElement1.Grip.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                commandBarStripElement1.OverflowButton.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

                mAddButton.Text = Resources.InSightDisplay.AddNew;
                mAddButton.DrawText = true;
                mAddButton.TextImageRelation = TextImageRelation.ImageBeforeText;
                // Index 1 is the image keyed "FileFolderNew.ico" in InitializeComponent; the
                // delete button below takes index 0, keyed "Delete.ico".
                mAddButton.Image = imageList1.Images[1];
                // Button clicks go straight to the controller through OnAddFieldDefinition and
                // OnDeleteFieldDefinition, and the controller decides what is added or removed.
                mAddButton.Click += OnAddFieldDefinition;

                mDelButton.Text = Resources.InSightDisplay.Delete;
                mDelButton.DrawText = true;
                mDelButton.TextImageRelation = TextImageRelation.ImageBeforeText;
                mDelButton.Image = imageList1.Images[0];
                mDelButton.Click += OnDeleteFieldDefinition;

                // Items appear in the order they are added: add, separator, delete.
                this.commandBarStripElement1.Items.Add(this.mAddButton);
                this.commandBarStripElement1.Items.Add(new Telerik.WinControls.UI.CommandBarSeparator());
                this.commandBarStripElement1.Items.Add(this.mDelButton);
            }

            // Derived from the fielding-string box's own font, so bold runs keep its family and
            // size; SetFieldingString uses it, and Dispose releases it.
            mBoldFont = new Font(this.editFieldString.Font, FontStyle.Bold);

            // The controller is created after every control exists, because it receives this view
            // and may call its setters straight away.
            mController = new FieldingController(this);

            // The user-character box holds one character, so Text[0] in textUser_TextChanged is
            // always the whole entry.
            textUser.MaxLength = 1;
        }

        /// <summary>
        /// Initializes the grid view which we inherit.
        /// </summary>
        private void InitializeGridView()
        {
            // The grid is made editable, but the column setup below leaves only the checkbox
            // column open for edits.
            listDefinitions.SetPropertiesToList(true);
            listDefinitions.UseSmallStyleGridView();
            listDefinitions.ShowColumnHeaders = true;
            listDefinitions.AllowEditRow = true;
            listDefinitions.ReadOnly = false;
            // Sorting is off, so row order stays the order in which AddFieldingItem appended the
            // definitions.
            listDefinitions.EnableSorting = false;
            listDefinitions.ShowCellToolTips = true;

            // Columns are generated from FieldingItem's public properties, so the column names
            // used below must match those property names exactly, and renaming a property breaks
            // these lookups.
            listDefinitions.DataSource = mItems;

            // Format column, set visibility, read-only, and sortable.

            listDefinitions.Columns["IsChecked"].HeaderText = "";
            // The checkbox column has no header and is locked to 24 pixels.
            listDefinitions.Columns.LockColumnWidth("IsChecked", 24, true);

            listDefinitions.Columns["Char"].HeaderText = Resources.InSightDisplay.Character;
            // Char and Definition cannot be edited in the grid; the character and its definition
            // are changed through textUser and textUserDefinition and the controller.
            listDefinitions.Columns["Char"].ReadOnly = true;

            listDefinitions.Columns["Definition"].HeaderText = Resources.InSightDisplay.Definition;
            listDefinitions.Columns["Definition"].ReadOnly = true;

            // Value keeps the FieldingDefinition object that FindItem and the grid handlers need,
            // while ToolTip and ReadOnly feed listDefinitions_CellFormatting; all three stay bound
            // but hidden.
            listDefinitions.Columns["Value"].IsVisible = false;
            listDefinitions.Columns["ToolTip"].IsVisible = false;
            listDefinitions.Columns["ReadOnly"].IsVisible = false;

            // These handlers together gate checkbox edits, commit them at once, report selection
            // to the controller and style rows.
            listDefinitions.SelectionChanged += listDefinitions_SelectionChanged;
            listDefinitions.ValueChanging += listDefinitions_ValueChanging;
            listDefinitions.ValueChanged += listDefinitions_ValueChanged;
            listDefinitions.CellValueChanged += listDefinitions_CellValueChanged;
            listDefinitions.CellFormatting += listDefinitions_CellFormatting;
        }

        /// <summary>
        /// Passes the font and setter on to the controller, which drives the view from them.
        /// </summary>
        public void Initialize(string expression, OcrMaxFont font, OcrMaxSetter setter)
        {
            mController.Initialize(font, setter);
        }

        /// <summary>
        /// Gets or sets the InSight connection.
        /// </summary>
        /// <value>The InSight.</value>
        public SolmetorInSight InSight
        {
            // Returns the connection last assigned, or null.
            get { return mInSight; }

            set
            {
                // Unsubscribes from the previous connection first, so a replaced connection stops
                // calling into this control.
                if (mInSight != null)
                {
                    mInSight.GetInternalIsp().ArgString -= IspClient_ArgString;
                    mInSight.GetInternalIsp().ArgInteger -= IspClient_ArgInteger;
                    mInSight.GetInternalIsp().Expression -= IspClient_Expression;
                }

                mInSight = value;

                if (mInSight != null)
                {
                    // Caches the function definition whose argument list FindArgumentIndex scans
                    // to map help IDs to argument positions.
                    mOcrMaxFunction = mInSight.GetInternalIsp().FunctionTable.FindFunction(OcrMaxDialog.OcrMax);

                    // From here on, expression and argument updates from the connection reach the
                    // IspClient_* handlers below.
                    mInSight.GetInternalIsp().ArgString += IspClient_ArgString;
                    mInSight.GetInternalIsp().ArgInteger += IspClient_ArgInteger;
                    mInSight.GetInternalIsp().Expression += IspClient_Expression;
                }
            }
        }

        /// <summary>
        /// Gets or sets the display.
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            // Display is stored by the controller, not by the control.
            get { return mController.Display; }
            set { mController.Display = value; }
        }

        /// <summary>
        /// Finds the fielding item corresponding to the given fielding definition.
        /// </summary>
        /// <param name="definition">The fielding definition.</param>
        /// <returns>The item if found; <see langword="null"/> otherwise.</returns>
        private FieldingItem FindItem(FieldingDefinition definition)
        {
            // A null definition maps to no row.
            if (definition == null)
            {
                return null;
            }

            // SingleOrDefault throws if two rows hold the same definition, so each definition must
            // appear in at most one row; null means it is not listed.
            return mItems.SingleOrDefault(i => i.Value == definition);
        }

        /// <summary>
        /// Written through EnabledEnabled and read by listDefinitions_ValueChanging, where a false
        /// value cancels checkbox edits.
        /// </summary>
        private bool CheckBoxesEnabled { get; set; }

        /// <summary>
        /// Occurs when a cell is formatted.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Telerik.WinControls.UI.CellFormattingEventArgs"/> instance containing the event data.</param>
        private void listDefinitions_CellFormatting(object sender, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {
            var row = e.Row;
            // Cells can be formatted without a bound FieldingItem; those are left with default
            // styling.
            if (row == null)
            {
                return;
            }

            var item = row.DataBoundItem as FieldingItem;
            if (item == null)
            {
                return;
            }

            // A read-only row is disabled in every column except the checkbox; for example, a
            // read-only definition shows its Char and Definition greyed out but can still be
            // checked or unchecked.
            e.CellElement.Enabled = !item.ReadOnly || e.Column.FieldName == "IsChecked";
            // Each cell of a row shows the definition's description as its tool tip.
            e.CellElement.ToolTipText = item.ToolTip;
        }

        /// <summary>
        /// Occurs when [cell value changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Telerik.WinControls.UI.GridViewCellEventArgs"/> instance containing the event data.</param>
        private void listDefinitions_CellValueChanged(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            var row = e.Row;

            // Runs after an edit has been committed to the bound FieldingItem, so item.IsChecked
            // already holds the new state.
            var item = row.DataBoundItem as FieldingItem;

            FieldingDefinition definition = item.Value;

            // The controller receives the definition object itself, not the row, and learns its
            // new enabled state.
            mController.OnFieldingCharacterEnabled(definition, item.IsChecked);
        }

        private void listDefinitions_ValueChanged(object sender, EventArgs e)
        {
            // Edits raised before the Load event are ignored, so nothing is committed while the
            // control is still being built.
            if (!mFormLoaded)
            {
                return;
            }

            // Ending the edit right away commits the editor value to the bound item, which raises
            // CellValueChanged and reaches the controller without waiting for the user to leave
            // the cell.
            listDefinitions.EndEdit();
        }

        private void listDefinitions_ValueChanging(object sender, Telerik.WinControls.UI.ValueChangingEventArgs e)
        {
            // Need to catch checkbox *before* the value is actually changed, so
            // that we can reset back to the unchecked value.
            if (!mFormLoaded)
            {
                return;
            }

            // While checkboxes are disabled through EnabledEnabled, the change is cancelled before
            // it is applied, so the box keeps its previous state.
            if (!CheckBoxesEnabled)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Occurs when [selection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void listDefinitions_SelectionChanged(object sender, EventArgs e)
        {
            // Maps each selected row to its definition; with no selection the controller receives
            // an empty array.
            FieldingDefinition[] definitions =
                (from r in listDefinitions.SelectedRows
                 let item = r.DataBoundItem as FieldingItem
                 select item.Value).ToArray();

            mController.OnFieldDefinitionsSelected(definitions);
        }

        /// <summary>
        /// Handles the Load event of the FieldingControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FieldingControl_Load(object sender, EventArgs e)
        {
            // From this point the grid's ValueChanging and ValueChanged handlers act on edits.
            mFormLoaded = true;
        }

        /// <summary>
        /// Called when the add field definition button has been pressed.
        /// </summary>
        /// <param name="sender">The button that was clicked.</param>
        /// <param name="e">The event that occurred.</param>
        private void OnAddFieldDefinition(object sender, EventArgs e)
        {
            // The controller adds the definition and calls AddFieldingItem back to show the row.
            mController.OnAddFieldDefinition();
        }

        /// <summary>
        /// Called when the delete field definition button has been pressed.
        /// </summary>
        /// <param name="sender">The button that was clicked.</param>
        /// <param name="e">The event that occurred.</param>
        private void OnDeleteFieldDefinition(object sender, EventArgs e)
        {
            mController.OnDeleteFieldDefinition();
        }

        /// <summary>
        /// Called when the <see cref="textUser"/> text changes.
        /// </summary>
        /// <param name="sender">The control that was changed.</param>
        /// <param name="e">The event that occurred.</param>
        private void textUser_TextChanged(object sender, EventArgs e)
        {
            // Clearing the box is not reported, so the controller only ever receives an actual
            // character.
            if (String.IsNullOrEmpty(textUser.Text))
            {
                return;
            }

            // With MaxLength 1, the first character is the whole entry.
            mController.OnUserCharacterTextChanged(textUser.Text[0]);
        }

        /// <summary>
        /// Called when the <see cref="textUserDefinition"/> text changes.
        /// </summary>
        /// <param name="sender">The control that was changed.</param>
        /// <param name="e">The event that occurred.</param>
        private void textBoxUserDefinition_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke in the definition box is forwarded.
            mController.OnUserDefinitionTextChanged(textUserDefinition.Text);
        }

        /// <summary>
        /// Called when the <see cref="textUserDefinition"/> loses focus.
        /// </summary>
        /// <param name="sender">The control that lost focus.</param>
        /// <param name="e">The event that occurred.</param>
        private void textBoxUserDefinition_FocusLost(object sender, EventArgs e)
        {
            // Sends the final text again when focus leaves; while the box has focus,
            // UserDefinitionText ignores updates from the controller, so this is the point where
            // both can agree again.
            mController.OnUserDefinitionTextChanged(textUserDefinition.Text);
        }

        /// <summary>
        /// Called when the <see cref="editFieldString"/> text has changed.
        /// </summary>
        /// <param name="sender">The object that originated the event.</param>
        /// <param name="e">The event that occurred.</param>
        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            // SetFieldingString replaces the box's Rtf, which raises TextChanged; the flag stops
            // that replacement from being reported as a user edit.
            if (mUpdatingFormat)
            {
                return;
            }

            var value = editFieldString.Text;

            // Only plain text goes to the controller; the bold runs are presentation applied by
            // SetFieldingString.
            mController.OnFieldingStringChanged(value);
        }

        /// <summary>
        /// Handles the SelectionChanged event of the richTextBox1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void richTextBox1_SelectionChanged(object sender, EventArgs e)
        {
            // The controller reads the new range back through FieldingStringSelectionStart and
            // FieldingStringSelectionLength.
            mController.OnFieldingStringSelectionChanged();
        }

        /// <summary>
        /// Called when the character spacing method has been changed.
        /// </summary>
        /// <param name="sender">The object that originated the event.</param>
        /// <param name="e">The event that occurred.</param>
        private void checkMatchOnlyFieldedCharacters_CheckedChanged(object sender, EventArgs e)
        {
            // Forwards the checkbox state, including changes made through
            // IgnoreUnfieldedCharacterChecked.
            mController.OnIgnoreNonfieldedCharactersChanged(checkMatchOnlyFieldedCharacters.Checked);
        }

        /// <summary>
        /// Called when variable length fielding has changed.
        /// </summary>
        /// <param name="sender">The object that originated the event.</param>
        /// <param name="e">The event that occurred.</param>
        private void checkVariableStrings_CheckedChanged(object sender, EventArgs e)
        {
            // Forwards the checkbox state, including changes made through
            // UseVariableLengthFieldingChecked.
            mController.OnVariableFieldingChanged(checkVariableStrings.Checked);
        }

        /// <summary>
        /// Called when the minimum string length has changed.
        /// </summary>
        /// <param name="sender">The object that originated the event.</param>
        /// <param name="e">The event that occurred.</param>
        void numericMinLength_ValueChanged(object sender, EventArgs e)
        {
            // The edit control's decimal value is truncated to int before it reaches the
            // controller; the three handlers below do the same.
            mController.OnMinimumStringLengthChanged((int)numericMinLength.Value);
        }

        /// <summary>
        /// Called when the maximum string length has changed.
        /// </summary>
        /// <param name="sender">The object that originated the event.</param>
        /// <param name="e">The event that occurred.</param>
        void numericMaxLength_ValueChanged(object sender, EventArgs e)
        {
            mController.OnMaximumStringLengthChanged((int)numericMaxLength.Value);
        }

        /// <summary>
        /// Called when the maximum start index has changed.
        /// </summary>
        /// <param name="sender">The object that originated the event.</param>
        /// <param name="e">The event that occurred.</param>
        void numericMaxStartIndex_ValueChanged(object sender, EventArgs e)
        {
            mController.OnMaximumStartIndexChanged((int)numericMaxStartIndex.Value);
        }

        /// <summary>
        /// Called when the minimum end index has changed.
        /// </summary>
        /// <param name="sender">The object that originated the event.</param>
        /// <param name="e">The event that occurred.</param>
        void numericMinEndIndex_ValueChanged(object sender, EventArgs e)
        {
            mController.OnMinimumEndIndexChanged((int)numericMinEndIndex.Value);
        }

        /// <summary>
        /// Sets the Fielding string.
        /// </summary>
        /// <param name="fieldingString">The fielding string.</param>
        /// <param name="selections">The selections.</param>
        public void SetFieldingString(string fieldingString, List<TextSelection> selections)
        {
            // The try/finally guarantees mUpdatingFormat is cleared even if formatting throws;
            // otherwise later user typing would never reach the controller.
            try
            {
                // Suppresses richTextBox1_TextChanged while the content is swapped.
                mUpdatingFormat = true;

                // Save the current selection.
                var selectionStart = editFieldString.SelectionStart;
                // Replacing Rtf resets the caret, so the user's position and selection are saved
                // and restored around it.
                var selectionLength = editFieldString.SelectionLength;

                // Formatting happens in a hidden RichTextBox, so the visible box receives one Rtf
                // assignment instead of one change per selection.
                using (var workHorse = new RichTextBox())
                {
                    workHorse.Text = fieldingString;

                    foreach (var item in selections)
                    {
                        // Bolds each range; for example, text "AB12" with a selection of Start 2
                        // and Length 2 makes "12" bold and leaves "AB" plain.
                        workHorse.Select(item.Start, item.Length);
                        workHorse.SelectionFont = mBoldFont;
                    }

                    // Copies text and formatting together in one assignment.
                    editFieldString.Rtf = workHorse.Rtf;
                }

                // Restore the selection.
                editFieldString.SelectionStart = selectionStart;
                editFieldString.SelectionLength = selectionLength;
            }
            finally
            {
                mUpdatingFormat = false;
            }
        }

        public bool FieldingStringReadonly
        {
            set
            {
                // Lets the controller stop the user from typing in the fielding string.
                editFieldString.ReadOnly = value;
            }
        }

        /// <summary>
        /// Sets the character count text.
        /// </summary>
        /// <value>The character count text.</value>
        public string CharacterCountText
        {
            set { labelCharCount.Text = value; }
        }

        /// <summary>
        /// Sets the character definition text.
        /// </summary>
        /// <value>The character definition text.</value>
        public string CharacterDefinitionText
        {
            set { labelSubst.Text = value; }
        }

        public int FieldingStringSelectionLength
        {
            // The controller reads these two values from the live box after
            // richTextBox1_SelectionChanged.
            get { return editFieldString.SelectionLength; }
        }

        public int FieldingStringSelectionStart
        {
            get { return editFieldString.SelectionStart; }
        }

        /// <summary>
        /// Adds a fielding item.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="readOnly">The readOnly.</param>
        public void AddFieldingItem(FieldingDefinition definition, bool readOnly)
        {
            // Each new row mirrors the definition's name, text, enabled state and description, and
            // keeps the object itself in Value so later lookups can find it by reference.
            mItems.Add(new FieldingItem()
            {
                Char = definition.Name,
                Definition = definition.Definition,
                IsChecked = definition.Enabled,
                ReadOnly = readOnly,
                ToolTip = definition.Description,
                Value = definition
            });
        }

        /// <summary>
        /// Removes a fielding item.
        /// </summary>
        /// <param name="definition">The definition.</param>
        public void RemoveFieldingItem(FieldingDefinition definition)
        {
            // Definitions that are not listed, and null, are ignored.
            var item = FindItem(definition);
            if (item == null)
            {
                return;
            }

            mItems.Remove(item);
        }

        /// <summary>
        /// Updates a fielding item.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="readOnly">The readOnly.</param>
        public void UpdateFieldingItem(FieldingDefinition definition, bool readOnly)
        {
            var item = FindItem(definition);
            if (item == null)
            {
                return;
            }

            // Copies every displayed field again, because the definition's properties may all have
            // changed.
            item.Char = definition.Name;
            item.Definition = definition.Definition;
            item.IsChecked = definition.Enabled;
            item.ReadOnly = readOnly;
            item.ToolTip = definition.Description;
            item.Value = definition;

            // FieldingItem raises no change notifications, so ResetItem is what makes the grid
            // re-read and repaint this row.
            var index = mItems.IndexOf(item);
            mItems.ResetItem(index);
        }

        /// <summary>
        /// Selects a fielding item.
        /// </summary>
        public void SelectFieldingItem(FieldingDefinition definition)
        {
            var item = FindItem(definition);
            if (item == null)
            {
                return;
            }

            // Finds the grid row bound to the item; if none is found, the selection is left
            // unchanged.
            var row = this.listDefinitions.Rows.SingleOrDefault(r => r.DataBoundItem == item);
            if (row != null)
            {
                // Clears the selection first so that this row ends up as the only selected one;
                // the change raises listDefinitions_SelectionChanged, which reports the definition
                // back to the controller.
                listDefinitions.ClearSelection();
                row.IsSelected = true;
            }
        }

        public void UserCharacterFocus()
        {
            // Lets the controller move the keyboard focus to the character box, for example after
            // a new definition is added.
            textUser.Focus();
        }

        /// <summary>
        /// Sets the property which determines whether the user character can be edited.
        /// </summary>
        public bool UserCharacterEnabled
        {
            set { textUser.Enabled = value; }
        }

        /// <summary>
        /// Sets the character that the user has added.
        /// </summary>
        /// <value>The user character.</value>
        public string UserCharacterText
        {
            set
            {
                // Detaching the handler keeps this programmatic write from reaching the controller
                // as if the user had typed it.
                textUser.TextChanged -= textUser_TextChanged;

                try
                {
                    // Trim drops surrounding whitespace, so a value of " " leaves the box empty; a
                    // null value throws inside this try, the exception is discarded and the old
                    // text stays.
                    textUser.Text = value.Trim();
                }
                catch
                {
                }

                // Reattached after the write whether or not it threw.
                textUser.TextChanged += textUser_TextChanged;
            }
        }

        /// <summary>
        /// Sets whether the user definition can be edited.
        /// </summary>
        public bool UserDefinitionEnabled
        {
            set { textUserDefinition.Enabled = value; }
        }

        /// <summary>
        /// Sets the definition for the user character.
        /// </summary>
        /// <value>The user definition.</value>
        public string UserDefinitionText
        {
            set
            {
                // While the user is typing in the box, controller pushes are dropped so the caret
                // and the typed text are not overwritten.
                if (textUserDefinition.Focused)
                {
                    return;
                }

                // The same detach-and-reattach pattern as UserCharacterText keeps this write from
                // being echoed back.
                textUserDefinition.TextChanged -= textBoxUserDefinition_TextChanged;
                textUserDefinition.Text = value;
                textUserDefinition.TextChanged += textBoxUserDefinition_TextChanged;
            }
        }

        /// <summary>
        /// Hidden from the designer's property grid; the controller drives this at run time, as
        /// with DeleteEnabled below.
        /// </summary>
        [Browsable(false)]
        public bool AddEnabled
        {
            set
            {
                mAddButton.Enabled = value;
            }
        }

        [Browsable(false)]
        public bool DeleteEnabled
        {
            set
            {
                mDelButton.Enabled = value;
            }
        }

        public bool EnabledEnabled
        {
            set
            {
                // Only stores the flag; it takes effect when listDefinitions_ValueChanging cancels
                // or allows the next checkbox change.
                CheckBoxesEnabled = value;
            }
        }

        public void InitializeMinimumStringLength(int minValue, int maxValue, int currentValue)
        {
            // Minimum and Maximum are set before Value, so the clamped value is always inside the
            // new range.
            numericMinLength.Minimum = minValue;
            numericMinLength.Maximum = maxValue;
            // Clamps the current value to the range; for example, min 1, max 50 and current 80
            // give 50, while current -3 gives 1.
            numericMinLength.Value = Math.Max(minValue, Math.Min(maxValue, currentValue));
        }

        public void InitializeMaximumStringLength(int minValue, int maxValue, int currentValue)
        {
            numericMaxLength.Minimum = minValue;
            numericMaxLength.Maximum = maxValue;
            // Same clamping as InitializeMinimumStringLength; for example, min 0, max 10 and
            // current 7 stays 7.
            numericMaxLength.Value = Math.Max(minValue, Math.Min(maxValue, currentValue));
        }

        public void InitializeMaximumStartIndex(int minValue, int maxValue, int currentValue)
        {
            numericMaxStartIndex.Minimum = minValue;
            numericMaxStartIndex.Maximum = maxValue;
            // Same range-then-clamp order as the other Initialize methods.
            numericMaxStartIndex.Value = Math.Max(minValue, Math.Min(maxValue, currentValue));
        }

        public void InitializeMinimumEndIndex(int minValue, int maxValue, int currentValue)
        {
            numericMinEndIndex.Minimum = minValue;
            numericMinEndIndex.Maximum = maxValue;
            // Same range-then-clamp order as the other Initialize methods.
            numericMinEndIndex.Value = Math.Max(minValue, Math.Min(maxValue, currentValue));
        }

        /// <summary>
        /// Sets the maximum string length value.
        /// </summary>
        /// <value>The maximum string length value.</value>
        public int MaximumStringLengthValue
        {
            // Unlike InitializeMaximumStringLength, this sets the value with no clamping and keeps
            // the range that is already in place.
            set { numericMaxLength.Value = value; }
        }

        /// <summary>
        /// Sets the minimum string length value.
        /// </summary>
        /// <value>The minimum string length value.</value>
        public int MinimumStringLengthValue
        {
            set { numericMinLength.Value = value; }
        }

        /// <summary>
        /// Sets the maximum start index value.
        /// </summary>
        /// <value>The maximum start index value.</value>
        public int MaximumStartIndexValue
        {
            set { numericMaxStartIndex.Value = value; }
        }

        /// <summary>
        /// Sets the minimum end index value.
        /// </summary>
        /// <value>The minimum end index value.</value>
        public int MinimumEndIndexValue
        {
            set { numericMinEndIndex.Value = value; }
        }

        /// <summary>
        /// Sets the use variable length fielding checkbox value.
        /// </summary>
        /// <value>The setting.</value>
        public bool UseVariableLengthFieldingChecked
        {
            // A programmatic change raises CheckedChanged, which routes the new state back through
            // checkVariableStrings_CheckedChanged to the controller.
            set { checkVariableStrings.Checked = value; }
        }

        /// <summary>
        /// Sets the ignore unfielded character checkbox value.
        /// </summary>
        /// <value>The setting.</value>
        public bool IgnoreUnfieldedCharacterChecked
        {
            set { checkMatchOnlyFieldedCharacters.Checked = value; }
        }

        /// <summary>
        /// Sets the maximum string length enabled state.
        /// </summary>
        /// <value>The maximum string length enabled state.</value>
        public bool MaximumStringLengthEnabled
        {
            set
            {
                // The label is enabled or disabled with its edit control so that both grey out
                // together; the three setters below do the same.
                numericMaxLength.Enabled = value;
                labelMaxLength.Enabled = value;
            }
        }

        /// <summary>
        /// Sets the minimum string length enabled state.
        /// </summary>
        /// <value>The minimum string length enabled state.</value>
        public bool MinimumStringLengthEnabled
        {
            set
            {
                numericMinLength.Enabled = value;
                labelMinLength.Enabled = value;
            }
        }

        /// <summary>
        /// Sets the maximum start index enabled state.
        /// </summary>
        /// <value>The maximum start index enabled state.</value>
        public bool MaximumStartIndexEnabled
        {
            set
            {
                numericMaxStartIndex.Enabled = value;
                labelMaxStartIndex.Enabled = value;
            }
        }

        /// <summary>
        /// Sets the minimum end index enabled state.
        /// </summary>
        /// <value>The minimum end index enabled state.</value>
        public bool MinimumEndIndexEnabled
        {
            set
            {
                numericMinEndIndex.Enabled = value;
                labelMinEndIndex.Enabled = value;
            }
        }

        /// <summary>
        /// Sets the use variable length fielding checkbox enabled state.
        /// </summary>
        /// <value>The enabled state.</value>
        public bool UseVariableLengthFieldingEnabled
        {
            set { checkVariableStrings.Enabled = value; }
        }

        /// <summary>
        /// Sets the ignore unfielded character checkbox enabled state.
        /// </summary>
        /// <value>The enabled state.</value>
        public bool IgnoreUnfieldedCharacterEnabled
        {
            set { checkMatchOnlyFieldedCharacters.Enabled = value; }
        }

        #region IFieldingView Members

        void IFieldingView.ApplyChanges(string fieldingString, string fieldingDefinition)
        {
            // Without a connection there is nothing to send, so the call does nothing.
            if (this.InSight == null)
            {
                return;
            }

            try
            {
                // ArgString and Expression are unsubscribed while this run is sent, so updates it
                // causes do not overwrite the controller's fielding string, definition or enable
                // flags while an apply is in progress; ArgInteger stays subscribed.
                this.InSight.GetInternalIsp().ArgString -= IspClient_ArgString;
                this.InSight.GetInternalIsp().Expression -= IspClient_Expression;

                // Starts from the last expression received in IspClient_Expression and replaces
                // the two arguments by position; for example, a fielding string ABC becomes the
                // argument "ABC" in quotes.
                string expr = this.Expression;
                expr = SolmetorParse.ReplaceArg(expr, this.FieldStringIndex, QuoteString(fieldingString));
                expr = SolmetorParse.ReplaceArg(expr, this.FieldDefinitionIndex, QuoteString(fieldingDefinition));

                this.InSight.GetInternalIsp().SendRunSingleRun(expr, false, true);

                // Lets listeners know that the arguments have been rewritten and sent.
                if (this.ProcessArgumentUpdatesEvent != null)
                {
                    this.ProcessArgumentUpdatesEvent(this, EventArgs.Empty);
                }
            }
            finally
            {
                // The finally block re-subscribes even if building or sending the expression
                // throws.
                this.InSight.GetInternalIsp().ArgString += IspClient_ArgString;
                this.InSight.GetInternalIsp().Expression += IspClient_Expression;
            }
        }

        IAsyncResult IFieldingView.BeginInvoke(Delegate method)
        {
            // The explicit implementation lets the controller marshal work onto the control's UI
            // thread through Control.BeginInvoke.
            return this.BeginInvoke(method);
        }

        /// <summary>
        /// Quotes the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected static string QuoteString(string value)
        {
            // A null value becomes the empty quoted argument "".
            if (value == null)
            {
                value = string.Empty;
            }

            // Wraps the value in double quotes as it is.
            return string.Format("\"{0}\"", value);
        }

        /// <summary>
        /// Occurs when [process argument updates event].
        /// </summary>
        public event EventHandler ProcessArgumentUpdatesEvent;

        #endregion

        int FindArgumentIndex(int helpId)
        {
            // With no cached function definition, no argument can be found and -1 is returned.
            if (mOcrMaxFunction == null)
            {
                return -1;
            }

            // Scans every argument of the cached function, skips null entries, and returns the
            // argument's own Index, which need not equal the loop position.
            for (int i = 0; i < mOcrMaxFunction.NumberOfArgs; i++)
            {
                SolmetorFunctionArg arg = mOcrMaxFunction.GetArg(i);
                if (arg == null)
                {
                    continue;
                }

                if (arg.HelpID == helpId)
                {
                    return arg.Index;
                }
            }

            // -1 when no argument has the requested help ID.
            return -1;
        }

        /// <summary>
        /// Gets the index of the fielding string argument among all of the function arguments.
        /// </summary>
        /// <value>The index.</value>
        int FieldStringIndex
        {
            // Looks up the argument position by help ID on each read, so it follows the function
            // definition cached by the InSight setter.
            get { return FindArgumentIndex(4855); }
        }

        /// <summary>
        /// Gets the index of the fielding definition string among all of the function arguments.
        /// </summary>
        /// <value>The index.</value>
        int FieldDefinitionIndex
        {
            get { return FindArgumentIndex(832); }
        }

        /// <summary>
        /// Gets the index of the data mode string among all of the function arguments.
        /// </summary>
        /// <value>The index.</value>
        int ReadModeIndex
        {
            get { return FindArgumentIndex(4853); }
        }

        /// <summary>
        /// Gets the expression.
        /// </summary>
        public string Expression
        {
            // Written by IspClient_Expression and read by ApplyChanges and by the editor lambda
            // created there.
            get;
            set;
        }

        void IspClient_Expression(object sender, ExpressionEventArgs e)
        {
            // Keeps the latest expression from the connection so that ApplyChanges can rewrite it
            // later.
            string expr = e.Expression.Expression;

            this.Expression = expr;

            SolmetorFunctionTable fTable = this.InSight.GetInternalIsp().FunctionTable;
            SolmetorProcessorConstants constants = this.InSight.Sensor.ProcessorConstants;
            string fieldStringArg;
            ExpressionTypes exprType;

            // Each argument is editable here only when GetExprType classifies its text as
            // ExpressionTypes.Expression; any other type disables editing through the controller.
            fieldStringArg = SolmetorParse.FindArg(expr, this.FieldStringIndex);
            exprType = SolmetorParse.GetExprType(fTable, constants, fieldStringArg, mOcrMaxFunction, this.FieldStringIndex);
            this.mController.FieldingStringEnabled = (exprType == ExpressionTypes.Expression);

            fieldStringArg = SolmetorParse.FindArg(expr, this.FieldDefinitionIndex);
            exprType = SolmetorParse.GetExprType(fTable, constants, fieldStringArg, mOcrMaxFunction, this.FieldDefinitionIndex);
            this.mController.FieldingDefinitionEnabled = (exprType == ExpressionTypes.Expression);

            // The lambda reads Expression each time it is called, so the editor always sees the
            // most recently received expression.
            ISolmetorOcrMaxExpressionEditor editor = new SolmetorOcrMaxSpreadsheetExpressionEditor(this.InSight, SolmetorCellLocation.PropertySheet,
                () => { return this.Expression; });

            var innerLocation = editor.OcrMaxSettingsLocation;

            // The controller is told whether the editor found a valid location for the settings
            // inside the expression.
            this.mController.OcrMaxSettingsReferenced = innerLocation.IsValid;
        }

        void IspClient_ArgString(object sender, ArgStringEventArgs e)
        {
            try
            {
                Cognex.InSight.Cell.SolmetorCellString cell = e.StringArgument;

                // The cell's row is compared with the argument positions found by help ID to tell
                // which argument changed.
                int row = cell.Location.Row;

                // Only the fielding-string and fielding-definition arguments are forwarded; other
                // string arguments are ignored.
                if (row == this.FieldStringIndex)
                {
                    this.mController.FieldingString = cell.Text;
                }
                else if (row == this.FieldDefinitionIndex)
                {
                    this.mController.FieldingDefinition = cell.Text;
                }
            }
            catch (Exception)
            {
            }
        }

        void IspClient_ArgInteger(object sender, ArgIntegerEventArgs e)
        {
            try
            {
                // Any exception while reading this cell is discarded, leaving the controller
                // unchanged; the string handler above does the same.
                var cell = e.IntegerArgument;
                int row = cell.Location.Row;

                if (row == this.ReadModeIndex)
                {
                    // The controller's read-mode flag is true only when the read-mode argument's
                    // value is 0.
                    this.mController.ReadModeSelected = (cell.Value == 0);
                }
            }
            catch
            {
            }
        }

        #region ITabOrderProvider Members

        public Control[] GetChildrenInTabOrder(System.Windows.Forms.Control parentControl)
        {
            // A custom tab order is given only for the field-definition table: toolbar, grid,
            // character box, then definition box; any other parent gets null.
            if (parentControl == this.tableFieldDefinition)
            {
                return new Control[] { toolStrip1, listDefinitions, textUser, textUserDefinition };
            }
            else
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the handlers from the connection so it no longer raises events here.
                InSight = null;

                if (components != null)
                {
                    components.Dispose();
                }

                // The bold font was created in the constructor and is owned by this control, so it
                // is disposed here and the reference cleared.
                if (mBoldFont != null)
                {
                    mBoldFont.Dispose();
                    mBoldFont = null;
                }
            }

            // Lets the base class dispose child controls and its handle.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldingControl));
            this.labelFieldString = new System.Windows.Forms.Label();
            this.textUser = new System.Windows.Forms.TextBox();
            this.textUserDefinition = new System.Windows.Forms.TextBox();
            this.labelUser = new System.Windows.Forms.Label();
            this.labelUserDefinition = new System.Windows.Forms.Label();
            this.toolStrip1 = new Cognex.InSight.Controls.UI.CommandBar();
            this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.groupFieldDefinition = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableFieldDefinition = new System.Windows.Forms.TableLayoutPanel();
            this.listDefinitions = new Cognex.InSight.Controls.UI.GridView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.labelCharCount = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.editFieldString = new System.Windows.Forms.RichTextBox();
            this.labelSubst = new System.Windows.Forms.Label();
            this.checkVariableStrings = new Cognex.InSight.Controls.UI.CheckBox();
            this.numericMinLength = new Cognex.InSight.Controls.UI.NumericEdit();
            this.labelMaxStartIndex = new System.Windows.Forms.Label();
            this.labelMinEndIndex = new System.Windows.Forms.Label();
            this.numericMaxLength = new Cognex.InSight.Controls.UI.NumericEdit();
            this.labelMinLength = new System.Windows.Forms.Label();
            this.numericMaxStartIndex = new Cognex.InSight.Controls.UI.NumericEdit();
            this.numericMinEndIndex = new Cognex.InSight.Controls.UI.NumericEdit();
            this.labelMaxLength = new System.Windows.Forms.Label();
            this.tableProperties = new System.Windows.Forms.TableLayoutPanel();
            this.checkMatchOnlyFieldedCharacters = new Cognex.InSight.Controls.UI.CheckBox();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip1)).BeginInit();
            this.groupFieldDefinition.SuspendLayout();
            this.tableFieldDefinition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDefinitions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listDefinitions.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkVariableStrings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMinLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxStartIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMinEndIndex)).BeginInit();
            this.tableProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkMatchOnlyFieldedCharacters)).BeginInit();
            this.tableMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFieldString
            // 
            resources.ApplyResources(this.labelFieldString, "labelFieldString");
            this.tableMain.SetColumnSpan(this.labelFieldString, 2);
            this.labelFieldString.Name = "labelFieldString";
            // 
            // textUser
            // 
            resources.ApplyResources(this.textUser, "textUser");
            this.textUser.Name = "textUser";
            this.textUser.TextChanged += new System.EventHandler(this.textUser_TextChanged);
            // 
            // textUserDefinition
            // 
            resources.ApplyResources(this.textUserDefinition, "textUserDefinition");
            this.textUserDefinition.Name = "textUserDefinition";
            this.textUserDefinition.TextChanged += new System.EventHandler(this.textBoxUserDefinition_TextChanged);
            this.textUserDefinition.LostFocus += new System.EventHandler(this.textBoxUserDefinition_FocusLost);
            // 
            // labelUser
            // 
            resources.ApplyResources(this.labelUser, "labelUser");
            this.labelUser.Name = "labelUser";
            // 
            // labelUserDefinition
            // 
            resources.ApplyResources(this.labelUserDefinition, "labelUserDefinition");
            this.labelUserDefinition.Name = "labelUserDefinition";
            // 
            // toolStrip1
            // 
            this.tableFieldDefinition.SetColumnSpan(this.toolStrip1, 2);
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // 
            // 
            this.toolStrip1.RootElement.AccessibleDescription = resources.GetString("toolStrip1.RootElement.AccessibleDescription");
            this.toolStrip1.RootElement.AccessibleName = resources.GetString("toolStrip1.RootElement.AccessibleName");
            this.toolStrip1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("toolStrip1.RootElement.Alignment")));
            this.toolStrip1.RootElement.AngleTransform = ((float)(resources.GetObject("toolStrip1.RootElement.AngleTransform")));
            this.toolStrip1.RootElement.FlipText = ((bool)(resources.GetObject("toolStrip1.RootElement.FlipText")));
            this.toolStrip1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("toolStrip1.RootElement.Margin")));
            this.toolStrip1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("toolStrip1.RootElement.Padding")));
            this.toolStrip1.RootElement.Text = resources.GetString("toolStrip1.RootElement.Text");
            this.toolStrip1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("toolStrip1.RootElement.TextOrientation")));
            this.toolStrip1.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
            // 
            // 
            // 
            resources.ApplyResources(this.commandBarRowElement1, "commandBarRowElement1");
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
            // 
            // 
            // 
            resources.ApplyResources(this.commandBarStripElement1, "commandBarStripElement1");
            this.commandBarStripElement1.DisplayName = "commandBarStripElement1";
            // 
            // 
            // 
            this.commandBarStripElement1.Grip.AccessibleDescription = resources.GetString("resource.AccessibleDescription");
            this.commandBarStripElement1.Grip.AccessibleName = resources.GetString("resource.AccessibleName");
            this.commandBarStripElement1.Grip.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment")));
            this.commandBarStripElement1.Grip.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform")));
            this.commandBarStripElement1.Grip.FlipText = ((bool)(resources.GetObject("resource.FlipText")));
            this.commandBarStripElement1.Grip.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin")));
            this.commandBarStripElement1.Grip.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding")));
            this.commandBarStripElement1.Grip.RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft")));
            this.commandBarStripElement1.Grip.Text = resources.GetString("resource.Text");
            this.commandBarStripElement1.Grip.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation")));
            this.commandBarStripElement1.Grip.TextWrap = ((bool)(resources.GetObject("resource.TextWrap")));
            // 
            // 
            // 
            this.commandBarStripElement1.OverflowButton.AccessibleDescription = resources.GetString("resource.AccessibleDescription1");
            this.commandBarStripElement1.OverflowButton.AccessibleName = resources.GetString("resource.AccessibleName1");
            this.commandBarStripElement1.OverflowButton.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment1")));
            this.commandBarStripElement1.OverflowButton.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform1")));
            this.commandBarStripElement1.OverflowButton.FlipText = ((bool)(resources.GetObject("resource.FlipText1")));
            this.commandBarStripElement1.OverflowButton.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin1")));
            this.commandBarStripElement1.OverflowButton.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding1")));
            this.commandBarStripElement1.OverflowButton.RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft1")));
            this.commandBarStripElement1.OverflowButton.Text = resources.GetString("resource.Text1");
            this.commandBarStripElement1.OverflowButton.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation1")));
            this.commandBarStripElement1.OverflowButton.TextWrap = ((bool)(resources.GetObject("resource.TextWrap1")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).TextWrap = ((bool)(resources.GetObject("resource.TextWrap2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).FlipText = ((bool)(resources.GetObject("resource.FlipText2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).Text = resources.GetString("resource.Text2");
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft2")));
            ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform2")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).TextWrap = ((bool)(resources.GetObject("resource.TextWrap3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("resource.TextOrientation3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).FlipText = ((bool)(resources.GetObject("resource.FlipText3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).Text = resources.GetString("resource.Text3");
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).Margin = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Margin3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft3")));
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform3")));
            // 
            // groupFieldDefinition
            // 
            this.tableMain.SetColumnSpan(this.groupFieldDefinition, 2);
            this.groupFieldDefinition.Controls.Add(this.tableFieldDefinition);
            resources.ApplyResources(this.groupFieldDefinition, "groupFieldDefinition");
            this.groupFieldDefinition.Name = "groupFieldDefinition";
            this.groupFieldDefinition.TabStop = false;
            // 
            // tableFieldDefinition
            // 
            resources.ApplyResources(this.tableFieldDefinition, "tableFieldDefinition");
            this.tableFieldDefinition.Controls.Add(this.toolStrip1, 0, 0);
            this.tableFieldDefinition.Controls.Add(this.listDefinitions, 0, 1);
            this.tableFieldDefinition.Controls.Add(this.labelUser, 0, 2);
            this.tableFieldDefinition.Controls.Add(this.textUser, 0, 3);
            this.tableFieldDefinition.Controls.Add(this.labelUserDefinition, 1, 2);
            this.tableFieldDefinition.Controls.Add(this.textUserDefinition, 1, 3);
            this.tableFieldDefinition.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableFieldDefinition.Name = "tableFieldDefinition";
            // 
            // listDefinitions
            // 
            this.tableFieldDefinition.SetColumnSpan(this.listDefinitions, 2);
            resources.ApplyResources(this.listDefinitions, "listDefinitions");
            // 
            // 
            // 
            this.listDefinitions.MasterTemplate.AllowCellContextMenu = false;
            this.listDefinitions.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.listDefinitions.Name = "listDefinitions";
            // 
            // 
            // 
            this.listDefinitions.RootElement.AccessibleDescription = resources.GetString("listDefinitions.RootElement.AccessibleDescription");
            this.listDefinitions.RootElement.AccessibleName = resources.GetString("listDefinitions.RootElement.AccessibleName");
            this.listDefinitions.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("listDefinitions.RootElement.Alignment")));
            this.listDefinitions.RootElement.AngleTransform = ((float)(resources.GetObject("listDefinitions.RootElement.AngleTransform")));
            this.listDefinitions.RootElement.FlipText = ((bool)(resources.GetObject("listDefinitions.RootElement.FlipText")));
            this.listDefinitions.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("listDefinitions.RootElement.Margin")));
            this.listDefinitions.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("listDefinitions.RootElement.Padding")));
            this.listDefinitions.RootElement.Text = resources.GetString("listDefinitions.RootElement.Text");
            this.listDefinitions.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("listDefinitions.RootElement.TextOrientation")));
            this.listDefinitions.ShowCellToolTips = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Delete.ico");
            this.imageList1.Images.SetKeyName(1, "FileFolderNew.ico");
            // 
            // labelCharCount
            // 
            resources.ApplyResources(this.labelCharCount, "labelCharCount");
            this.labelCharCount.Name = "labelCharCount";
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // editFieldString
            // 
            this.tableMain.SetColumnSpan(this.editFieldString, 2);
            resources.ApplyResources(this.editFieldString, "editFieldString");
            this.editFieldString.Name = "editFieldString";
            this.editFieldString.SelectionChanged += new System.EventHandler(this.richTextBox1_SelectionChanged);
            this.editFieldString.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
            // 
            // labelSubst
            // 
            this.labelSubst.AutoEllipsis = true;
            resources.ApplyResources(this.labelSubst, "labelSubst");
            this.labelSubst.Name = "labelSubst";
            // 
            // checkVariableStrings
            // 
            this.checkVariableStrings.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.tableProperties.SetColumnSpan(this.checkVariableStrings, 5);
            resources.ApplyResources(this.checkVariableStrings, "checkVariableStrings");
            this.checkVariableStrings.Name = "checkVariableStrings";
            this.checkVariableStrings.CheckedChanged += new System.EventHandler(this.checkVariableStrings_CheckedChanged);
            // 
            // numericMinLength
            // 
            resources.ApplyResources(this.numericMinLength, "numericMinLength");
            this.numericMinLength.AutoCommitOnTextChanged = false;
            this.numericMinLength.Name = "numericMinLength";
            this.numericMinLength.TabStop = false;
            this.numericMinLength.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericMinLength.ValueChanged += new System.EventHandler(this.numericMinLength_ValueChanged);
            // 
            // labelMaxStartIndex
            // 
            this.labelMaxStartIndex.AutoEllipsis = true;
            resources.ApplyResources(this.labelMaxStartIndex, "labelMaxStartIndex");
            this.labelMaxStartIndex.Name = "labelMaxStartIndex";
            // 
            // labelMinEndIndex
            // 
            this.labelMinEndIndex.AutoEllipsis = true;
            resources.ApplyResources(this.labelMinEndIndex, "labelMinEndIndex");
            this.labelMinEndIndex.Name = "labelMinEndIndex";
            // 
            // numericMaxLength
            // 
            resources.ApplyResources(this.numericMaxLength, "numericMaxLength");
            this.numericMaxLength.AutoCommitOnTextChanged = false;
            this.numericMaxLength.Name = "numericMaxLength";
            this.numericMaxLength.TabStop = false;
            this.numericMaxLength.ValueChanged += new System.EventHandler(this.numericMaxLength_ValueChanged);
            // 
            // labelMinLength
            // 
            this.labelMinLength.AutoEllipsis = true;
            resources.ApplyResources(this.labelMinLength, "labelMinLength");
            this.labelMinLength.Name = "labelMinLength";
            // 
            // numericMaxStartIndex
            // 
            resources.ApplyResources(this.numericMaxStartIndex, "numericMaxStartIndex");
            this.numericMaxStartIndex.AutoCommitOnTextChanged = false;
            this.numericMaxStartIndex.Name = "numericMaxStartIndex";
            this.numericMaxStartIndex.TabStop = false;
            this.numericMaxStartIndex.ValueChanged += new System.EventHandler(this.numericMaxStartIndex_ValueChanged);
            // 
            // numericMinEndIndex
            // 
            resources.ApplyResources(this.numericMinEndIndex, "numericMinEndIndex");
            this.numericMinEndIndex.AutoCommitOnTextChanged = false;
            this.numericMinEndIndex.Name = "numericMinEndIndex";
            this.numericMinEndIndex.TabStop = false;
            this.numericMinEndIndex.ValueChanged += new System.EventHandler(this.numericMinEndIndex_ValueChanged);
            // 
            // labelMaxLength
            // 
            this.labelMaxLength.AutoEllipsis = true;
            resources.ApplyResources(this.labelMaxLength, "labelMaxLength");
            this.labelMaxLength.Name = "labelMaxLength";
            // 
            // tableProperties
            // 
            resources.ApplyResources(this.tableProperties, "tableProperties");
            this.tableMain.SetColumnSpan(this.tableProperties, 2);
            this.tableProperties.Controls.Add(this.checkMatchOnlyFieldedCharacters, 0, 0);
            this.tableProperties.Controls.Add(this.labelMaxStartIndex, 3, 2);
            this.tableProperties.Controls.Add(this.checkVariableStrings, 0, 1);
            this.tableProperties.Controls.Add(this.numericMinEndIndex, 4, 3);
            this.tableProperties.Controls.Add(this.labelMinEndIndex, 3, 3);
            this.tableProperties.Controls.Add(this.numericMaxStartIndex, 4, 2);
            this.tableProperties.Controls.Add(this.labelMaxLength, 0, 3);
            this.tableProperties.Controls.Add(this.numericMaxLength, 1, 3);
            this.tableProperties.Controls.Add(this.labelMinLength, 0, 2);
            this.tableProperties.Controls.Add(this.numericMinLength, 1, 2);
            this.tableProperties.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableProperties.Name = "tableProperties";
            // 
            // checkMatchOnlyFieldedCharacters
            // 
            this.checkMatchOnlyFieldedCharacters.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.tableProperties.SetColumnSpan(this.checkMatchOnlyFieldedCharacters, 5);
            resources.ApplyResources(this.checkMatchOnlyFieldedCharacters, "checkMatchOnlyFieldedCharacters");
            this.checkMatchOnlyFieldedCharacters.Name = "checkMatchOnlyFieldedCharacters";
            this.checkMatchOnlyFieldedCharacters.CheckedChanged += new System.EventHandler(this.checkMatchOnlyFieldedCharacters_CheckedChanged);
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.labelFieldString, 0, 0);
            this.tableMain.Controls.Add(this.editFieldString, 0, 1);
            this.tableMain.Controls.Add(this.labelCharCount, 1, 2);
            this.tableMain.Controls.Add(this.labelSubst, 0, 2);
            this.tableMain.Controls.Add(this.groupFieldDefinition, 0, 3);
            this.tableMain.Controls.Add(this.tableProperties, 0, 4);
            this.tableMain.Name = "tableMain";
            // 
            // FieldingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.Name = "FieldingControl";
            this.Load += new System.EventHandler(this.FieldingControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip1)).EndInit();
            this.groupFieldDefinition.ResumeLayout(false);
            this.tableFieldDefinition.ResumeLayout(false);
            this.tableFieldDefinition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDefinitions.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listDefinitions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkVariableStrings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMinLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxStartIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMinEndIndex)).EndInit();
            this.tableProperties.ResumeLayout(false);
            this.tableProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkMatchOnlyFieldedCharacters)).EndInit();
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container for non-visual components such as the image list and error provider, disposed
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.GridView listDefinitions;
        private Cognex.InSight.Controls.UI.CheckBox checkMatchOnlyFieldedCharacters;
        private Cognex.InSight.Controls.UI.CheckBox checkVariableStrings;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private Cognex.InSight.Controls.UI.GroupBox groupFieldDefinition;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label labelCharCount;
        private System.Windows.Forms.Label labelFieldString;
        private System.Windows.Forms.Label labelMaxLength;
        private System.Windows.Forms.Label labelMaxStartIndex;
        private System.Windows.Forms.Label labelMinEndIndex;
        private System.Windows.Forms.Label labelMinLength;
        private System.Windows.Forms.Label labelSubst;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.Label labelUserDefinition;
        private Cognex.InSight.Controls.UI.NumericEdit numericMaxLength;
        private Cognex.InSight.Controls.UI.NumericEdit numericMaxStartIndex;
        private Cognex.InSight.Controls.UI.NumericEdit numericMinEndIndex;
        private Cognex.InSight.Controls.UI.NumericEdit numericMinLength;
        /// <summary>
        /// Receives the fielding string; its TextChanged and SelectionChanged events are wired in
        /// InitializeComponent to richTextBox1_TextChanged and richTextBox1_SelectionChanged.
        /// </summary>
        private System.Windows.Forms.RichTextBox editFieldString;
        private System.Windows.Forms.TableLayoutPanel tableFieldDefinition;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.TableLayoutPanel tableProperties;
        /// <summary>
        /// Holds the one-character user entry; its TextChanged handler is detached and reattached
        /// by UserCharacterText.
        /// </summary>
        private System.Windows.Forms.TextBox textUser;
        private System.Windows.Forms.TextBox textUserDefinition;
        private Cognex.InSight.Controls.UI.CommandBar toolStrip1;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement1;

        /// <summary>
        /// A row of the field definition list.
        /// </summary>
        private class FieldingItem
        {
            /// <summary>
            /// Gets or sets whether the definition is enabled.
            /// </summary>
            public bool IsChecked { get; set; }

            /// <summary>
            /// Gets or sets the field character.
            /// </summary>
            public string Char { get; set; }

            /// <summary>
            /// Gets or sets the definition text.
            /// </summary>
            public string Definition { get; set; }

            /// <summary>
            /// Gets or sets the underlying fielding definition.
            /// </summary>
            public FieldingDefinition Value { get; set; }

            /// <summary>
            /// Gets or sets the tool tip text.
            /// </summary>
            public string ToolTip { get; set; }

            /// <summary>
            /// Gets or sets whether the row is read-only.
            /// </summary>
            public bool ReadOnly { get; set; }
        }
    }
}
