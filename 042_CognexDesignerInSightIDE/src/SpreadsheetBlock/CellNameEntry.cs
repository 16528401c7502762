using Cognex.Mvvm;
using System;
using System.ComponentModel;
using System.Windows.Input;
using Cognex.InSight;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Cell;
using Cognex.Designer.InSight.IDE.Properties;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// View model for a single cell entry in the spreadsheet. This class implements the INotifyDataErrorInfo interface and make the cell name a validating property that will
    /// prevent the cell from being updated unless the name is valid.
    /// </summary>
    public class CellNameEntry : BaseViewModel, INotifyDataErrorInfo
    {
        /// <summary>
        /// Provides the validation for the cell name.
        /// </summary>
        private readonly ICellNameValidationProvider validationProvider;

        /// <summary>
        /// Provides all of the validation and error notification functionality.
        /// </summary>
        private readonly ViewModelErrors error;

        /// <summary>
        /// The name of the input property. Corresponds to <see cref="Input"/>.
        /// </summary>
        public const string InputProperty = "Input";

        /// <summary>
        /// The name of the output property. Corresponds to <see cref="Output"/>.
        /// </summary>
        public const string OutputProperty = "Output";

        /// <summary>
        /// The name of the tag property. Corresponds to <see cref="Tag"/>.
        /// </summary>
        public const string TagProperty = "Tag";

        /// <summary>
        /// The name of the name property. Corresponds to <see cref="Name"/>.
        /// </summary>
        public const string NameProperty = "Name";

        /// <summary>
        /// Creates a new instance of the <see cref="CellNameEntry"/> class using the specified provider and cell info.
        /// </summary>
        /// <param name="cellNameValidationProvider">
        /// Provides the validation logic for the cell name.
        /// </param>
        /// <param name="info">
        /// The cell info retrieved from an InSight.
        /// </param>
        /// <param name="cell">
        /// The cell that this entry represents.
        /// </param>
        public CellNameEntry(ICellNameValidationProvider cellNameValidationProvider, SolmetorCellInfo info,
            SolmetorCell cell)
        {
            // The location starts as Invalid so that assigning cell.Location below is seen as a
            // change and raises notifications for CellLocation and Cell.
            this._cellLocation = SolmetorCellLocation.Invalid;
            // The error store must exist before Name is assigned, because setting Name sets
            // EditableName, which records or clears errors through it.
            this.error = new ViewModelErrors(this);
            // The provider must be set before CellLocation and Name, since the Name and
            // EditableName setters call it.
            this.validationProvider = cellNameValidationProvider;
            this.SelectCellCommand = new DelegateCommand(this.OnCellSelected);
            // CellLocation is assigned before Name so that the name is validated against this
            // cell's location rather than Invalid.
            this.CellLocation = cell.Location;
            // Goes through the validating setter; if the device rejects info.Name, _name stays
            // null and EditableName is reset to null.
            this.Name = info.Name;
            this.Input = info.Input;
            this.Output = info.Output;
            this.CanBeInput = cell.CanBeInputPin();
            this.CanBeOutput = cell.CanBeOutputPin();
            this.CommitEditableNameCommand = new DelegateCommand(this.CommitEditableName);
            this.RevertEditableNameCommand = new DelegateCommand(this.RevertEditableName);
        }

        /// <summary>
        /// Gets the command used to select the cell this entry details.
        /// </summary>
        public ICommand SelectCellCommand { get; private set; }

        /// <summary>
        /// Fires as a result of <see cref="SelectCellCommand"/> being executed.
        /// </summary>
        public event EventHandler CellSelected;

        /// <summary>
        /// Invokes <see cref="CellSelected"/>.
        /// </summary>
        private void OnCellSelected()
        {
            // Copying the delegate to a local keeps a handler removed on another thread from
            // leaving a null between the check and the call.
            var cellSelected = this.CellSelected;

            if (cellSelected != null)
            {
                cellSelected(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the command that will set the <see cref="Name"/> property whenever <see cref="EditableName"/> gets changed.
        /// </summary>
        [Cognex.Designer.Core.Description(typeof(Resources), "ACommandThatWillWriteEditableNameIntoName")]
        public ICommand CommitEditableNameCommand { get; private set; }

        /// <summary>
        /// Update <see cref="Name"/> property with new <see cref="EditableName"/>.
        /// Do this only on explicit update of <see cref="EditableName"/>.
        /// </summary>
        private void CommitEditableName()
        {
            // Routing through the Name setter means an invalid edit is not stored and EditableName
            // is put back to the last accepted name.
            this.Name = this.EditableName;
        }

        /// <summary>
        /// Gets the command that will revert <see cref="EditableName"/> property whenever <see cref="Name"/> gets changed due to errors
        /// during <see cref="Name"/> set.
        /// </summary>
        [Cognex.Designer.Core.Description(typeof(Resources), "ACommandThatWillRevertEditableNameFromName")]
        public ICommand RevertEditableNameCommand { get; private set; }

        /// <summary>
        /// Revert <see cref="EditableName"/> property back to old value of <see cref="Name"/> property.
        /// </summary>
        private void RevertEditableName()
        {
            // Setting EditableName runs validation again, so any error shown for the discarded
            // edit is cleared if the old name is valid.
            this.EditableName = this.Name;
        }

        private string _editableName;

        /// <summary>
        /// Gets or sets the editable name of the cell. When setting the value the <see cref="ICellNameValidationProvider"/> is checked and errors are applied
        /// if the validation fails, or cleared otherwise.
        /// </summary>
        public string EditableName
        {
            get { return _editableName; }
            set
            {
                // Validation runs on every keystroke-level set, so the device is asked once per
                // assignment; a null message means the name is valid.
                var nameMessage = this.validationProvider.ValidateCellName(CellLocation, value);
                // The error is recorded before the field changes, so bindings that react to the
                // property change already see the matching error state.
                this.error.SetErrorOrClearIfErrorIsSentinal(nameMessage, null, "EditableName");
                // The value is stored even when invalid, so the edit box keeps what the user typed
                // while the error marks it.
                this.SetField(ref _editableName, value, "EditableName");
            }
        }

        private string _name;

        /// <summary>
        /// Gets or sets the name of the cell. If a value is set and the value is the same as the existing value then the setter does nothing. Otherwise the
        /// <see cref="ICellNameValidationProvider"/> is checked; a valid value is stored, and <see cref="EditableName"/> is synchronized with the stored name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set 
            {
                // Assigning the same name returns here before any device call, so EditableName is
                // left as it is, along with any error recorded for it.
                if (this._name == value) { return; }
                else
                {
                    // Only a null message is treated as valid; any message, including an empty
                    // one, rejects the name.
                    if (this.validationProvider.ValidateCellName(CellLocation, value) == null)
                    {
                        this._name = value;
                        // Keeps the edit box in step with the accepted name; this also validates
                        // again and clears an earlier error.
                        this.EditableName = this._name;
                        // Raised after EditableName is updated, so listeners of Name already see
                        // both properties in agreement.
                        this.FirePropertyChangedExplicit(NameProperty);
                    }
                    else
                    {
                        // A rejected name leaves _name unchanged and puts the last accepted name
                        // back into the edit box without raising a Name change.
                        this.EditableName = _name;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the value of <see cref="CellLocation"/> as a string.
        /// </summary>
        public string Cell
        {
            get
            {
                // A cell with no valid location shows "??" instead of an invalid coordinate
                // string.
                return this.CellLocation.IsValid ? this.CellLocation.ToString() : "??";
            }
        }

        private SolmetorCellLocation _cellLocation;

        /// <summary>
        /// Gets or sets the value used for this entry's location in the connectors grid. Is not validated since the coordinate is retrieved from the InSight and 
        /// cannot be set by the user.
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            get { return this._cellLocation; }
            set 
            {
                // Cell is derived from CellLocation, so its change is raised only when the
                // location actually changed.
                if (!this.SetField(ref this._cellLocation, value, "CellLocation")) { return; }
                this.FirePropertyChangedExplicit("Cell");
            }
        }

        private bool _canBeInput;

        /// <summary>
        /// Gets or sets a value indicating whether or not the cell that this name belongs to should even have the ability to be an input. This can be false even if an 
        /// input is possible on the cell because the cell may have another name for the item. Not validated since it is not set by the user.
        /// </summary>
        public bool CanBeInput
        {
            get { return this._canBeInput; }
            set { this.SetField(ref this._canBeInput, value, "CanBeInput"); }
        }

        private bool _canBeOutput;

        /// <summary>
        /// Gets or sets a value indicating whether or not the cell that this name belongs to should even have the ability to be an output. This can be false even if an 
        /// output is possible on the cell because the cell may have another name for the item. Not validated since it is not set by the user.
        /// </summary>
        public bool CanBeOutput
        {
            get { return this._canBeOutput; }
            set { this.SetField(ref this._canBeOutput, value, "CanBeOutput"); }
        }

        private bool _input;

        /// <summary>
        /// Gets or sets the input value.
        /// </summary>
        public bool Input
        {
            get { return this._input; }
            set { this.SetField(ref this._input, value, InputProperty); }
        }

        private bool _isOutput;

        /// <summary>
        /// Gets or sets the output value.
        /// </summary>
        public bool Output
        {
            get { return this._isOutput; }
            set { this.SetField(ref this._isOutput, value, OutputProperty); }
        }

        private bool _tag;

        /// <summary>
        /// Gets or sets the tag value.
        /// </summary>
        public bool Tag
        {
            get { return this._tag; }
            set { this.SetField(ref this._tag, value, TagProperty); }
        }

        private bool _canBeAssignedToTag;

        /// <summary>
        /// Gets or sets a value indicating whether or not the <see cref="Tag"/> value can be set by the user. The <see cref="Tag"/> value can not be set by the user if another
        /// cell name entry also has a tag value set to true.
        /// </summary>
        public bool CanBeAssignedToTag
        {
            get { return this._canBeAssignedToTag; }
            set { this.SetField(ref this._canBeAssignedToTag, value, "CanBeAssignedToTag"); }
        }

        /// <summary>
        /// Returns the errors that apply to the passed in property name. If no property is passed in then the errors that apply to all properties are returned. The 
        /// errors returned are any errors that were applied either during setting the associated properties or during validation.
        /// </summary>
        /// <param name="propertyName">
        /// The property to get errors for. Can be <see langword="null"/>.
        /// </param>
        /// <returns>
        /// The set of errors related to the passed in property.
        /// </returns>
        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            // A null or empty property name returns errors for the whole entry, as described
            // above.
            return this.error.GetErrors(propertyName);
        }

        /// <summary>
        /// Gets a value indicating whether or not an errors relate to this class.
        /// </summary>
        bool INotifyDataErrorInfo.HasErrors
        {
            get { return this.error.HasErrors; }
        }

        /// <summary>
        /// Raised whenever an error changes or is added or removed from this class.
        /// </summary>
        event EventHandler<DataErrorsChangedEventArgs> INotifyDataErrorInfo.ErrorsChanged
        {
            // Subscriptions are forwarded to the error store, which is what raises ErrorsChanged;
            // this class never raises it itself.
            add { this.error.ErrorsChanged += value; }
            remove { this.error.ErrorsChanged -= value; }
        }
    }
}
