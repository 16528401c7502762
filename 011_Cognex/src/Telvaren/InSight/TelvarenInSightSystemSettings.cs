using System.Collections.Generic;

using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.InSight
{
  /// <summary>
  /// System-level settings for a TelvarenInSightSystem object.
  /// </summary>
  public class TelvarenInSightSystemSettings : TelvarenVisionSystemSettings
  {
    /// <summary>
    /// Always non-null for a new instance. The copy constructor dereferences this on the source
    /// object.
    /// </summary>
    public TelvarenTableConfiguration CustomViewTableConfiguration = new TelvarenTableConfiguration();

    public TelvarenFileLocation JobLoadLocationConfiguration;
 
    public TelvarenInSightSystemSettings() { }
    public TelvarenInSightSystemSettings(string key) : base(key) { }
    public TelvarenInSightSystemSettings(TelvarenInSightSystemSettings other)
      : base(other)
    {
      // could implement IClonable, but this is common enough to be worthwhile.
      CustomViewTableConfiguration = new TelvarenTableConfiguration(
        other.CustomViewTableConfiguration.TablePosition,
        other.CustomViewTableConfiguration.TableScale,
        other.CustomViewTableConfiguration.CellWidthScale,
        other.CustomViewTableConfiguration.CellHeightScale);
      // Each field is copied into a new object, so editing the copy never changes the source. If the
      // source's JobLoadLocationConfiguration is null, the copy's stays null.
      if (other.JobLoadLocationConfiguration != null)
      {
        JobLoadLocationConfiguration = new TelvarenFileLocation();
        JobLoadLocationConfiguration.Domain = other.JobLoadLocationConfiguration.Domain;
        JobLoadLocationConfiguration.UserName = other.JobLoadLocationConfiguration.UserName;
        JobLoadLocationConfiguration.Password = other.JobLoadLocationConfiguration.Password;
        JobLoadLocationConfiguration.NetworkPath = other.JobLoadLocationConfiguration.NetworkPath;
        JobLoadLocationConfiguration.UsbPath = other.JobLoadLocationConfiguration.UsbPath;
        JobLoadLocationConfiguration.Location = other.JobLoadLocationConfiguration.Location;
      }
    }
  }

  /// <summary>
  /// Settings that apply to all In-Sight systems as a group.
  /// </summary>
  [TelvarenSettingsStorageName("InSightSystemSettings")]
  public class TelvarenInSightAllSystemsSettings
  {
    private List<TelvarenInSightSystemSettings> _inSightSystems = new List<TelvarenInSightSystemSettings>();

    public List<TelvarenInSightSystemSettings> InSightSystems
    {
      get { return _inSightSystems; }
      // A null list is replaced with an empty one, so InSightSystems never returns null.
      set { _inSightSystems = value != null ? value : new List<TelvarenInSightSystemSettings>(); }
    }

    public TelvarenFileLocation _jobLoadLocationConfiguration = new TelvarenFileLocation();

    public TelvarenFileLocation JobLoadLocationConfiguration
    {
      get { return _jobLoadLocationConfiguration; }
      set { _jobLoadLocationConfiguration = value; }
    }

    public TelvarenInSightAllSystemsSettings()
    {
      // Initialize the file location fields so that serialization does not produce null warnings
      _jobLoadLocationConfiguration.Domain = "";
      _jobLoadLocationConfiguration.Location = TelvarenFileLocation.LocationType.LocalMachine;
      _jobLoadLocationConfiguration.NetworkPath = "";
      _jobLoadLocationConfiguration.UsbPath = "";
      _jobLoadLocationConfiguration.UserName = "";
      _jobLoadLocationConfiguration.Password = "";
    }

    /// <summary>
    /// Gets the settings with a given key.  If such settings object
    /// doesn't exist, a new one is returned.
    /// </summary>
    /// <param name="key">The key that identifies the specific system settings</param>
    /// <returns>The system settings object</returns>
    public TelvarenInSightSystemSettings GetSettings(string key)
    {
      // Keys are compared with ordinal string equality. The first match wins if duplicates exist.
      foreach (TelvarenInSightSystemSettings settings in _inSightSystems)
      {
        if (settings.Key == key)
          return settings;
      }

      // The new object is not added to the list. Call SetSettings to keep it.
      return new TelvarenInSightSystemSettings(key);
    }

    /// <summary>
    /// Stores a system's settings into an object
    /// </summary>
    /// <param name="settings">The settings to store</param>
    public void SetSettings(TelvarenInSightSystemSettings settings)
    {
      // The entry with the same key is replaced in place, keeping its position in the list.
      // Otherwise the settings are appended.
      for (int i = 0; i < _inSightSystems.Count; i++)
      {
        if (_inSightSystems[i].Key == settings.Key)
        {
          _inSightSystems[i] = settings;
          return;
        }
      }

      _inSightSystems.Add(settings);
    }
  }
}
