using Newtonsoft.Json;
using CVX = Cognex.InSight.Sensor;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Provides access to the "system/config/model" system resource.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class SolmetorModelConfig
  {
    public const string Path = "config/model";
    public const string RequestedModelStringName = "requestedModelString";

    /// <summary>
    /// Returns true if the new interface is available.
    /// </summary>
    [JsonProperty("enabled")]
    public bool IsEnabled { get; set; }

    /// <summary>
    /// Gets an array of available models.
    /// </summary>
    [JsonProperty("availableModels")]
    public SolmetorModelConfigDescriptor[] AvailableModels { get; set; }

    /// <summary>
    /// Gets the configuration of the sensor at boot time.
    /// </summary>
    [JsonProperty("modelAtBoot")]
    public SolmetorModelConfigDescriptor ModelAtBoot { get; set; }

    /// <summary>
    /// Gets an array of models that are compatible with the current
    /// boot configuration. Note, this is not the list of models
    /// in the sales model group, which is stored elsewhere.
    /// </summary>
    [JsonProperty("modelsInGroup")]
    public SolmetorModelConfigDescriptor[] ModelsInGroup { get; set; }

    /// <summary>
    /// Gets or sets the requested model - putting this value does not
    /// invalidate the sensor object.
    /// </summary>
    [JsonProperty("requestedModel")]
    public SolmetorModelConfigDescriptor RequestedModel { get; set; }

    /// <summary>
    /// Gets or sets the requested model string. Putting this value
    /// triggers a reboot of the sensor.
    /// </summary>
    [JsonProperty("requestedModelString")]
    public string RequestedModelString { get; set; }

    /// <summary>
    /// Returns true if the model config feature exists, and can be read.
    /// </summary>
    public static bool TryGet(SolmetorIspClient isp, out SolmetorModelConfig config)
    {
      // Any failure to read or parse gives false, and config stays null only when the read or
      // parse threw.
      config = null;
      bool result = true;

      try
      {
        string json = isp.SystemResource.Get(Path).ToString();
        config = JsonConvert.DeserializeObject<SolmetorModelConfig>(json);
        // A readable resource still counts as unavailable when its enabled field is false.
        result = config.IsEnabled;
      }
      catch
      {
        result = false;
      }

      // returns true if the sales model system exists
      return result;
    }

    /// <summary>
    /// Requests a model.
    /// </summary>
    /// <param name="value">A valid sales model string.</param>
    /// <remarks>Note that changing the model after editing the object will not cause
    /// a SolmetorSensor object to be invalidated.</remarks>
    public static void SetModel(SolmetorIspClient isp, string value)
    {
      // Puts only the requested model string, which per its property remarks triggers a sensor
      // reboot.
      isp.SystemResource.Child(Path).Put(RequestedModelStringName, value);
    }
  }
}
