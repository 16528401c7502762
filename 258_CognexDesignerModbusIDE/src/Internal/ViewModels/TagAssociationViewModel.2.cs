/*
 * Backs one editable row of tag associations, mapping a tag name onto a Modbus IO type, starting
 * address, unit count, format and bit offset, and validates itself through the ValidatedRow base.
 * Changing Format or IOType recomputes the derived Count, CountFixed and BitOffsetEditable values
 * before the change itself is announced. A row built from a TagAssociation keeps that model and
 * follows its TagRenamed event. It can push data between tag and device through the download and
 * upload commands, and UpdateModel writes the row into a model and adopts it.
 */
namespace Cognex.Designer.Modbus.IDE.Internal.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;

    using Cognex.Designer.Core;
    using static Cognex.Designer.Core.Internal.Host;
    using Cognex.Designer.Implementation.Tags;
    using Cognex.Designer.Modbus.IDE.Internal.Helpers;
    using Cognex.Designer.Modbus.Internal.Helpers;
    using TableValidation;
    using Cognex.Designer.UI.Utils;
    using Cognex.Diagnostics.Logging;

    using TagAssociationFormatType = Cognex.Designer.Modbus.Internal.Helpers.TagAssociationFormatType;

    public partial class TagAssociationViewModel : ValidatedRow<DataFormatErrors>
    {
        #region Public Constructors and Destructors
        /// <summary>
        /// Creates a blank row on HoldingRegisters with Short format and no model, so the download
        /// and upload commands do nothing until UpdateModel supplies one.
        /// </summary>
        public TagAssociationViewModel(IMemoryTagResolver resolver)
        {
            this._ioType = ModbusIOType.HoldingRegisters;
            this._format = TagAssociationFormatType.Short;
            this._resolver = resolver;
            // Short is fixed-sized, so this sets Count to 1 and CountFixed to true, and leaves
            // BitOffsetEditable false because only Boolean allows a bit offset.
            this.UpdateDependentProperties();
        }
        /// <summary>
        /// Copies each model value straight into the backing fields, so no change notifications
        /// fire while the row is being built.
        /// </summary>
        public TagAssociationViewModel(TagAssociation model, IMemoryTagResolver resolver)
        {
            this._tagName = model.TagName;
            this._ioType = model.IOType;
            this._startingAddress = model.StartingAddress;
            this._count = model.Count;
            this._format = model.Format;
            this._bitOffset = model.BitOffset;
            // Assigning Model subscribes to the model's TagRenamed event, so a later rename of the
            // tag updates TagName here.
            this.Model = model;
            this._resolver = resolver;
            // Runs after the copy, so a fixed-sized format replaces the model's Count; for
            // example, a model with Format Double and Count 2 ends up with Count 4.
            this.UpdateDependentProperties();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Stored whatever the format; BitOffsetEditable only decides whether it may be edited, and
        /// GetRowLevelErrors does not check its value.
        /// </summary>
        public int BitOffset
        {
            get => this._bitOffset;
            set
            {
                if (this._bitOffset == value)
                {
                    return;
                }

                this._bitOffset = value;
                this.OnPropertyChanged(() => this.BitOffset);
            }
        }
        /// <summary>
        /// True only for a Boolean format on HoldingRegisters or InputRegisters; it is recomputed
        /// internally on every Format or IOType change and cannot be set from outside.
        /// </summary>
        public bool BitOffsetEditable
        {
            get => this._bitOffseEditable;
            private set
            {
                if (this._bitOffseEditable == value)
                {
                    return;
                }

                this._bitOffseEditable = value;
                this.OnPropertyChanged(() => this.BitOffsetEditable);
            }
        }

        /// <summary>
        /// For fixed-sized formats this is overwritten with SizeInUnits whenever the
        /// format-dependent values are recomputed, so a chosen Count survives a format change only
        /// for Ascii and the array formats.
        /// </summary>
        public int Count
        {
            get => this._count;
            set
            {
                if (this._count == value)
                {
                    return;
                }

                this._count = value;
                this.OnPropertyChanged(() => this.Count);
            }
        }

        /// <summary>
        /// True when the format is fixed-sized, meaning Count follows the format rather than the
        /// user.
        /// </summary>
        public bool CountFixed
        {
            get => this._countFixed;
            private set
            {
                if (this._countFixed == value)
                {
                    return;
                }

                this._countFixed = value;
                this.OnPropertyChanged(() => this.CountFixed);
            }
        }

        /// <summary>
        /// The three commands are created on first access and cached in their fields, so later
        /// reads return the same instance.
        /// </summary>
        public ICommand DownloadCommand => this._downloadCommand ?? (this._downloadCommand = new RelayCommand(this.OnDownload));

        public TagAssociationFormatType Format
        {
            get => this._format;
            set
            {
                if (this._format == value)
                {
                    return;
                }

                this._format = value;
                // Derived values are recomputed and announced before Format itself, so a listener
                // reacting to Format already sees the new Count and flags.
                this.OnFormatChanged();
                this.OnPropertyChanged(() => this.Format);
            }
        }

        public ModbusIOType IOType
        {
            get => this._ioType;
            set
            {
                if (this._ioType == value)
                {
                    return;
                }

                this._ioType = value;
                // Only BitOffsetEditable depends on the IO type; Count and CountFixed are left as
                // they are.
                this.OnIOTyeChanged();
                this.OnPropertyChanged(() => this.IOType);
            }
        }

        /// <summary>
        /// Recomputed on every read by searching Tags.Tags for a handle name equal to TagName; it
        /// raises no notification of its own, so Validate announces it after each validation.
        /// </summary>
        public bool NameValid => Tags.Tags.Any(t => t.Handle.Name == this.TagName);

        public ICommand NewTagCommand => this._newTagCommand ?? (this._newTagCommand = new RelayCommand(this.OnNewTag));

        public int StartingAddress
        {
            get => this._startingAddress;
            set
            {
                if (this._startingAddress == value)
                {
                    return;
                }

                this._startingAddress = value;
                this.OnPropertyChanged(() => this.StartingAddress);
            }
        }

        public string TagName
        {
            get => this._tagName;
            set
            {
                if (this._tagName == value)
                {
                    return;
                }

                this._tagName = value;
                this.OnPropertyChanged(() => this.TagName);
            }
        }

        public ICommand UploadCommand => this._uploadCommand ?? (this._uploadCommand = new RelayCommand(this.OnUpload));

        #endregion

        #region Properties
        /// <summary>
        /// Private link to the associated model; the setter moves the TagRenamed subscription from
        /// the old model to the new one.
        /// </summary>
        private TagAssociation Model
        {
            get => this._model;
            set
            {
                // The reference test keeps reassigning the same model from subscribing this row a
                // second time.
                if (ReferenceEquals(this._model, value))
                {
                    return;
                }

                var oldModel = this._model;
                this._model = value;
                this.OnModelChanged(oldModel, this._model);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes every row value into the given model, then adopts it as Model so downloads,
        /// uploads and rename tracking target it.
        /// </summary>
        internal void UpdateModel(TagAssociation model)
        {
            model.TagName = this.TagName;
            model.IOType = this.IOType;
            model.StartingAddress = this.StartingAddress;
            model.BitOffset = this.BitOffset;
            model.Count = this.Count;
            model.Format = this.Format;
            // If this is already the current model, the setter returns early and the existing
            // subscription stays as it is.
            this.Model = model;
        }

        internal override void Validate(ITableValidator<DataFormatErrors> tableValidator)
        {
            base.Validate(tableValidator);
            // Raised after the base rebuilds the error list so bound views re-read NameValid,
            // whose value may have changed as tags were added or renamed.
            this.OnPropertyChanged(() => this.NameValid);
        }
        #endregion

        #region Other Methods
        /// <summary>
        /// Lower numbers win when several errors touch one column. For example, a TagName cell with
        /// both NoSuchTag (0) and TagAlreadyUsed (1) shows the NoSuchTag message; unlisted IDs
        /// throw NotSupportedException.
        /// </summary>
        protected override int GerPriority(DataFormatErrors errorID)
        {
            switch (errorID)
            {
                case DataFormatErrors.NoSuchTag:
                    return 0;
                case DataFormatErrors.TagAlreadyUsed:
                    return 1;
                case DataFormatErrors.AddressOutOfBounds:
                    return 2;
                case DataFormatErrors.UnitCountTooLarge:
                    return 3;
                case DataFormatErrors.InvalidUnitCount:
                    return 4;
                case DataFormatErrors.AssociatedAreasOverlap:
                    return 5;
                case DataFormatErrors.DataFormatNotSupporterForIOType:
                    return 6;
                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// The address range and the 65535 sum limit in these texts match the checks in
        /// GetRowLevelErrors. TagAlreadyUsed and AssociatedAreasOverlap are not raised there, so
        /// they reach a row only through the table-level errors.
        /// </summary>
        protected override string GetMessage(DataFormatErrors errorID)
        {
            switch (errorID)
            {
                case DataFormatErrors.AddressOutOfBounds:
                    return "The Address must be between 0 and 65534 inclusive";
                case DataFormatErrors.AssociatedAreasOverlap:
                    return "The associated memory areas must be disjoint";
                case DataFormatErrors.DataFormatNotSupporterForIOType:
                    return "The specified Format is not supported for the specified IO Type.";
                case DataFormatErrors.NoSuchTag:
                    return "No such Tag.";
                case DataFormatErrors.TagAlreadyUsed:
                    return "The same Tag cannot be used in more than one associations.";
                case DataFormatErrors.UnitCountTooLarge:
                    return "The sum of Address and Unit Count must be less or equal than 65535";
                case DataFormatErrors.InvalidUnitCount:
                    return "Unit count must be greater or equal than 1.";
                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Checks this row alone, and every check runs, so one row can carry several errors at
        /// once; each error lists the columns it marks.
        /// </summary>
        protected override IEnumerable<TableError<DataFormatErrors>> GetRowLevelErrors()
        {
            var errors = new List<TableError<DataFormatErrors>>();

            // Example: StartingAddress 65535 fails here and, with any Count of 1 or more, also
            // fails the sum check below. The StartingAddress cell then shows AddressOutOfBounds,
            // which has the lower priority number.
            if (this.StartingAddress < 0 || this.StartingAddress > 65534)
            {
                errors.Add(new TableError<DataFormatErrors> { ErrorID = DataFormatErrors.AddressOutOfBounds, AffectedColumns = new[] { "StartingAddress" } });
            }

            // Coils and discrete inputs accept only Boolean or BooleanArray; register types accept every
            // format except BooleanArray.
            if (this.IOType == ModbusIOType.Coils || this.IOType == ModbusIOType.DiscreteInputs)
            {
                if (this.Format != TagAssociationFormatType.Boolean && this.Format != TagAssociationFormatType.BooleanArray)
                {
                    errors.Add(
                        new TableError<DataFormatErrors>
                            {
                                ErrorID = DataFormatErrors.DataFormatNotSupporterForIOType,
                                AffectedColumns = new[] { "Format", "IOType" }
                            });
                }
            }
            else
            {
                if (this.Format == TagAssociationFormatType.BooleanArray)
                {
                    errors.Add(
                        new TableError<DataFormatErrors>
                            {
                                ErrorID = DataFormatErrors.DataFormatNotSupporterForIOType,
                                AffectedColumns = new[] { "Format", "IOType" }
                            });
                }
            }

            // A tag name that matches no tag's handle name yields NoSuchTag on the TagName column.
            if (!this.NameValid)
            {
                errors.Add(new TableError<DataFormatErrors> { ErrorID = DataFormatErrors.NoSuchTag, AffectedColumns = new[] { "TagName" } });
            }

            // Example: StartingAddress 65530 with Count 10 gives 65540, above 65535, so
            // UnitCountTooLarge marks both columns; 65530 with Count 5 gives exactly 65535 and
            // passes.
            if (this.StartingAddress + this.Count > 65535)
            {
                errors.Add(
                    new TableError<DataFormatErrors> { ErrorID = DataFormatErrors.UnitCountTooLarge, AffectedColumns = new[] { "StartingAddress", "Count" } });
            }

            // Count 0 or below fails; this is the only lower bound placed on Count.
            if (this.Count < 1)
            {
                errors.Add(new TableError<DataFormatErrors> { ErrorID = DataFormatErrors.InvalidUnitCount, AffectedColumns = new[] { "Count" } });
            }

            return errors;
        }

        /// <summary>
        /// Example: Boolean on Coils gives false, while Boolean on HoldingRegisters gives true; any
        /// non-Boolean format gives false on every IO type.
        /// </summary>
        private bool DetermineBitOffsetEditable()
        {
            return this.Format == TagAssociationFormatType.Boolean
                   && (this.IOType == ModbusIOType.HoldingRegisters || this.IOType == ModbusIOType.InputRegisters);
        }

        /// <summary>
        /// Keeps the row's TagName in step when the associated tag is renamed elsewhere.
        /// </summary>
        private void HandleModelTagNameChanged(object sender, NameChangedEventArgs e)
        {
            this.TagName = e.CurrentName;
        }

        /// <summary>
        /// Copies the tag's data to the device through the model. Without a model the
        /// null-conditional yields null, which is not true, so nothing is logged; a false result is
        /// not logged either.
        /// </summary>
        private void OnDownload(object parameter)
        {
            if (this._model?.UpdateDeviceFromTag() == true)
            {
                Logger.Info($"Data succesfully downloaded from Tag '{this.TagName}' to the Modbus Server's storage.");
            }
        }

        private void OnFormatChanged()
        {
            this.UpdateDependentProperties();
        }

        private void OnIOTyeChanged()
        {
            this.UpdateIOTypeDependentProperties();
        }

        /// <summary>
        /// Unsubscribes from the old model before subscribing to the new one, so only the current
        /// model delivers TagRenamed to this row.
        /// </summary>
        private void OnModelChanged(TagAssociation oldValue, TagAssociation newValue)
        {
            if (oldValue != null)
            {
                oldValue.TagRenamed -= this.HandleModelTagNameChanged;
            }

            if (newValue != null)
            {
                newValue.TagRenamed += this.HandleModelTagNameChanged;
            }
        }

        /// <summary>
        /// The new-tag command (neither copy of the class holds it; the other copy names it NewTagAction): opens the
        /// create-tag window with the row's tag name and the default tag type of its format; on OK a memory tag of the
        /// chosen name and type is added to the memory tags and the row takes its name. Cancel changes nothing.
        /// </summary>
        private void OnNewTag(object parameter)
        {
            // The proposed type comes from the row's format through ToDefaultTagType; the user may
            // still pick another type in the dialog.
            var window = new Cognex.Designer.Modbus.IDE.Internal.Documents.CreateTagWindow(this.TagName, this.Format.ToDefaultTagType());
            // Both false and null count as cancel here.
            if (window.ShowCenteredDialog() != true)
            {
                return;
            }

            var settings = window.Settings;
            // The row's resolver is handed to the new tag, and its default value is generated from
            // the type finally chosen in the dialog, not the proposed one.
            var tag = new MemoryTag(this._resolver)
            {
                Address = settings.TagName,
                TagDataType = settings.Type,
                DefaultValue = Cognex.Designer.Core.Internal.TypeHelper.GenerateDefaultValueForType(settings.Type),
            };
            // The tag is added through the memory tag service obtained from the service locator
            // before the row's TagName is switched to it.
            Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.Core.Tags.Internal.IMemoryTagService>().AddChild(tag);

            this.TagName = settings.TagName;
        }

        /// <summary>
        /// Reverse of OnDownload: moves the device's stored data into the tag, with the same rules
        /// for a missing model and for logging.
        /// </summary>
        private void OnUpload(object parameter)
        {
            if (this._model?.UpdateTagFromDevice() == true)
            {
                Logger.Info($"Data succesfully uploaded to Tag '{this.TagName}' from the Modbus Server's storage.");
            }
        }

        /// <summary>
        /// Recomputes everything that depends on Format and IOType; both constructors call it, as
        /// does every Format change.
        /// </summary>
        private void UpdateDependentProperties()
        {
            this.UpdateFormatDependentProperties();
            this.UpdateIOTypeDependentProperties();
        }

        private void UpdateFormatDependentProperties()
        {
            // Only fixed-sized formats force Count; Ascii and the array formats keep whatever
            // Count the row already has.
            if (this.Format.IsFixSized())
            {
                this.Count = this.Format.SizeInUnits();
            }

            this.BitOffsetEditable = this.DetermineBitOffsetEditable();
            this.CountFixed = this.Format.IsFixSized();
        }

        /// <summary>
        /// An IOType change affects only the bit-offset flag, so this covers a subset of
        /// UpdateDependentProperties.
        /// </summary>
        private void UpdateIOTypeDependentProperties()
        {
            this.BitOffsetEditable = this.DetermineBitOffsetEditable();
        }
        #endregion

        #region Constants
        private static readonly ILogger Logger = LogManager.GetLogger<TagAssociationViewModel>();
        #endregion

        #region Fields
        /// <summary>
        /// Given to every MemoryTag this row creates through the new-tag command.
        /// </summary>
        private readonly IMemoryTagResolver _resolver;

        private bool _bitOffseEditable;

        private int _bitOffset;

        /// <summary>
        /// Starts at 1, the smallest Count that GetRowLevelErrors accepts.
        /// </summary>
        private int _count = 1;

        private bool _countFixed;

        private ICommand _downloadCommand;

        private TagAssociationFormatType _format;

        private ModbusIOType _ioType;

        /// <summary>
        /// Null for a blank row until UpdateModel supplies a model.
        /// </summary>
        private TagAssociation _model;

        private ICommand _newTagCommand;

        private int _startingAddress;

        private string _tagName;

        private ICommand _uploadCommand;
        #endregion
    }
}
