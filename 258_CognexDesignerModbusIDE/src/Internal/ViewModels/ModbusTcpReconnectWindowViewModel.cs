/*
 * Holds editable connection settings for a Modbus TCP reconnect dialog. Each constructor copies
 * the address, port, name and one device-specific integer from a ModbusServer or a ModbusClient.
 * It also sets labels and bounds so one view can show either device: a unit id bounded 1 to 247
 * for a server, or a request timeout bounded 1 to int.MaxValue for a client. Each property
 * notifies only when its value actually changes, and nothing here writes back to the device.
 */
using System.Windows.Input;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Modbus.IDE.Internal.Documents;
using Cognex.Designer.Modbus.Internal.Devices;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Modbus.IDE.Internal.ViewModels
{
  public class ModbusTcpReconnectWindowViewModel : NotificationObject
  {
    private ICommand _acceptCommand;
    /// <summary>
    /// Holds the unit id or the request timeout, depending on which constructor ran.
    /// </summary>
    private int _additionalSetting;
    /// <summary>
    /// The bounds are for the view to apply to AdditionalSetting, and they are fixed by the
    /// constructor.
    /// </summary>
    private int _additionalSettingMax;
    private int _additionalSettingMin;
    private string _additionalSettingName;
    /// <summary>
    /// Label for the address field, which differs between server and client.
    /// </summary>
    private string _addressPropertyName;
    private ICommand _cancelCommand;
    private string _deviceName;
    private int _port;
    private string _serverAddress;

    /// <summary>
    /// Values are assigned through the property setters, so each one raises a change notification
    /// during construction.
    /// </summary>
    public ModbusTcpReconnectWindowViewModel(ModbusServer model)
    {
      ServerAddress = model.ServerAddress;
      Port = model.Port;
      AdditionalSetting = model.UnitId;
      DeviceName = model.Name;
      AddressPropertyName = "Server IP Address";
      AdditionalSettingName = "Unit Id";
      AdditionalSettingMin = 1;
      // 247 is the top of the Modbus unit id range.
      AdditionalSettingMax = 247;
    }

    public ModbusTcpReconnectWindowViewModel(ModbusClient model)
    {
      ServerAddress = model.ServerAddress;
      Port = model.Port;
      // The request timeout fills the shared integer slot, so the same view can edit it.
      AdditionalSetting = model.RequestTimeout;
      DeviceName = model.Name;
      AddressPropertyName = "Server Address";
      AdditionalSettingName = "Request Timeout";
      AdditionalSettingMin = 1;
      AdditionalSettingMax = int.MaxValue;
    }

    public ICommand AcceptCommand
    {
      // Built once on first access; the parameter must be the dialog window.
      get { return _acceptCommand ?? (_acceptCommand = new RelayCommand<ModbusTcpReconnectWindow>(OnAccept)); }
    }

    public int AdditionalSetting
    {
      get { return _additionalSetting; }
      set
      {
        // An equal value returns early, so a binding round trip raises no redundant notification.
        if (_additionalSetting == value)
        {
          return;
        }

        _additionalSetting = value;
        OnPropertyChanged(() => AdditionalSetting);
      }
    }

    public int AdditionalSettingMax
    {
      get { return _additionalSettingMax; }
      // A private setter, so the bounds and labels come only from the constructor.
      private set
      {
        if (_additionalSettingMax == value)
        {
          return;
        }

        _additionalSettingMax = value;
        OnPropertyChanged(() => AdditionalSettingMax);
      }
    }

    public int AdditionalSettingMin
    {
      get { return _additionalSettingMin; }
      private set
      {
        if (_additionalSettingMin == value)
        {
          return;
        }

        _additionalSettingMin = value;
        OnPropertyChanged(() => AdditionalSettingMin);
      }
    }

    public string AdditionalSettingName
    {
      get { return _additionalSettingName; }
      private set
      {
        if (_additionalSettingName == value)
        {
          return;
        }

        _additionalSettingName = value;
        OnPropertyChanged(() => AdditionalSettingName);
      }
    }

    public string AddressPropertyName
    {
      get { return _addressPropertyName; }
      private set
      {
        if (_addressPropertyName == value)
        {
          return;
        }

        _addressPropertyName = value;
        OnPropertyChanged(() => AddressPropertyName);
      }
    }

    public ICommand CancelCommand
    {
      get { return _cancelCommand ?? (_cancelCommand = new RelayCommand<ModbusTcpReconnectWindow>(OnCancel)); }
    }

    public string DeviceName
    {
      get { return _deviceName; }
      set
      {
        if (_deviceName == value)
        {
          return;
        }

        _deviceName = value;
        OnPropertyChanged(() => DeviceName);
      }
    }

    public int Port
    {
      get { return _port; }
      set
      {
        if (_port == value)
        {
          return;
        }

        _port = value;
        OnPropertyChanged(() => Port);
      }
    }

    public string ServerAddress
    {
      get { return _serverAddress; }
      set
      {
        if (_serverAddress == value)
        {
          return;
        }

        _serverAddress = value;
        OnPropertyChanged(() => ServerAddress);
      }
    }

    private void OnAccept(ModbusTcpReconnectWindow window)
    {
      // Setting DialogResult closes a window opened with ShowDialog, which then returns true.
      window.DialogResult = true;
    }

    private void OnCancel(ModbusTcpReconnectWindow window)
    {
      // A false result closes the dialog, and its caller can treat it as cancelled.
      window.DialogResult = false;
    }
  }
}
