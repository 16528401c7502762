using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using CVX = Cognex.InSight.Sensor;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Provides access to the legacy interface for configuring models.
  /// </summary>
  internal class SolmetorLegacyModelConfig
  {
    // api "record" names
    private const string DefaultValue = "DEFAULT";
    private const string TrueValue = "1";

    // system config names
    private const string ModelConfig = "ModelConfig.";
    private const string ModelConfigEditable = ModelConfig + "Editable";
    private const string ModelConfigSalesModelEnabled = ModelConfig + "SalesModelEnabled";
    private const string ModelConfigRequestedModel = ModelConfig + "RequestedModel";
    private const string ModelConfigRequestedResolution = ModelConfig + "RequestedResolution";
    private const string ModelConfigType = ModelConfig + "Type";
    private const string ModelConfigAvailable = ModelConfig + "Available";
    private const string ModelConfigAllAvailable = ModelConfig + "AllAvailable";

    /// <summary>
    /// Crates a new instance of the SolmetorLegacyModelConfig, which accesses 
    /// system configuration data.
    /// </summary>
    /// <param name="sensor">A valid SolmetorSensor</param>
    public SolmetorLegacyModelConfig(CVX.SolmetorSensor sensor)
    {
      mSensor = sensor;
    }

    /// <summary>
    /// Returns true if the model descriptor can be changed.
    /// </summary>
    public bool IsEditable
    {
      get
      {
        // A missing or failed read counts as false; only the exact text 1 counts as true.
        return string.Equals(GetSystemConfig(ModelConfigEditable) ?? string.Empty, TrueValue);
      }
    }

    /// <summary>
    /// Returns true if the sales model feature is enabled.
    /// </summary>
    public bool IsSalesModel
    {
      get
      {
        return string.Equals(GetSystemConfig(ModelConfigSalesModelEnabled) ?? string.Empty, TrueValue);
      }
    }

    /// <summary>
    /// Return the requested sales model text.
    /// </summary>
    public string RequestedModel
    {
      get
      {
        return GetSystemConfig(ModelConfigRequestedModel);
      }
    }

    /// <summary>
    /// Returns the requested resolution text.
    /// </summary>
    public string RequestedResolution
    {
      get
      {
        return GetSystemConfig(ModelConfigRequestedResolution);
      }
    }

    /// <summary>
    /// Gets the current resolution.
    /// </summary>
    public SolmetorModelConfigResolution CurrentResolution
    {
      get
      {
        SolmetorModelConfigResolution resolution;
        // A failed parse leaves whatever TryParse assigns to the out parameter, which GetCurrent
        // treats as no resolution when null.
        SolmetorModelConfigResolution.TryParse(RequestedResolution ?? string.Empty, out resolution);
        return resolution;
      }
    }

    /// <summary>
    /// Returns an enumerator over the current Available items.
    /// </summary>
    public IEnumerable<SolmetorModelConfigItem> Available
    {
      get
      {
        // The subtype is read once, before the list is enumerated.
        CVX.SolmetorHostSubtype subtype = mSensor.SystemSubtype;
        foreach (var model in Fetch(ModelConfigAvailable))
        {
          yield return SolmetorModelConfigItem.Parse(subtype, model, model);
        }
      }
    }

    /// <summary>
    /// Returns an enumerator over all available items.
    /// </summary>
    public IEnumerable<SolmetorModelConfigItem> AllAvailable
    {
      get
      {
        foreach (var model in Fetch(ModelConfigAllAvailable))
        {
          // Unlike Available, the subtype is read again for every item.
          yield return SolmetorModelConfigItem.Parse(mSensor.SystemSubtype, model, model);
        }
      }
    }

    /// <summary>
    /// Returns the item that is currently selected in the array.
    /// </summary>
    /// <param name="items">An array of items to search.</param>
    /// <returns>Returns the selected item, or null if the array is empty.</returns>
    public SolmetorModelConfigItem GetCurrent(SolmetorModelConfigItem[] items)
    {
      SolmetorModelConfigItem current = null;

      // first option is the RequestedModel text
      var requested = RequestedModel;
      // The requested model text wins only when it is a valid response and an item matches it;
      // otherwise the resolution is tried next.
      if (!string.IsNullOrEmpty(requested) &&
        CVX.SolmetorSensor.IsValidEvResponse(requested))
      {
        current = items.FirstOrDefault(i => string.Equals(i.Value, requested));
      }
      if (current == null)
      {
        // check the RequestedResolution text next
        var resolution = CurrentResolution;
        if (resolution != null)
        {
          current = items
          .Where(i => i.Resolution != null)
          .FirstOrDefault(i => i.Resolution.Equals(resolution));
        }
      }

      // With no match, the first item is the fallback; an empty array gives null.
      if (current == null && items.Length > 0)
      {
        current = items.First();
      }

      return current;
    }

    /// <summary>
    /// Sets the model descriptor.
    /// </summary>
    public void UpdateModelConfig(SolmetorModelConfigItem item)
    {
      try
      {
        // The value is sent wrapped in double quotes. Failures are only traced, so the caller is
        // not told the update did not apply.
        var value = string.Format("\"{0}\"", item.Value);
        mSensor.SetSystemConfig(ModelConfigType, value);
      }
      catch (Exception e)
      {
        Trace.WriteLine(e);
      }
    }

    /// <summary>
    /// Reads the given system config with a list of string that are comma
    /// separated.
    /// </summary>
    private IEnumerable<string> Fetch(string property)
    {
      var list = GetSystemConfig(property);
      // A missing, failed or empty config yields no items.
      if (string.IsNullOrEmpty(list)) yield break;

      string[] items = list.Split(',');
      foreach (string item in items)
      {
        // The DEFAULT entry, in any case, is dropped from the list.
        if (item.Equals(DefaultValue, StringComparison.OrdinalIgnoreCase)) continue;
        yield return item;
      }
    }

    /// <summary>
    /// Returns a requested system config value.
    /// </summary>
    private string GetSystemConfig(string request)
    {
      try
      {
        // Any read failure is traced and reported as null, so callers cannot tell a missing value
        // from an error.
        return mSensor.GetSystemConfig(request);
      }
      catch (Exception e)
      {
        Trace.WriteLine(e);
      }

      return null;
    }

    private readonly CVX.SolmetorSensor mSensor;
  }
}
