/*
 * Combines a garbage-collection settings editor and a core assignment editor into one settings
 * page with a single apply and cancel pair. Apply runs each child's apply command in turn and is
 * enabled only when both children can apply. Cancel passes the task settings model to the GC child
 * and runs the core assignment child's own cancel. Validation reports the Error text of whichever
 * child property is being checked.
 */
using System;
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
  [Export(typeof(PerformanceSettingsViewModel))]
  internal class PerformanceSettingsViewModel : ViewModelBase<TaskSettings>, IApplyCancelCommands
  {
    private readonly ILogger _log;
    private CoreAssignmentViewModel _coreAssignmentSettings;
    private GcSettingsViewModel _gcSettings;
    private readonly ICommand _applyCommand;
    private readonly ICommand _cancelCommand;

    /// <summary>
    /// Works only in design mode, where it fills both children with default instances; at runtime
    /// it throws, so real instances must come from the importing constructor.
    /// </summary>
    public PerformanceSettingsViewModel()
    {
      _log = LogManager.GetLogger(nameof(PerformanceSettingsViewModel));

      if (WpfApplication.IsInDesignMode())
      {
        GcSettings = new GcSettingsViewModel();
        CoreAssignmentSettings = new CoreAssignmentViewModel();
      }
      else
      {
        throw new NotSupportedException("this ctor is NOT runtime supported.");
      }
    }

    [ImportingConstructor]
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public PerformanceSettingsViewModel(IRegister register)
    {
      _log = LogManager.GetLogger(nameof(PerformanceSettingsViewModel));
      GcSettings = new GcSettingsViewModel();
      CoreAssignmentSettings = new CoreAssignmentViewModel(register);

      // A failure in either child's apply is logged at debug level and shown as an error box
      // rather than propagated; if the GC apply throws, the core assignment apply does not run.
      _applyCommand = new RelayCommand(a =>
      {
        try
        {
          UpdateModel(false);
        }
        catch (Exception ex)
        {
          _log.DebugException("Error while updating performance settings model", ex);
          MessageBoxHelper.ShowError(Resources.UnableToApplyPerformanceSettingsChanges, Resources.Error);
        }
      },
      a => GcSettings.ApplyCommand.CanExecute(a) && CoreAssignmentSettings.ApplyCommand.CanExecute(a));
      // Cancel is always enabled and simply reloads both children.
      _cancelCommand = new RelayCommand(a => RefreshFromModel(), a => true);
    }

    public CoreAssignmentViewModel CoreAssignmentSettings
    {
      get
      {
        return _coreAssignmentSettings;
      }
      set
      {
        SetBackingField(ref _coreAssignmentSettings, value);
      }
    }

    public GcSettingsViewModel GcSettings
    {
      get
      {
        return _gcSettings;
      }
      set
      {
        SetBackingField(ref _gcSettings, value);
      }
    }
    public override void RefreshFromModel()
    {
      // Only the GC child receives the model; the core assignment child resets itself through its
      // own cancel command.
      GcSettings.SetModel(Model);
      CoreAssignmentSettings.CancelCommand.Execute(null);
    }

    /// <summary>
    /// GC settings are applied before core assignment, and the same Model reference is returned.
    /// </summary>
    public override TaskSettings UpdateModel(bool updateOrCreate = true)
    {
      GcSettings.ApplyCommand.Execute(null);
      CoreAssignmentSettings.ApplyCommand.Execute(null);
      return Model;
    }

    /// <summary>
    /// Any other property name leaves the error null, so it counts as valid.
    /// </summary>
    protected override bool ValidateProperty(string propertyName, out string errorMessage)
    {
      errorMessage = null;
      if (propertyName == nameof(GcSettings))
      {
        errorMessage = GcSettings.Error;
      }

      if (propertyName == nameof(CoreAssignmentSettings))
      {
        errorMessage = CoreAssignmentSettings.Error;
      }

      return string.IsNullOrEmpty(errorMessage);
    }

    public ICommand ApplyCommand
    {
      get
      {
        return _applyCommand;
      }
    }

    public ICommand CancelCommand
    {
      get
      {
        return _cancelCommand;
      }
    }
  }
}
