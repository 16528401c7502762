using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels.SLMP
{
  /// <summary>
  /// The SLMP settings page's fields, ranges and construction (the ranges those of the utilities' generation of this
  /// view model).
  /// </summary>
  public partial class SlmpSettingsViewModel
  {
    private readonly SlmpDeviceAddressingViewModel addressing;
    private readonly InclusiveRange<int> hostPortRange = new InclusiveRange<int>(0, 65535);
    private readonly InclusiveRange<int> timeoutRange = new InclusiveRange<int>(5, 30000);
    private readonly InclusiveRange<int> pollIntervalRange = new InclusiveRange<int>(5, 30000);
    private readonly InclusiveRange<int> networkNumberRange = new InclusiveRange<int>(0, 239);
    private readonly IEnumerable<SlmpDestinationModuleType> availableDestinationModules =
      Enum.GetValues(typeof(SlmpDestinationModuleType)).Cast<SlmpDestinationModuleType>().ToList();
    private readonly DelegateCommand resetToDefaultValuesCommand;

    public SlmpSettingsViewModel(FactoryProtocolsViewModel parent) : base(parent, FfpSettings.FfpType.Slmp)
    {
      addressing = new SlmpDeviceAddressingViewModel(this);
      resetToDefaultValuesCommand = new DelegateCommand(ResetToDefaultValues);
      // The fields get their values when the settings are loaded (the defaults when there are none).
      addressing.ValidationNeeded += OnAddressingValidationNeeded;
    }

    /// <summary>Shows a message of the addressing (a block that could not be loaded, devices reset) to the user.</summary>
    internal void AddMessage(CompletableViewModel message)
    {
      Broadcast(message);
    }
  }
}
