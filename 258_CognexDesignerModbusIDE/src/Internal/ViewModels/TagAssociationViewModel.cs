/*
 * Holds the editable state of one row that links a tag to a Modbus data area (I/O type, starting
 * address, bit offset, count, format) and checks that row for errors. The constructors copy values
 * from an existing association or use defaults, then derive the count and bit-offset editability
 * from the format and I/O type. Changing Format or IOType re-derives that state before the change
 * is announced. ApplyTo writes the row back into an association and makes it the tracked model,
 * whose rename events keep TagName in sync. Validation lists every row-level error, and the
 * overrides give each error a rank and a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.Modbus.Internal.Helpers;
using Cognex.Designer.Modbus.IDE.Internal.Helpers;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using TableValidation;
using TagFormatting;

namespace Cognex.Designer.Modbus.IDE.Internal.ViewModels
{
  public partial class TagAssociationViewModel : ValidatedRow<DataFormatErrors>
  {
    /// <summary>
    /// Highest starting address allowed; the row checks also use it to cap the end of the data area
    /// at 65535.
    /// </summary>
    private const int c_maximumAddress = 65534;

    private static readonly ILogger s_log = LogManager.GetLogger<TagAssociationViewModel>();
    private readonly IMemoryTagResolver m_resolver;
    private bool m_bitOffsetEditable;
    private int m_bitOffset;
    private int m_count = 1;
    private bool m_countFixed;
    private ICommand m_downloadCommand;
    private TagAssociationFormatType m_format;
    private ModbusIOType m_IOType;
    private TagAssociation m_model;
    private ICommand m_newTagCommand;
    private int m_startingAddress;
    private string m_tagName;
    private ICommand m_uploadCommand;

    /// <summary>
    /// A new row starts as InputStatus with Unsigned16, and RefreshState then replaces the default
    /// count of 1 when that format is supported.
    /// </summary>
    public TagAssociationViewModel(IMemoryTagResolver resolver)
    {
      m_IOType = ModbusIOType.InputStatus;
      m_format = TagAssociationFormatType.Unsigned16;
      m_resolver = resolver;
      RefreshState();
    }

    /// <summary>
    /// Model is assigned before RefreshState, so the rename subscription exists from the start;
    /// RefreshState may then overwrite the count copied from the model with the count derived from
    /// the format.
    /// </summary>
    public TagAssociationViewModel(TagAssociation model, IMemoryTagResolver resolver)
    {
      m_IOType = model.IOType;
      m_startingAddress = model.StartingAddress;
      m_format = model.Format;
      m_bitOffset = model.BitOffset;
      m_count = model.Count;
      m_tagName = model.TagName;
      Model = model;
      m_resolver = resolver;
      RefreshState();
    }

    /// <summary>
    /// Each setter returns early on an equal value, so no change notification is raised when
    /// nothing changed.
    /// </summary>
    public int BitOffset
    {
      get
      {
        return m_bitOffset;
      }
      set
      {
        if (m_bitOffset == value)
          return;
        m_bitOffset = value;
        OnPropertyChanged(() => BitOffset);
      }
    }

    public bool BitOffsetEditable
    {
      get
      {
        return m_bitOffsetEditable;
      }
      private set
      {
        if (m_bitOffsetEditable == value)
          return;
        m_bitOffsetEditable = value;
        OnPropertyChanged(() => BitOffsetEditable);
      }
    }

    /// <summary>
    /// Set by the user, or by UpdateCount whenever the format is supported, which overrides any
    /// earlier value.
    /// </summary>
    public int Count
    {
      get
      {
        return m_count;
      }
      set
      {
        if (m_count == value)
          return;
        m_count = value;
        OnPropertyChanged(() => Count);
      }
    }

    /// <summary>
    /// True exactly when the current format is supported, which is when UpdateCount sets Count from
    /// the format.
    /// </summary>
    public bool CountFixed
    {
      get
      {
        return m_countFixed;
      }
      private set
      {
        if (m_countFixed == value)
          return;
        m_countFixed = value;
        OnPropertyChanged(() => CountFixed);
      }
    }

    public ICommand DownloadCommand
    {
      get
      {
        // The command is created on first access and reused afterwards; with no model it does
        // nothing.
        return m_downloadCommand ?? (m_downloadCommand = new RelayCommand(
          o =>
          {
            if (m_model == null || !m_model.UpdateDeviceFromTag())
              return;
            s_log.Info(String.Format("Can't find tag {0}", TagName));
          }));
      }
    }

    public TagAssociationFormatType Format
    {
      get
      {
        return m_format;
      }
      set
      {
        if (m_format == value)
          return;
        m_format = value;
        // Derived state is refreshed before the Format change is raised, so Count and the
        // editability flags are already current when listeners see it.
        UpdateState();
        OnPropertyChanged(() => Format);
      }
    }

    public ModbusIOType IOType
    {
      get
      {
        return m_IOType;
      }
      set
      {
        if (m_IOType == value)
          return;
        m_IOType = value;
        // Only bit-offset editability depends on the I/O type; Count is left unchanged here.
        UpdateStateIO();
        OnPropertyChanged(() => IOType);
      }
    }

    public bool NameValid
    {
      get
      {
        // True when any tag known to the host has a handle name equal to TagName; a name matching
        // no tag gives false.
        return ((ITagManager)Host.Tags).Tags.Any(t => t.Handle.Name == TagName);
      }
    }

    public ICommand NewTagCommand
    {
      get { return m_newTagCommand ?? (m_newTagCommand = new RelayCommand(this.NewTagAction)); }
    }

    public int StartingAddress
    {
      get
      {
        return m_startingAddress;
      }
      set
      {
        if (m_startingAddress == value)
          return;
        m_startingAddress = value;
        OnPropertyChanged(() => StartingAddress);
      }
    }

    public string TagName
    {
      get
      {
        return m_tagName;
      }
      set
      {
        if (m_tagName == value)
          return;
        m_tagName = value;
        OnPropertyChanged(() => TagName);
      }
    }

    public ICommand UploadCommand
    {
      get
      {
        // Mirrors DownloadCommand, with the transfer going from the device to the tag.
        return m_uploadCommand ?? (m_uploadCommand = new RelayCommand(
          a =>
          {
            if (m_model == null || !m_model.UpdateTagFromDevice())
              return;
            s_log.Info(String.Format("Can't find tag {0}", TagName));
          }));
      }
    }

    /// <summary>
    ///   Fill the specified TagAssociation with the current data.
    /// </summary>
    /// <param name="assoc"> The TagAssociation to fill. </param>
    internal void ApplyTo(TagAssociation assoc)
    {
      assoc.TagName = TagName;
      assoc.IOType = IOType;
      assoc.StartingAddress = StartingAddress;
      assoc.BitOffset = BitOffset;
      assoc.Count = Count;
      assoc.Format = Format;
      // The filled association becomes the tracked model, which moves the rename subscription onto
      // it.
      Model = assoc;
    }

    internal override void Validate(ITableValidator<DataFormatErrors> tableValidator)
    {
      base.Validate(tableValidator);
      // NameValid is a computed property, so a change is raised after validation to make bindings
      // read it again.
      OnPropertyChanged(() => NameValid);
    }

    /// <inheritdoc/>
    protected override int GerPriority(DataFormatErrors errorID)
    {
      // Gives each error a fixed rank from 0 (NoSuchTag) to 6 (format not allowed for the I/O
      // type); any other value throws.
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
      }

      throw new NotSupportedException();
    }

    /// <inheritdoc/>
    protected override string GetMessage(DataFormatErrors errorID)
    {
      // Any error without a message here throws NotSupportedException.
      switch (errorID)
      {
        case DataFormatErrors.AddressOutOfBounds:
          return StringsCurrent.Get(828); /* Address must be between %1 and %2 inclusive. */

        case DataFormatErrors.AssociatedAreasOverlap:
          return StringsCurrent.Get(829); /* The associated data areas overlap. */

        case DataFormatErrors.DataFormatNotSupporterForIOType:
          return StringsCurrent.Get(830); /* The data format %1 can't be used with I/O Type %2. */

        case DataFormatErrors.NoSuchTag:
          return StringsCurrent.Get(831); /* Tag '%1' is not defined. */

        case DataFormatErrors.TagAlreadyUsed:
          return StringsCurrent.Get(832); /* Tag '%1' is defined more than one time. */

        case DataFormatErrors.UnitCountTooLarge:
          return StringsCurrent.Get(833); /* The total number of addresses must not exceed 65536 (maximum address %1). */

        case DataFormatErrors.InvalidUnitCount:
          return StringsCurrent.Get(834); /* The associated data area length must be equal to or greater than 1. */
      }

      throw new NotSupportedException();
    }

    /// <inheritdoc/>
    protected override IEnumerable<TableError<DataFormatErrors>> GetRowLevelErrors()
    {
      // Every check runs, so one row can report several errors at once; for example, Count 0 at
      // address 70000 gives both AddressOutOfBounds and InvalidUnitCount.
      List<TableError<DataFormatErrors>> errors = new List<TableError<DataFormatErrors>>();

      if (StartingAddress < 0 || StartingAddress > c_maximumAddress)
      {
        errors.Add(new TableError<DataFormatErrors>
        {
          ErrorID = DataFormatErrors.AddressOutOfBounds,
          AffectedColumns = new[] { "StartingAddress" }
        });
      }

      // Register I/O types accept only Bit and Signed16; for example, InputRegister with
      // Unsigned16 is flagged on both the IOType and Format columns.
      if (IOType == ModbusIOType.InputRegister || IOType == ModbusIOType.OutputRegister)
      {
        if (Format != TagAssociationFormatType.Bit && Format != TagAssociationFormatType.Signed16)
        {
          errors.Add(new TableError<DataFormatErrors>
          {
            ErrorID = DataFormatErrors.DataFormatNotSupporterForIOType,
            AffectedColumns = new[] { "IOType", "Format" }
          });
        }
      }
      else if (Format == TagAssociationFormatType.Signed16)
      {
        errors.Add(new TableError<DataFormatErrors>
        {
          ErrorID = DataFormatErrors.DataFormatNotSupporterForIOType,
          AffectedColumns = new[] { "IOType", "Format" }
        });
      }

      if (!NameValid)
      {
        errors.Add(new TableError<DataFormatErrors> { ErrorID = DataFormatErrors.NoSuchTag, AffectedColumns = new[] { "TagName" } });
      }

      // The area must end by address 65535; for example, start 65530 with Count 8 gives 65538,
      // which is greater than 65535 and is flagged.
      if (StartingAddress + Count > c_maximumAddress + 1)
      {
        errors.Add(new TableError<DataFormatErrors>
        {
          ErrorID = DataFormatErrors.UnitCountTooLarge,
          AffectedColumns = new[] { "StartingAddress", "Count" }
        });
      }

      if (Count < 1)
      {
        errors.Add(new TableError<DataFormatErrors>
        {
          ErrorID = DataFormatErrors.InvalidUnitCount,
          AffectedColumns = new[] { "Count" }
        });
      }

      return errors;
    }

    /// <summary>
    ///   Indicate whether the BitOffset attribute is editable.
    /// </summary>
    /// <returns> True if the BitOffset attribute is editable, false otherwise. </returns>
    private bool IsBitOffsetEditable()
    {
      // Editable only for the Bit format with InputStatus or OutputCoil; any other combination
      // gives false.
      if (Format == TagAssociationFormatType.Bit)
      {
        if (IOType == ModbusIOType.InputStatus)
          return true;

        if (IOType == ModbusIOType.OutputCoil)
          return true;

        return false;
      }

      return false;
    }

    /// <summary>
    ///   Handle renaming of the tag.
    /// </summary>
    /// <param name="sender"> The sender of the event. </param>
    /// <param name="e"> The information about the event. </param>
    /// <remarks>
    ///   Used to keep the name in the grid in sync with the underlying tag.
    /// </remarks>
    void OnTagRename(object sender, NameChangedEventArgs e)
    {
      // Keeps the row's name equal to the tracked model's new tag name after a rename.
      TagName = e.CurrentName;
    }

    private void UpdateState()
    {
      RefreshState();
    }

    private void UpdateStateIO()
    {
      UpdateBitOffsetEditable();
    }

    /// <summary>
    /// UpdateCount runs first because it may change Count and sets both flags from the current
    /// format.
    /// </summary>
    private void RefreshState()
    {
      UpdateCount();
      UpdateBitOffsetEditable();
    }

    private void UpdateCount()
    {
      // For unsupported formats Count keeps its current value and CountFixed becomes false.
      if (TagFormatExtensions.IsSupportedFormat(Format))
        Count = TagFormatExtensions.GetByteCount(Format);

      BitOffsetEditable = IsBitOffsetEditable();
      CountFixed = TagFormatExtensions.IsSupportedFormat(Format);
    }

    private void UpdateBitOffsetEditable()
    {
      BitOffsetEditable = IsBitOffsetEditable();
    }

    private TagAssociation Model
    {
      get
      {
        return m_model;
      }
      set
      {
        // Assigning the same instance again returns early, so the handler is not subscribed twice.
        if (m_model == value)
          return;

        if (m_model != null)
        {
          // Detaching the old model stops its later renames from changing this row.
          m_model.TagRenamed -= OnTagRename;
        }

        if (value != null)
        {
          value.TagRenamed += OnTagRename;
        }

        m_model = value;
      }
    }
  }
}
