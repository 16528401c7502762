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
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Modbus.IDE.Internal.Documents;
using Cognex.Designer.Modbus.Internal.Devices;
using Cognex.Designer.Modbus.Internal.Helpers;
using Cognex.Designer.Modbus.IDE.Internal.Helpers;
using TableValidation;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Modbus.IDE.Internal.ViewModels
{
  public class ModbusServerDocumentEditorViewModel : NotificationObject, ITableValidator<DataFormatErrors>
  {
    #region Fields
    /// <summary>
    /// One editor per device id, shared across opened documents; an entry is removed only when the
    /// device leaves the device service.
    /// </summary>
    private static Dictionary<Guid, ModbusServerDocumentEditorViewModel> _viewModels = new Dictionary<Guid, ModbusServerDocumentEditorViewModel>();
    private readonly ViewModelCollectionChangeTracker<TagAssociationViewModel> _collectionChangeTracker;
    private readonly DeviceService _deviceService;
    private ICommand _addRowCommand;
    private bool _byteFormatWarningVisible;
    private bool _byteSwapping;
    private ICommand _clearByteFormatWarningCommand;
    private Endianness _endianness;
    private ICommand _connectionPropertiesCommand;
    private ICommand _deleteRowCommand;
    private readonly Dispatcher _dispatcher;
    private bool _isValid = true;
    private ModbusServerBase _model;
    private ObservableCollection<TagAssociationViewModel> _tagAssociations;
    private readonly IMemoryTagResolver _resolver;
    #endregion

    private ModbusServerDocumentEditorViewModel(ModbusServerBase model, IMemoryTagResolver resolver)
    {
      // Changes to these validation-only properties must not trigger OnChanged, since validation
      // itself sets them and would loop back into another validation pass.
      _collectionChangeTracker = new ViewModelCollectionChangeTracker<TagAssociationViewModel>
                                 {
                                   NonTriggeringProperties = new[] {nameof(TagAssociationViewModel.ValidationErrors), "Errors" /* no row property has this name */, nameof(TagAssociationViewModel.NameValid)}
                                 };
      _byteSwapping = model.ByteSwapping;
      _endianness = model.Endianness;
      _model = model;
      _resolver = resolver;

      TagAssociations = new ObservableCollection<TagAssociationViewModel>(model.TagAssociations.Select(a=> new TagAssociationViewModel(a, resolver)));
      _collectionChangeTracker.Changed += HandleCollectionChangeTrackerChanged;
      // Captured so tag events raised on other threads can post OnChanged back to the thread that
      // built the editor.
      _dispatcher = Dispatcher.CurrentDispatcher;
      foreach (ITag tag in Host.Tags.Tags)
      {
        tag.Handle.NameChanged += HandleTagNameChanged;
      }

      Host.Tags.TagsChanged += HandleTagsChanged;
      // Runs before the device service lookup, so IsValid reflects the loaded rows from the start.
      Validate();

      // The register or the service may be missing; then removal of the device is never observed.
      _deviceService = Locator.Current.GetInstance<IRegister>()?.FindComponents<DeviceService>().FirstOrDefault();
      if (_deviceService != null)
        _deviceService.CollectionChanged += HandleDeviceServiceCollectionChanged;
    }

    #region Commands
    public ICommand AddRowCommand
    {
      get { return _addRowCommand ?? (_addRowCommand = new RelayCommand(OnAddRow)); }
    }

    public ICommand ClearByteFormatWarningCommand
    {
      get { return _clearByteFormatWarningCommand ?? (_clearByteFormatWarningCommand = new RelayCommand(OnClearByteFormat)); }
    }

    public ICommand ConnectionPropertiesCommand
    {
      get { return _connectionPropertiesCommand ?? (_connectionPropertiesCommand = new RelayCommand(OnConnectionProperties)); }
    }

    public ICommand DeleteRowCommand
    {
      get { return _deleteRowCommand ?? (_deleteRowCommand = new RelayCommand<TagAssociationViewModel>(OnDeleteRow)); }
    }
    #endregion
    #region Properties

    public bool ByteFormatWarningVisible
    {
      get { return _byteFormatWarningVisible; }
      set
      {
        if (_byteFormatWarningVisible == value)
        {
          return;
        }

        _byteFormatWarningVisible = value;
        OnPropertyChanged(() => ByteFormatWarningVisible);
      }
    }

    public bool ByteSwapping
    {
      get { return _byteSwapping; }
      set
      {
        if (_byteSwapping == value)
        {
          return;
        }

        _byteSwapping = value;
        OnPropertyChanged(() => ByteSwapping);
        OnChanged();
        OnByteFormatChanged();
      }
    }

    public Endianness Endianness
    {
      get { return _endianness; }
      set
      {
        if (_endianness == value)
        {
          return;
        }

        _endianness = value;
        OnPropertyChanged(() => Endianness);
        OnChanged();
        OnByteFormatChanged();
      }
    }

    public bool IsTcpServer => _model is ModbusServer;
    
    public bool IsValid
    {
      get { return _isValid; }
      private set
      {
        if (_isValid == value)
        {
          return;
        }

        _isValid = value;
        OnPropertyChanged(() => IsValid);
      }
    }

    public ObservableCollection<TagAssociationViewModel> TagAssociations
    {
      get { return _tagAssociations; }
      set
      {
        if (_tagAssociations == value)
        {
          return;
        }

        ObservableCollection<TagAssociationViewModel> oldValue = _tagAssociations;
        _tagAssociations = value;
        _collectionChangeTracker.CollectionReplaced(oldValue, _tagAssociations);
        OnPropertyChanged(() => TagAssociations);
      }
    }
    #endregion

    /// <summary>
    /// Returns the existing editor for the device if there is one, so a resolver passed later is
    /// ignored.
    /// </summary>
    public static ModbusServerDocumentEditorViewModel CreateViewModel(ModbusServerBase model, IMemoryTagResolver resolver)
    {
      if (!_viewModels.ContainsKey(model.DeviceId))
        _viewModels.Add(model.DeviceId, new ModbusServerDocumentEditorViewModel(model, resolver));

      return _viewModels[model.DeviceId];
    }

    #region Validation
    public IEnumerable<TableError<DataFormatErrors>> GetTableLevelErrors(ValidatedRow<DataFormatErrors> row)
    {
      TagAssociationViewModel affecedRow = row as TagAssociationViewModel;
      var errors = new List<TableError<DataFormatErrors>>();
      // A row whose name matches any other row is flagged; both rows get the error because each is
      // checked on its own.
      if (TagAssociations.Any(x => x != affecedRow && x.TagName == affecedRow.TagName))
      {
        errors.Add(new TableError<DataFormatErrors>
        {
          ErrorID = DataFormatErrors.TagAlreadyUsed,
          AffectedColumns = new []{nameof(TagAssociationViewModel.TagName)}
        });
      }

      foreach (TagAssociationViewModel otherRow in TagAssociations)
      {
        // One overlap error is added per overlapping row, so the same error can appear several
        // times.
        if (otherRow != affecedRow && HaveOverLap(otherRow, affecedRow))
        {
          errors.Add(new TableError<DataFormatErrors>
          {
            ErrorID = DataFormatErrors.AssociatedAreasOverlap,
            AffectedColumns = new[] { nameof(TagAssociationViewModel.StartingAddress)
            , nameof(TagAssociationViewModel.Count)
            , nameof(TagAssociationViewModel.BitOffset)
            }
          });
        }
      }

      return errors;
    }
    #endregion

    #region Event Handling
    private void HandleCollectionChangeTrackerChanged(object sender, EventArgs e)
    {
      // Any edit to the rows revalidates and, when all rows are valid, pushes the rows into the
      // model.
      OnChanged();
    }

    private void HandleDeviceServiceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.OldItems != null && e.OldItems.Contains(_model))
        OnModelRemoved();

    }

    private void HandleTagNameChanged(object sender, NameChangedEventArgs e)
    {
      // Posted rather than run inline, so validation happens on the editor's dispatcher after the
      // rename completes.
      _dispatcher.BeginInvoke(new Action(OnChanged));
    }

    private void HandleTagsChanged(object sender, TagsChangedEventArgs e)
    {
      // Keeps rename subscriptions in step with the tag set so added tags are watched and removed
      // ones released.
      if (e.Mode == ItemChangedMode.Added)
      {
        e.Tag.Handle.NameChanged += HandleTagNameChanged;
      }
      else if (e.Mode == ItemChangedMode.Removed)
      {
        e.Tag.Handle.NameChanged -= HandleTagNameChanged;
      }

      _dispatcher.BeginInvoke(new Action(OnChanged));
    }
    #endregion

    /// <summary>
    /// Two ranges overlap unless one ends at or before the other starts. Example: start 10 count 4
    /// covers 10 to 13, so a row at 14 does not overlap but one at 13 does.
    /// </summary>
    private bool HaveOverLap(TagAssociationViewModel row, TagAssociationViewModel otherRow)
    {
      if (row.IOType != otherRow.IOType)
      {
        return false;
      }

      if (row.StartingAddress + row.Count <= otherRow.StartingAddress)
      {
        return false;
      }

      if (otherRow.StartingAddress + otherRow.Count <= row.StartingAddress)
      {
        return false;
      }

      // Auto-format coils or discrete inputs at the same start conflict only on the same bit
      // offset, so several single bits can share one address.
      if (row.StartingAddress == otherRow.StartingAddress
          && row.Format == TagAssociationFormatType.Boolean && otherRow.Format == TagAssociationFormatType.Boolean)
      {
        if (row.IOType == ModbusIOType.Coils || row.IOType == ModbusIOType.DiscreteInputs)
        {
          return row.BitOffset == otherRow.BitOffset;
        }
      }

      return true;
    }

    #region Command Callbacks
    private void OnAddRow(object obj)
    {
      TagAssociations.Add(new TagAssociationViewModel(_resolver));
    }

    /// <summary>
    /// The warning shows only when rows exist, since existing mappings are the ones affected by a
    /// byte format change.
    /// </summary>
    private void OnByteFormatChanged()
    {
      if (TagAssociations.Any())
      {
        ByteFormatWarningVisible = true;
      }
    }

    private void OnChanged()
    {
      Validate();

      // The model keeps its last valid state while any row has errors.
      if (IsValid)
      {
        UpdateModel();
      }
    }

    private void OnClearByteFormat(object obj)
    {
      ByteFormatWarningVisible = false;
    }

    private void OnConnectionProperties(object obj)
    {
      // The cast assumes the model is a ModbusServer; IsTcpServer reflects the same check.
      ModbusTcpReconnectWindow window = new ModbusTcpReconnectWindow((ModbusServer)_model);
      if (window.ShowDialog() == true)
      {
        ((ModbusServer) _model).UpdateConnectionProperties(window.Settings.ServerAddress, window.Settings.Port, window.Settings.AdditionalSetting);
      }
    }

    private void OnDeleteRow(TagAssociationViewModel row)
    {
      TagAssociations.Remove(row);
    }

    /// <summary>
    /// Detaches every handler and drops the cached editor so the removed device is no longer kept
    /// alive; UpdateModel then does nothing.
    /// </summary>
    private void OnModelRemoved()
    {
      foreach (ITag tag in Host.Tags.Tags)
        tag.Handle.NameChanged -= HandleTagNameChanged;

      Host.Tags.TagsChanged -= HandleTagsChanged;

      if (_deviceService != null)
        _deviceService.CollectionChanged -= HandleDeviceServiceCollectionChanged;

      _viewModels.Remove(_model.DeviceId);
      _model = null;
    }
    private void UpdateModel()
    {
      if (_model == null)
      {
        return;
      }

      _model.ByteSwapping = ByteSwapping;
      _model.Endianness = Endianness;
      // Rows are matched to associations by tag name; associations with no matching row are
      // removed first. The list is copied because removal changes the collection.
      foreach (TagAssociation removedAssociation in _model.TagAssociations
        .Where(x => TagAssociations.All(y => y.TagName != x.TagName))
        .ToList())
      {
        _model.RemoveAssociation(removedAssociation);
      }

      foreach (TagAssociationViewModel associationViewModel in TagAssociations)
      {
        // SingleOrDefault throws if two associations share a name, which validation blocks before
        // this runs.
        TagAssociation association = _model.TagAssociations.SingleOrDefault(a => a.TagName == associationViewModel.TagName);
        if (association != null)
        {
          associationViewModel.UpdateModel(association);
        }
        else
        {
          association = new TagAssociation();
          associationViewModel.UpdateModel(association);
          _model.AddAssociation(association);
        }
      }
    }
    #endregion

    private void Validate()
    {
      foreach (TagAssociationViewModel row in TagAssociations)
      {
        row.Validate(this);
      }

      // Rows validate against this table, so duplicate and overlap checks cover the whole
      // collection.
      IsValid = TagAssociations.All(a => String.IsNullOrEmpty(a.ValidationErrors));
    }
  }

#if false // a repeat of Helpers.TableError (built), which the rows' validation takes
  public class TableError<TErrorID>
  {
    #region MyRegion
    public IEnumerable<string> AffectedColumns { get; set; }
    public TErrorID ErrorID { get; set; }
    #endregion
  }
#endif
}
