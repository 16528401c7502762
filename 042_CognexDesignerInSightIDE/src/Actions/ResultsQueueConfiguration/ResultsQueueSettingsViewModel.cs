/*
 * A dialog view model for choosing which inspection results (pass, fail, both or none) go into a
 * results queue, how large the queue is, and which spreadsheet cell supplies the result. The
 * constructor builds a ResultsQueueSettingsModel from the register, task and the editor
 * spreadsheet's parent tool block, then copies its current values into pending selections.
 * Changing the queue setting or the cell reruns validation, which updates Error and raises a
 * change for OkCommand. OK writes the pending values back to the model and completes with true.
 * Cancel completes with false and leaves the model untouched.
 */
namespace Cognex.Designer.InSight.IDE.Actions.ResultsQueueConfiguration
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Threading.Tasks;
  using System.Windows;
  using Cognex.Designer.InSight.IDE.Properties;
  using Cognex.Designer.Sequences.Internal;
  using Cognex.Designer.InSight.IDE;
  using Cognex.Documentation;
  using Cognex.Extensions;
  using Cognex.InSight;
  using Cognex.InSight.Controls.Display;
  using Cognex.InSight.Controls.ViewModels;
  using Cognex.Designer.UI.Utils;

  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "5 different ViewModels must be tied together.")]
  public class ResultsQueueSettingsViewModel : TopLevelViewModel
  {
     
    /// <summary>
    /// The editor's display, used only to open the cell picker in SelectCell_ButtonClicked.
    /// </summary>
    private readonly SolmetorInSightDisplay display;

    private readonly ResultsQueueSettingsModel model;

    

    /// <summary>
    /// The pending result cell, written to the model only on OK; SolmetorCellLocation.Invalid means
    /// no cell is chosen.
    /// </summary>
    private SolmetorCellLocation resultsCellAddress;

    private KeyValuePair<QueueSetting, string> selectedQueueSetting;
    private KeyValuePair<QueueSizeOption, string> selectedQueueSize;

    private List<KeyValuePair<QueueSetting, string>> queueSettingItems;
    private List<KeyValuePair<QueueSizeOption, string>> queueSizeItems;

    private readonly RelayCommand okCommand;

    private readonly RelayCommand cancelCommand;

    private readonly RelayCommand selectCellCommand;

    private ViewModelErrorState error;

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Several injected instances.")]
    public ResultsQueueSettingsViewModel(Cognex.Designer.Core.Internal.IRegister register, Cognex.Designer.Sequences.Internal.Task task, Cognex.Designer.InSight.IDE.SpreadsheetBlock.SpreadsheetEditor editor, SolmetorCellRange requestedRange = default)
    {
      // The order of these items matters: SetQueueSettings indexes this list with pass as bit 1
      // and fail as bit 2. Positions 0 to 3 must therefore stay Disabled, PassResults, FailResults
      // and PassAndFailResults.
      this.queueSettingItems = new List<KeyValuePair<QueueSetting, string>> 
      {
         new KeyValuePair<QueueSetting, string>(QueueSetting.Disabled, Resources.Disabled),
         new KeyValuePair<QueueSetting, string>(QueueSetting.PassResults, Resources.PassResults),
         new KeyValuePair<QueueSetting, string>(QueueSetting.FailResults, Resources.FailResults),
         new KeyValuePair<QueueSetting, string>(QueueSetting.PassAndFailResults, Resources.PassAndFailResults)
      };
      // Each option's underlying enum value is the queue size that is stored, and it is matched
      // back from the model in SetQueueSize.
      this.queueSizeItems = new List<KeyValuePair<QueueSizeOption, string>>
      {
         new KeyValuePair<QueueSizeOption, string>(QueueSizeOption.Automatic, Resources.QueueSize_Automatic),
         new KeyValuePair<QueueSizeOption, string>(QueueSizeOption.One, "1"),
         new KeyValuePair<QueueSizeOption, string>(QueueSizeOption.Three, "3"),
         new KeyValuePair<QueueSizeOption, string>(QueueSizeOption.Five, "5")
      };
      

      this.display = editor.Display;
      this.model = new ResultsQueueSettingsModel(register, task, editor.Spreadsheet.Parent as InSightToolBlock);

      // A requested range only pre-fills the cell when the model has no valid cell yet and the
      // requested location can be a result. For example, if the model already holds a valid cell,
      // that cell is kept and the requested range is ignored.
      if (!requestedRange.IsEmpty)
      {
        var location = this.model.ResultCellAddress;
        if (!location.IsValid && this.model.CanCellBeInspectionResult(requestedRange.Location))
        {
          this.SetResultCell(requestedRange.Location);
        }
        else
        {
          this.resultsCellAddress = this.model.ResultCellAddress;
        }
      }
      else
      {
        this.resultsCellAddress = this.model.ResultCellAddress;
      }

      // This must come after resultsCellAddress is set, because assigning SelectedQueueSettingItem
      // runs validation, and validation reads the cell to set the initial Error.
      this.SetQueueSettings(this.model.ResultsQueueSettings);
      this.SetQueueSize(this.model.ResultsQueueSettings.QueueSize);

      this.okCommand = new RelayCommand(this.ApplyChanges_ButtonClicked);
      this.selectCellCommand = new RelayCommand(this.SelectCell_ButtonClicked);
      this.cancelCommand = new RelayCommand(_ => this.Cancel_ButtonClicked());
    }

   

    public string Title
    {
      get
      {
        return Resources.Results_Queue_Settings;
      }
    }

  

    public List<KeyValuePair<QueueSetting, string>> QueueSettingItems
    {
      get
      {
        return this.queueSettingItems;
      }
      
      set
      {
        this.queueSettingItems = value;
      }
    }

    /// <summary>
    /// Each new selection revalidates, so switching from Disabled to a results mode with no cell
    /// raises the error at once.
    /// </summary>
    public KeyValuePair<QueueSetting, string> SelectedQueueSettingItem
    {
      get
      {
        return this.selectedQueueSetting;
      }

      set
      {
        this.selectedQueueSetting = value;
        this.ValidateSelectedResultCell();
      }
    }

    public List<KeyValuePair<QueueSizeOption, string>> QueueSizeItems
    {
      get
      {
        return this.queueSizeItems;
      }

      set
      {
        this.queueSizeItems = value;
      }
    }

    /// <summary>
    /// Changing the size triggers no validation, since any size is acceptable.
    /// </summary>
    public KeyValuePair<QueueSizeOption, string> SelectedQueueSizeItem
    {
      get
      {
        return this.selectedQueueSize;
      }

      set
      {
        this.selectedQueueSize = value;
      }
    }

    public RelayCommand OkCommand
    {
      get
      {
        return this.okCommand;
      }
    }

    public RelayCommand CancelCommand
    {
      get
      {
        return this.cancelCommand;
      }
    }

    public RelayCommand SelectCellCommand
    {
      get
      {
        return this.selectCellCommand;
      }
    }

    /// <summary>
    /// Returns an empty string rather than text for an invalid location, so the bound field shows
    /// blank when no cell is chosen.
    /// </summary>
    public string ResultCellAddress
    {
      get
      {
        if (this.resultsCellAddress.IsValid)
        {
          return this.resultsCellAddress.ToString();
        }
        else
        {
          return string.Empty;
        }
      }
    }

    /// <summary>
    /// PassAndFailResults counts as both pass and fail in this property and in AddFailResults.
    /// </summary>
    private bool AddPassResults
    {
      get
      {
        return this.SelectedQueueSettingItem.Key == QueueSetting.PassResults || this.SelectedQueueSettingItem.Key == QueueSetting.PassAndFailResults;
      }
    }

    private bool AddFailResults
    {
      get
      {
        return this.SelectedQueueSettingItem.Key == QueueSetting.FailResults || this.SelectedQueueSettingItem.Key == QueueSetting.PassAndFailResults;
      }
    }

    /// <summary>
    /// This works only because the QueueSizeOption values equal the sizes to store.
    /// </summary>
    private int NewQueueSize
    {
      get
      {
        return (int)this.SelectedQueueSizeItem.Key;
      }
    }

    private async void SelectCell_ButtonClicked(object o)
    {
      var location = this.resultsCellAddress;
      // The current cell is passed both as the starting range and as the location, so the picker
      // opens on the existing selection; when it is invalid, the picker starts from
      // SolmetorCellLocation.Invalid.
      var referenceRanges = await new PropertySheetDisplayProvider(this.display).ChooseCellReferences(new SolmetorCellRange(location), location, true, false);
      // A null or empty result clears the cell and validates again, so Error reports the missing
      // cell when a results mode is selected.
      if (referenceRanges != null && referenceRanges.Length != 0)
      {
        // Only the first returned range is checked and used.
        var canBeResult = this.model.CanCellBeInspectionResult(referenceRanges[0]);
        if (!canBeResult)
        {
          // The warning is awaited before the cell is cleared, so the dialog state changes only
          // after the user dismisses the message.
          var message = new InformationalViewModel();
          message.Heading = Resources.Warning;
          message.Message = Resources.SelectedCellCannotBeUsedAsWatchCell;
          await this.Broadcaster.BroadcastAndWaitForCompletion(message);
        }

        this.SetResultCell(canBeResult ? referenceRanges[0].Range.Location : SolmetorCellLocation.Invalid);
        this.ValidateSelectedResultCell();
      }
      else
      {
        this.SetResultCell(SolmetorCellLocation.Invalid);
        this.ValidateSelectedResultCell();
      }
    }

    private void SetQueueSettings(ResultsQueueSettings resultsQueueSettings)
    {
      // This builds an index from the two flags. For example, AddFailResults true and
      // AddPassResults false gives 2 | 0 = 2, which is FailResults; both true gives 3, which is
      // PassAndFailResults.
      this.SelectedQueueSettingItem = this.QueueSettingItems[(resultsQueueSettings.AddFailResults ? 2 : 0) | (resultsQueueSettings.AddPassResults ? 1 : 0)];
    }

    private void SetQueueSize(int queueSize)
    {
      // A stored size that matches no QueueSizeOption value falls back to the Automatic item.
      if (System.Enum.IsDefined(typeof(QueueSizeOption), queueSize))
      {
        this.SelectedQueueSizeItem = this.queueSizeItems.Find(item => item.Key == (QueueSizeOption)queueSize);
      }
      else
      {
        this.SelectedQueueSizeItem = this.queueSizeItems.Find(item => item.Key == QueueSizeOption.Automatic);
      }
    }
    /// <summary>
    /// This only stores the cell and notifies the bound address text. Callers run
    /// ValidateSelectedResultCell themselves when the error state must follow.
    /// </summary>
    private void SetResultCell(SolmetorCellLocation resultsCellAddress)
    {
      this.resultsCellAddress = resultsCellAddress;
      this.RaisePropertyChangedEvent(new PropertyChangedEventArgs("ResultCellAddress"));
    }

    public ViewModelErrorState Error
    {
      get
      {
        return this.error;
      }

      private set
      {
        this.error = value;
        this.RaisePropertyChangedEvent(new PropertyChangedEventArgs("Error"));
      }
    }

    private void ValidateSelectedResultCell()
    {
      // Every results mode needs a cell. Disabled clears the error even when no cell is chosen.
      switch (this.SelectedQueueSettingItem.Key)
      {
        case QueueSetting.PassResults:
        case QueueSetting.PassAndFailResults:
        case QueueSetting.FailResults:
          if (this.resultsCellAddress == SolmetorCellLocation.Invalid)
          {
            this.Error = new ViewModelErrorState(Resources.WatchCellMustBeNonEmpty, ErrorStateStatusLevel.Error);
          }
          else
          {
            this.Error = null;
          }

          break;
        default:
          this.Error = null;
          break;
      }

      // This signals OkCommand as changed so the bound button re-reads its state after each
      // validation.
      this.RaisePropertyChangedEvent(new PropertyChangedEventArgs("OkCommand"));
    }

    /// <summary>
    /// Nothing loads asynchronously, because the constructor already read all settings from the
    /// model.
    /// </summary>
    public override System.Threading.Tasks.Task InitializeAsync()
    {
      return ThreadingTaskHelpers.Completed;
    }

    private void Cancel_ButtonClicked()
    {
      // Completes without writing anything, so all pending selections are discarded.
      this.OnCompleted(false);
    }

    private void ApplyChanges_ButtonClicked(object o)
    {
      // These assignments copy the pending selections into the model. Until this point the model
      // is not changed by any edit in the dialog.
      this.model.ResultsQueueSettings.AddPassResults = this.AddPassResults;
      this.model.ResultsQueueSettings.AddFailResults = this.AddFailResults;
      this.model.ResultsQueueSettings.QueueSize = this.NewQueueSize;
      this.model.ResultCellAddress = this.resultsCellAddress;

      this.OnCompleted(true);
    }
  }
}
