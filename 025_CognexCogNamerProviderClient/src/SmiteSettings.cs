/*
 * Holds user settings for System.Text.Json serialization. The constructor supplies defaults.
 */
using System.Text.Json.Serialization;
using Cognex.CogNamerProvider.Common;

namespace Cognex.CogNamerProvider.Client;

public class SmiteSettings
{
    private string _filename;
    private DiscoveryOptions _discoveryOptions;
    private string _themeId;
    private string _deviceFilter;
    private string _chipsFilter;

    /// <summary>
    /// Filename is never read from JSON, so after loading it stays null until set.
    /// </summary>
    [JsonIgnore]
    public string Filename { get => _filename; set => _filename = value; }
    public DiscoveryOptions DiscoveryOptions { get => _discoveryOptions; set => _discoveryOptions = value; }
    public string ThemeId { get => _themeId; set => _themeId = value; }
    public string DeviceFilter { get => _deviceFilter; set => _deviceFilter = value; }
    public string ChipsFilter { get => _chipsFilter; set => _chipsFilter = value; }

    /// <summary>
    /// System.Text.Json deserializes through this constructor, so properties missing from the JSON
    /// keep these defaults.
    /// </summary>
    public SmiteSettings()
    {
        DiscoveryOptions = new DiscoveryOptions();
        ThemeId = "v8m";
        DeviceFilter = "";
        ChipsFilter = "";
    }
}
