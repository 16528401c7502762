/*
 * View model for the SLMP protocol page: it copies an SlmpSettings block into observable
 * properties, writes them back into a fresh SlmpSettings, and turns validation error ids into
 * per-property or general error entries. Most properties live in a property bag, each keyed by an
 * AppStrings.Get(id) string, and the validation switch uses the same ids so that an error lands on
 * the matching property. Any property change, and any validation request raised by Addressing,
 * calls NotifyValidationNeeded. The remote-station fields and ShouldConnectToRemoteStation depend
 * on each other, so their order of assignment matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels.SLMP
{
  public partial class SlmpSettingsViewModel : BaseFactoryProtocolViewModel
  {
    private static readonly IPAddress DefaultPlcAddress = IPAddress.Any;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnAfterPropertyChanged(string propertyName)
    {
      // Each bagged property change asks for a new validation pass, so the error list follows
      // every edit.
      this.NotifyValidationNeeded();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ValidateProtocolProperties(
      FfpValidation validationResult)
    {
      // The localized text is looked up once and reused by whichever case adds an error.
      string localizedErrorString = FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.SlmpSettingsError);
      switch (validationResult.SlmpSettingsError)
      {
        // Zero means no SLMP settings error, so no entry is added.
        case 0:
          break;

        case FfpValidation.SlmpSettingsErrorId.ErrWebServerPortRemoteStationWithSlmpTcpAddress:
          this.Errors.Add(AppStrings.Get(1572), localizedErrorString);
          break;

        case FfpValidation.SlmpSettingsErrorId.IpAddressCannotBeEmpty:
          this.Errors.Add(AppStrings.Get(4516), localizedErrorString);
          break;

        case FfpValidation.SlmpSettingsErrorId.HostPortOutOfRange:
          this.Errors.Add(AppStrings.Get(4496), localizedErrorString);
          break;

        case FfpValidation.SlmpSettingsErrorId.TimeUnitOutOfRange:
          this.Errors.Add(AppStrings.Get(4338), localizedErrorString);
          break;

        case FfpValidation.SlmpSettingsErrorId.PlcPortPollRateOutOfRange:
          this.Errors.Add(AppStrings.Get(4468), localizedErrorString);
          break;

        // This one error attaches the same message to three properties: NetworkNumber,
        // SelectedDestinationModule and PCNumber, matched by the keys their accessors use.
        case FfpValidation.SlmpSettingsErrorId.PcNumberCannotBeInTheReserveRange:
          this.Errors.Add(AppStrings.Get(4364), localizedErrorString);
          this.Errors.Add(AppStrings.Get(4394), localizedErrorString);
          this.Errors.Add(AppStrings.Get(4448), localizedErrorString);
          break;

        // Uses the same key as the empty-address case, so both errors show on PlcAddress.
        case FfpValidation.SlmpSettingsErrorId.InvalidHostAddress:
          this.Errors.Add(AppStrings.Get(4516), localizedErrorString);
          break;

        // Error ids with no property mapping become general errors.
        default:
          this.Errors.AddGeneralError(localizedErrorString);
          break;
      }
      // The mapped-block error is checked apart from the SLMP error, so a single validation result
      // can add entries from both.
      string mappedBlockErrorString = FfpValidationErrorStrings.GetLocalizedErrorString(validationResult.MappedBlockError);
      if (validationResult.MappedBlockError != 0)
        this.Errors.AddGeneralError(mappedBlockErrorString);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LoadSettings(FfpSettings settings)
    {
      if (settings == null)
      {
        // A null settings object falls back to the same defaults the reset command applies.
        this.ResetToDefaultValuesCommand.Invoke();
      }
      else
      {
        SlmpSettings smlpSettings = settings.SlmpSettings;
        // First throws InvalidOperationException when no available configuration has an Id equal
        // to PlcType.
        this.Addressing.SelectedConfiguration = this.Addressing.AvailableConfigurations.First<ControllerConfiguration>((Func<ControllerConfiguration, bool>) (c => c.Id == smlpSettings.PlcType));
        this.PollInterval = smlpSettings.PollrateMs;
        this.TimeoutInMs = smlpSettings.TimeoutMs;
        this.PlcAddress = smlpSettings.PlcAddress.IpAddress;
        this.HostPort = smlpSettings.PlcAddress.Port;
        SlmpSettings.RemoteStationAddress remoteAddress = smlpSettings.RemoteAddress;
        // With no remote address, the remote-station properties keep their current values, and the
        // next line judges local or remote from those values.
        if (remoteAddress != null)
        {
          this.SelectedDestinationModule = (SlmpDestinationModuleType) remoteAddress.ModuleIo;
          this.NetworkNumber = remoteAddress.NetworkId;
          this.PCNumber = remoteAddress.StationId;
        }
        // Remote mode is inferred, not stored. Example: PCNumber 255, NetworkNumber 0 and module
        // LocalStation count as local, so this is set to false. Any other mix sets it to true.
        this.ShouldConnectToRemoteStation = !this.IsLocalStationAddress();
        // Mapped blocks are loaded last, after the PLC type has been chosen on Addressing.
        this.Addressing.LoadMappedBlocks(settings.SlmpSettings.MappedBlockList);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void StoreSettings(FfpSettings settings)
    {
      // The whole SlmpSettings block on the target is replaced by a new object, not merged.
      settings.ProtocolType = FfpSettings.FfpType.Slmp;
      FfpSettings ffpSettings = settings;
      SlmpSettings slmpSettings = new SlmpSettings();
      slmpSettings.PlcType = this.Addressing.SelectedConfiguration.Id;
      slmpSettings.PollrateMs = this.PollInterval;
      slmpSettings.TimeoutMs = this.TimeoutInMs;
      SlmpSettings slmpSettings2 = slmpSettings;
      SlmpSettings.TargetAddress targetAddress1 = new SlmpSettings.TargetAddress();
      targetAddress1.IpAddress = this.PlcAddress;
      targetAddress1.Family = 2;
      targetAddress1.Port = this.HostPort;
      SlmpSettings.TargetAddress targetAddress2 = targetAddress1;
      slmpSettings2.PlcAddress = targetAddress2;
      SlmpSettings slmpSettings3 = slmpSettings;
      SlmpSettings.RemoteStationAddress remoteStationAddress = new SlmpSettings.RemoteStationAddress();
      remoteStationAddress.ModuleIo = (int) this.SelectedDestinationModule;
      // The destination station id is always written as 0. LoadSettings never reads it back.
      remoteStationAddress.DestinationStationId = 0;
      remoteStationAddress.NetworkId = this.NetworkNumber;
      remoteStationAddress.StationId = this.PCNumber;
      SlmpSettings.RemoteStationAddress remoteStationAddress1 = remoteStationAddress;
      // The remote address is written even in local mode. In that case it holds the local-station
      // values that ResetRemoteStation sets.
      slmpSettings3.RemoteAddress = remoteStationAddress1;
      slmpSettings.MappedBlockList = this.Addressing.GetMappedBlocks();
      ffpSettings.SlmpSettings = slmpSettings;
    }

    public SlmpDeviceAddressingViewModel Addressing
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.addressing;
    }

    public IPAddress PlcAddress
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetBaggedField<IPAddress>(AppStrings.Get(4516));
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetBaggedField<IPAddress>(value, true, AppStrings.Get(4516));
    }

    public int HostPort
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetBaggedField<int>(AppStrings.Get(4496));
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // The value goes through HostPortRange.Clamp before it is stored, and validation uses the
        // same key.
        int num = this.HostPortRange.Clamp(value);
        this.SetBaggedField<int>(num, true, AppStrings.Get(4496));
      }
    }

    /// <summary>
    /// Resets controller type, port, timeout, poll rate, PLC address and remote-station fields. The
    /// mapped block list is left alone.
    /// </summary>
    private void ResetToDefaultValues()
    {
      this.Addressing.SelectedConfiguration = AvailableControllerConfigurations.IQ_RQL;
      // This assignment goes through the HostPort setter, so it is clamped like any other value.
      this.HostPort = 12288;
      this.TimeoutInMs = 1000;
      this.PollInterval = 1000;
      this.PlcAddress = SlmpSettingsViewModel.DefaultPlcAddress;
      this.ShouldConnectToRemoteStation = false;
      this.ResetRemoteStation();
    }

    public InclusiveRange<int> HostPortRange
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.hostPortRange;
    }

    public bool ShouldConnectToRemoteStation
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetBaggedField<bool>(AppStrings.Get(4540));
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // The reset runs only when SetBaggedField returns true and the new value is false. Turning
        // remote mode off restores the local-station values. Turning it on keeps the values
        // already entered.
        if (!this.SetBaggedField<bool>(value, true, AppStrings.Get(4540)) || value)
          return;
        this.ResetRemoteStation();
      }
    }

    public int TimeoutInMs
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetBaggedField<int>(AppStrings.Get(4338));
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetBaggedField<int>(value, true, AppStrings.Get(4338));
    }

    public InclusiveRange<int> TimeoutRange
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.timeoutRange;
    }

    public int PollInterval
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetBaggedField<int>(AppStrings.Get(4468));
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetBaggedField<int>(value, true, AppStrings.Get(4468));
    }

    public InclusiveRange<int> PoolIntervalRange
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.pollIntervalRange;
    }

    private bool IsLocalStationAddress()
    {
      // The local-station pattern is PC number 255 (byte.MaxValue), network 0 and the LocalStation
      // module. ResetRemoteStation writes exactly these values.
      return (int) this.PCNumber == (int) byte.MaxValue && this.NetworkNumber == 0 && this.SelectedDestinationModule == SlmpDestinationModuleType.LocalStation;
    }

    private void ResetRemoteStation()
    {
      // Each of these assignments goes through a bagged setter, so each one can trigger
      // validation.
      this.PCNumber = byte.MaxValue;
      this.NetworkNumber = 0;
      this.SelectedDestinationModule = SlmpDestinationModuleType.LocalStation;
    }

    public int NetworkNumber
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetBaggedField<int>(AppStrings.Get(4364));
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetBaggedField<int>(value, true, AppStrings.Get(4364));
    }

    public InclusiveRange<int> NetworkNumberRange
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.networkNumberRange;
    }

    public byte PCNumber
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetBaggedField<byte>(AppStrings.Get(4448));
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetBaggedField<byte>(value, true, AppStrings.Get(4448));
    }

    public SlmpDestinationModuleType SelectedDestinationModule
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetBaggedField<SlmpDestinationModuleType>(AppStrings.Get(4394));
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetBaggedField<SlmpDestinationModuleType>(value, true, AppStrings.Get(4394));
    }

    public IEnumerable<SlmpDestinationModuleType> AvailableDestinationModules
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.availableDestinationModules;
    }

    public DelegateCommand ResetToDefaultValuesCommand
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.resetToDefaultValuesCommand;
    }

    /// <summary>
    /// Forwards a validation request from the addressing view model into this view model's own
    /// validation pass.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnAddressingValidationNeeded(object sender, EventArgs e) => this.NotifyValidationNeeded();
  }
}
