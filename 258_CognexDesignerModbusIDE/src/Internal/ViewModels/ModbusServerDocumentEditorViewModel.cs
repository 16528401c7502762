using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Text;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE;
using Cognex.Designer.Devices.IDE.Internal.Windows;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.Modbus.Internal.Devices;
using Cognex.Designer.Modbus.Internal.Helpers;
using Cognex.Designer.Modbus.IDE.Internal.Helpers;
using Cognex.Designer.UI.Utils; 
using Cognex.ServiceLocator;
using ObservableItems;
using TableValidation;

namespace Cognex.Designer.Modbus.IDE.Internal.ViewModels
{
    /// <summary>
    /// Contains all of the data needed by the UI for a single device.
    /// </summary>
    public class ModbusServerDocumentEditorViewModel : NotificationObject, ITableValidator<DataFormatErrors>
    {
        private readonly CollectionItemWatcher<TagAssociationViewModel> viewModelsManager;
        private readonly DeviceService deviceService;

        private readonly Dispatcher dispatcher;
        private readonly IMemoryTagResolver memoryTagResolver;

        private readonly IDeviceConfigurationWindowProvider deviceConfigurationWindowProvider;

        // Command properties
        private ICommand addRowCommand;
        private ICommand deleteRowCommand;
        private ICommand clearByteFormatWarningCommand;
        private ICommand connectionPropertiesCommand;

        private bool isByteFormatWarningVisible = false;

        private bool byteSwapping;
        private Endianness endianness;
        private bool isValid = true;

        /// <summary>
        ///  The current model being displayed in the Modbus server UI.
        /// </summary>
        private ModbusServerBase model;

        /// <summary>
        /// This collection is updated whenever the user clicks the 'Add Row' button in the Modbus server editor.
        /// </summary>
        private ObservableCollection<TagAssociationViewModel> tagAssociations;

        #region ModbusServerDocumentEditorViewModel construction

        /// <summary>
        /// Constructs a new Modbus server ViewModel.
        /// </summary>
        /// <param name="model">The Modbus server model instance.</param>
        private ModbusServerDocumentEditorViewModel(ModbusServerBase model, IMemoryTagResolver resolver, IDeviceConfigurationWindowProvider deviceConfigurationWindowProvider)
        {
            this.viewModelsManager = new CollectionItemWatcher<TagAssociationViewModel>();
            // These row properties are the ones the watcher reports through Changed, which starts
            // revalidation.
            this.viewModelsManager.WatchedProperties = new[] { nameof(TagAssociationViewModel.TagName), nameof(TagAssociationViewModel.MinimumPossibleAddress), nameof(TagAssociationViewModel.MaximumPossibleAddress) };

            this.memoryTagResolver = resolver;

            if (Locator.Current.GetInstance<IRegister>(null) is IRegister register)
            {
                deviceService = register.FindComponents<DeviceService>().FirstOrDefault();
                if (deviceService != null)
                    deviceService.CollectionChanged += HandleProjectComponentsChanged;
            }

            // CurrentDispatcher belongs to the constructing thread. Queued revalidation always
            // runs on that thread.
            this.dispatcher = Dispatcher.CurrentDispatcher;

            var tags = Cognex.Designer.Core.Internal.Host.Tags.Tags;

            // Every existing tag is watched for renames. Tags_TagsChanged keeps this in step as
            // tags are inserted or deleted, and UnsubscribeEvents detaches the same handlers.
            for (int i = 0; i < tags.Length; i++)
            {
                tags[i].Handle.NameChanged += this.OnTagRenamed;
            }

            Cognex.Designer.Core.Internal.Host.Tags.TagsChanged += this.Tags_TagsChanged;

            // The collection is assigned before Changed is subscribed, and before model is set.
            // Loading the rows therefore starts no validate-and-write pass.
            this.TagAssociations = new ObservableCollection<TagAssociationViewModel>(
                model.TagAssociations.Select(row => new TagAssociationViewModel(row, resolver)));

            this.viewModelsManager.Changed += this.OnTagAssociationsChanged;

            this.byteSwapping = model.ByteSwapping;
            this.endianness = model.Endianness;

            this.model = model;
            // This only validates and does not write back, so opening the editor leaves the model
            // unchanged.
            ValidateAllRows();

            this.deviceConfigurationWindowProvider = deviceConfigurationWindowProvider;
        }
        #endregion

        #region Methods

        private void Tags_TagsChanged(object sender, Cognex.Designer.Core.Tags.Internal.TagsChangedEventArgs e)
        {
            // If a tag is removed unregister PropertyChanged
            if (e.Mode == ItemChangedMode.Delete)
            {
                e.Tag.Handle.NameChanged -= OnTagRenamed;
            }
            else if (e.Mode == ItemChangedMode.Insert)
            {
                e.Tag.Handle.NameChanged += OnTagRenamed;
            }

            // Perform revalidation in case a tag was added which matches or removed that was in use by an invalid row.
            this.dispatcher.BeginInvoke(new Action(ValidateAndUpdateModel));
        }

        private void OnTagRenamed(object sender, NameChangedEventArgs e)
        {
            this.dispatcher.BeginInvoke(new Action(ValidateAndUpdateModel));
        }

        private void OnTagAssociationsChanged(object sender, EventArgs e)
        {
            // This runs synchronously, unlike the tag-event handlers, which queue their work.
            ValidateAndUpdateModel();
        }

        private void HandleProjectComponentsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Once this device's model leaves the project, its handlers are detached and its cache
            // entry is dropped. The next CreateViewModel for that DeviceId then builds a fresh
            // instance.
            if (e.OldItems != null && e.OldItems.Contains(model))
                UnsubscribeEvents();
        }

        private void UnsubscribeEvents()
        {
            var tags = Cognex.Designer.Core.Internal.Host.Tags.Tags;

            for (int i = 0; i < tags.Length; i++)
            {
                tags[i].Handle.NameChanged -= this.OnTagRenamed;
            }

            Cognex.Designer.Core.Internal.Host.Tags.TagsChanged -= this.Tags_TagsChanged;
            if (deviceService != null)
                deviceService.CollectionChanged -= HandleProjectComponentsChanged;

            // This must run before model is cleared, because the cache key is read from
            // model.DeviceId.
            modbusViewModels.Remove(model.DeviceId);
            // UpdateModel returns early on a null model, so validations still queued on the
            // dispatcher no longer write to the removed device.
            model = null;
        }

        private bool OverlapsAnotherTag(TagAssociationViewModel row, TagAssociationViewModel otherRow)
        {
            // Each IO type is a separate address space, so equal addresses under different IO
            // types never conflict.
            if (row.IOType != otherRow.IOType)
                return false;

            // Ranges are half-open, covering StartingAddress up to but not including
            // StartingAddress + Count. For example, start 10 with count 2 covers 10 and 11, so a
            // row starting at 12 does not overlap it.
            if (row.StartingAddress + row.Count <= otherRow.StartingAddress ||
                otherRow.StartingAddress + otherRow.Count <= row.StartingAddress)
                return false;

            // Bit associations starting at the same register only overlap when they share a bit offset
            if (row.StartingAddress == otherRow.StartingAddress && row.Format == TagAssociationFormatType.Bits && otherRow.Format == TagAssociationFormatType.Bits && (row.IOType == ModbusIOType.HoldingRegisters || row.IOType == ModbusIOType.InputRegisters))
            {
                // Two bit rows on the same register conflict only when their bit offsets are
                // equal. Bit rows that overlap but start at different addresses fall through and
                // count as overlapping.
                return row.BitOffset == otherRow.BitOffset;
            }

            return true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A command for adding rows to the TagAssociations.
        /// </summary>
        public ICommand AddRowCommand => addRowCommand ?? (addRowCommand = new RelayCommand(r =>
        {
            TagAssociations.Add(new TagAssociationViewModel(memoryTagResolver));
        }));

        /// <summary>
        /// A command for deleting rows from the TagAssociations.
        /// </summary>
        public ICommand DeleteRowCommand => deleteRowCommand ?? (deleteRowCommand = new RelayCommand<TagAssociationViewModel>(r =>
        {
            TagAssociations.Remove(r);
        }));

        /// <summary>
        /// A command for clearing ByteFormatWarningVisible.
        /// </summary>
        public ICommand ClearByteFormatWarningCommand => clearByteFormatWarningCommand ?? (clearByteFormatWarningCommand = new RelayCommand(r =>
        {
            ByteFormatWarningVisible = false;
        }));

        /// <summary>
        /// A command for invoking the network connection property dialog.
        /// </summary>
        public ICommand ConnectionPropertiesCommand => connectionPropertiesCommand ?? (connectionPropertiesCommand = new RelayCommand(r =>
        {
            deviceConfigurationWindowProvider.OpenWindow(model);
        }));


        /// <summary>
        /// A boolean flag for displaying a warning when byte swapping is turned off and reading or writing a DataType that is not byte or bool.
        /// </summary>
        public bool ByteFormatWarningVisible
        {
            get => isByteFormatWarningVisible;
            set
            {
                if (isByteFormatWarningVisible == value) return;
                isByteFormatWarningVisible = value;
                OnPropertyChanged(() => ByteFormatWarningVisible);
            }
        }

        /// <summary>
        /// Whether or not we want bytes swapped when reading and writing.
        /// </summary>
        public bool ByteSwapping
        {
            get => byteSwapping;
            set
            {
                if (byteSwapping == value) return;
                byteSwapping = value;
                OnPropertyChanged(() => ByteSwapping);
                // The model is written before the warning is raised, so the warning state has no
                // effect on what is saved.
                ValidateAndUpdateModel();
                SetByteFormatWarningState();
            }
        }

        public bool IsTcpServer => model is ModbusServer;

        /// <summary>
        /// Gets or sets the Modbus endianness
        /// </summary>
        public Endianness Endianness
        {
            get => endianness;
            set
            {
                if (endianness != value)
                {
                    endianness = value;
                    OnPropertyChanged(() => Endianness);
                    ValidateAndUpdateModel();
                    SetByteFormatWarningState();
                }
            }
        }

        /// <summary>
        /// Keeps track of whether the Modbus specific data in this view model in is a valid state.
        /// </summary>
        public bool IsValid
        {
            get => isValid;
            private set
            {
                if (isValid == value) return;
                isValid = value;
                OnPropertyChanged(() => IsValid);
            }
        }

        /// <summary>
        /// Keeps track of the information about individual tag associations.
        /// </summary>
        public ObservableCollection<TagAssociationViewModel> TagAssociations
        {
            get => tagAssociations;
            set
            {
                if (tagAssociations == value)
                    return; // Nothing to do.

                var oldValue = tagAssociations;
                tagAssociations = value;
                viewModelsManager.SwapCollections(oldValue, tagAssociations);

                OnPropertyChanged(() => TagAssociations);
            }
        }

        #endregion

        #region InputValidator view model management

        /// <summary>
        /// This is a dictionary of device id to the view model instance created for that device.
        /// </summary>
        private static readonly Dictionary<Guid, ModbusServerDocumentEditorViewModel> modbusViewModels = new Dictionary<Guid, ModbusServerDocumentEditorViewModel>();


        /// <summary>
        /// Create a new ViewModel if there is no existing viewModel otherwise return the existing viewmodel.
        /// </summary>
        /// <param name="model">The modbus model</param>
        /// <param name="resolver">The memory resolver used obtain all the memory tags.</param>
        /// <param name="deviceConfigurationWindowProvider">The 'Modbus Server Device Properties Dialog' provider.</param>
        public static ModbusServerDocumentEditorViewModel CreateViewModel(ModbusServerBase model, IMemoryTagResolver resolver, IDeviceConfigurationWindowProvider deviceConfigurationWindowProvider)
        {
            // There is one instance per DeviceId. When an instance already exists, the resolver
            // and provider passed in here are ignored.
            if (!modbusViewModels.ContainsKey(model.DeviceId))
            {
                modbusViewModels.Add(model.DeviceId, new ModbusServerDocumentEditorViewModel(model, resolver, deviceConfigurationWindowProvider));
            }

            return modbusViewModels[model.DeviceId];
        }
        #endregion

        #region IDataValidator implementation

        /// <summary>
        /// Returns a collection of <see cref="TableError{TErrorType}"/> containing any table-level errors for the specified row.
        /// </summary>
        /// <param name="row">The row to get errors for.</param>
        public IEnumerable<TableError<DataFormatErrors>> GetTableLevelErrors(ValidatedRow<DataFormatErrors> row)
        {
            var tableLevelErrors = new List<TableError<DataFormatErrors>>();

            var rowData = row as TagAssociationViewModel;


            // Both rows of a duplicate pair get this error, because each one finds the other.
            if (TagAssociations.Any(x => x != rowData && x.TagName == rowData.TagName))
            {
                tableLevelErrors.Add(
                    new TableError<DataFormatErrors>
                    {
                        ErrorID = DataFormatErrors.TagAlreadyUsed,
                        AffectedColumns = new[] { "TagName" }
                    });
            }

            // One error is added per overlapping row, so a row overlapping three others gets three
            // overlap errors.
            foreach (var otherRow in TagAssociations)
            {
                if (otherRow != rowData && OverlapsAnotherTag(otherRow, rowData))
                {
                    tableLevelErrors.Add(
                        new TableError<DataFormatErrors>
                        {
                            ErrorID = DataFormatErrors.AssociatedAreasOverlap,
                            AffectedColumns = new[] { "TagAssociationArea" }
                        });
                }
            }

            return tableLevelErrors;
        }

        #endregion
        #region Private methods

        
        private void SetByteFormatWarningState()
        {
            var tagAssociations = TagAssociations;
            // The warning is shown after any byte-swapping or endianness change whenever at least
            // one row exists, whatever the data types. It is only hidden through
            // ClearByteFormatWarningCommand.
            if (tagAssociations.Any())
            {
                ByteFormatWarningVisible = true;
            }
        }

        /// <summary>
        /// Update the template model.
        /// </summary>
        private void UpdateModel()
        {
            if (model == null) return;

            model.ByteSwapping = this.ByteSwapping;
            model.Endianness = this.Endianness;

            foreach (var assoc in model.TagAssociations.ToList()) // ToList to avoid issues due to modifying the collection while iterating it
            {
                // Rows are matched to associations only by TagName. Renaming a row therefore
                // removes the old association and adds a new one, rather than editing it in place.
                if (TagAssociations.All(row => row.TagName != assoc.TagName))
                    model.RemoveAssociation(assoc);
            }

            foreach (var row in TagAssociations)
            {
    
                // SingleOrDefault throws when more than one association has the same name. This
                // relies on the duplicate-name error keeping UpdateModel from running while two
                // rows share a TagName.
                if (model.TagAssociations.SingleOrDefault(assoc => assoc.TagName == row.TagName) is TagAssociation tagAssociation)
                {
                    row.ApplyTo(tagAssociation);
                }
                else
                {
                    var newTagAssociation = new TagAssociation();
                    row.ApplyTo(newTagAssociation);
                    model.AddAssociation(newTagAssociation);
                }
            }
        }

        /// <summary>
        /// Iterates through each row and revalidates each piece of data to the current view model state.
        /// </summary>
        private void ValidateAllRows()
        {
            foreach (var item in TagAssociations)
            {
                item.Validate(this);
            }

            // An empty table counts as valid.
            IsValid = TagAssociations.All(a => string.IsNullOrEmpty(a.ValidationErrors));
        }

        /// <summary>
        /// Revalidates all rows and writes the view model state to the model when it is valid.
        /// </summary>
        private void ValidateAndUpdateModel()
        {
            ValidateAllRows();
            // Invalid edits are never written, so the model keeps the last valid state.
            if (IsValid)
                UpdateModel();
        }
        #endregion
    }
}
