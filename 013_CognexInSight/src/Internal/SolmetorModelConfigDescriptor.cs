using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using CVX = Cognex.InSight.Sensor;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Provides information about a single model.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class SolmetorModelConfigDescriptor
  {
    /// <summary>
    /// Returns the marketing name of the model.
    /// </summary>
    [JsonProperty("model")]
    public string Name { get; set; }

    /// <summary>
    /// Returns the Sales Model string for the model.
    /// </summary>
    [JsonProperty("modelString")]
    public string Model { get; set; }

    /// <summary>
    /// Returns the resolution of the model, or null if this
    /// attribute is not known.
    /// </summary>
    [JsonProperty("resolution")]
    [JsonConverter(typeof(SolmetorModelConfigResolutionConverter))]
    public SolmetorModelConfigResolution Resolution { get; set; }

    /// <summary>
    /// Returns a dictionary of unstructured descriptors that describe
    /// other aspects of the model.
    /// </summary>
    /// <remarks>
    /// There are at least two attributes - acquisitionMode and color.
    /// acquisitionMode can be "LLM" or "STD".
    /// color can be "false" or "true".
    /// </remarks>
    [JsonProperty("descriptors")]
    public Dictionary<string, string> Descriptors { get; set; }

    /// <summary>
    /// True if the model is equipped with software that provides
    /// Low Light Mode.
    /// </summary>
    public bool IsLowLightMode
    {
      get
      {
        const string acquisitionModeKey = "acquisitionMode";
        // The comparison ignores case, so both LLM and llm count as Low Light Mode.
        return string.Equals(
          GetDescriptor(acquisitionModeKey), "llm", StringComparison.OrdinalIgnoreCase);
      }
    }

    /// <summary>
    /// True if the model produces a color image.
    /// </summary>
    public bool IsColor
    {
      get
      {
        const string colorKey = "color";
        return this.ToBoolean(colorKey);
      }
    }

    public bool IsImageSettings
    {
        get
        {
            const string isImageSettingsKey = "isImageSettings";
            return this.ToBoolean(isImageSettingsKey);
        }
    }

    public bool IsLineScanSettings
    {
        get
        {
            const string isLineScanSettingsKey = "isLineScanSettings";
            return this.ToBoolean(isLineScanSettingsKey);
        }
    }

    /// <summary>
    /// Only the text true, in any case, counts; a missing key or other text gives false.
    /// </summary>
    private bool ToBoolean(string key)
    {
      return string.Equals(GetDescriptor(key), "true", StringComparison.OrdinalIgnoreCase);
    }

    private string GetDescriptor(string key)
    {
      string value;
      // Missing descriptors or a missing key both give an empty string, so the flags read false
      // rather than throwing.
      if (Descriptors == null || !Descriptors.TryGetValue(key, out value))
      {
        value = string.Empty;
      }
      return value;
    }
  }
}
