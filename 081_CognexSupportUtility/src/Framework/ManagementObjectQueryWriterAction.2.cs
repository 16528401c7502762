/*
 * Base class for actions that run WMI queries and save the selected properties as one JSON file.
 * Each Configuration names a WMI class, the properties to keep, and whether the results merge into
 * a single object or form an array. With exactly one configuration, its JSON is the whole
 * document. Otherwise each configuration becomes a property named after its class, and subclasses
 * may reshape the result in PostProcess before it is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Cognex.SupportUtility.Framework
{
  internal abstract class ManagementObjectQueryWriterAction : ActionToPerformBase
  {
    private readonly String _filename;

    protected abstract IEnumerable<Configuration> GetConfiguration();

    protected ManagementObjectQueryWriterAction(String filename)
    {
      _filename = filename;
    }

    public override Task PerformAction(ActionsResponder responder)
    {
      // GetConfiguration is enumerated once for each PerformAction call.
      Configuration[] configurations = GetConfiguration().ToArray();

      JToken workingObject;
      // With zero configurations the else branch runs and writes an empty JSON object.
      if (configurations.Length == 1)
      {
        JToken value = GetJsonRepresentationOf(configurations[0]);
        workingObject = PostProcess(value);
      }
      else
      {
        JObject root = new JObject();

        foreach (Configuration configuration in configurations)
          root[configuration.CategoryName] = GetJsonRepresentationOf(configuration);

        workingObject = PostProcess(root);
      }

      responder.WriteToJsonString(_filename, workingObject);

      return Task.CompletedTask;
    }

    /// <summary>
    /// This is called once with the complete token, and the default returns it unchanged.
    /// </summary>
    protected virtual JToken PostProcess(JToken overall)
    {
      return overall;
    }

    private static JToken GetJsonRepresentationOf(Configuration configuration)
    {
      if (!configuration.ShouldBeSingleValue)
        return GetManyEntries(configuration.CategoryName, configuration.PropertiesToInclude);

      return GetSingleEntry(configuration.CategoryName, configuration.PropertiesToInclude);
    }

    /// <summary>
    /// Every returned instance writes into the same object, so with several instances each property
    /// keeps the last instance's value. For example, results with Name "A" and then "B" leave Name
    /// = "B".
    /// </summary>
    private static JObject GetSingleEntry(String category, String[] desiredKeys)
    {
      JObject value = new JObject();

      // This builds a WQL query of the form "select * from <category>", for example "select * from
      // Win32_OperatingSystem".
      using (ManagementObjectSearcher osSearcher = new ManagementObjectSearcher(String.Format("select * from {0}", category)))
      using (ManagementObjectCollection results = osSearcher.Get())
      {
        foreach (ManagementObject mo in results.OfType<ManagementObject>())
          PopulateObject(value, mo, desiredKeys);
      }

      return value;
    }

    /// <summary>
    /// Produces one JSON object per returned instance, in the order the searcher yields them; a
    /// query with no results gives an empty array.
    /// </summary>
    private static JArray GetManyEntries(String category, String[] desiredKeys)
    {
      JArray values = new JArray();

      using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(String.Format("select * from {0}", category)))
      using (ManagementObjectCollection results = searcher.Get())
      {
        foreach (ManagementObject managementObject in results.OfType<ManagementObject>())
        {
          JObject mo = new JObject();
          PopulateObject(mo, managementObject, desiredKeys);

          values.Add(mo);
        }
      }

      return values;
    }

    private static void PopulateObject(JObject data, ManagementObject managementObject, String[] desiredKeys)
    {
      foreach (PropertyData property in managementObject.Properties)
      {
        // AllProperties is matched by reference, not by content. Only the shared static empty
        // array means every property, while any other empty array keeps none.
        if (desiredKeys != Configuration.AllProperties && !desiredKeys.Contains(property.Name))
          continue;

        // Array values become JSON arrays with null items dropped, so {"a", null, "b"} becomes
        // ["a","b"]. All other values are stored as strings, and null values stay null.
        if (property.Value is Array array)
        {
          data[property.Name] = new JArray(array.Cast<Object>().Where(p => p != null));
        }
        else
        {
          data[property.Name] = property.Value?.ToString();
        }
      }
    }

    /// <summary>
    /// Describes one WMI query. Setting PropertiesToInclude to AllProperties keeps every property
    /// of each instance.
    /// </summary>
    protected class Configuration
    {
      public static readonly String[] AllProperties = new string[0];

      public Boolean ShouldBeSingleValue { get; set; }
      public String CategoryName { get; set; }
      public String[] PropertiesToInclude { get; set; }
    }
  }
}
