using System;

namespace Cognex.Designer.Core
{
  public class DisplayNameAttribute : Attribute
  {
    private readonly string mDisplayName;
    private readonly string mShortDisplayName;

    /// <summary>
    /// With one argument, the short name defaults to the full display name.
    /// </summary>
    public DisplayNameAttribute(string text)
      : this(text, text)
    {
    }

    public DisplayNameAttribute(string text, string shorttext)
    {
      this.mDisplayName = text;
      this.mShortDisplayName = shorttext;
    }

    /// <summary>
    /// The display name is the string that the resource class holds under <paramref name="resourceKey"/>.
    /// </summary>
    public DisplayNameAttribute(Type resourceType, string resourceKey)
      : this(GetResourceString(resourceType, resourceKey))
    {
    }

    public DisplayNameAttribute(Type resourceType, string resourceKey, string shortResourceKey)
      : this(GetResourceString(resourceType, resourceKey), GetResourceString(resourceType, shortResourceKey))
    {
    }

    /// <summary>
    /// Reads the static string property of that name, else asks the class's ResourceManager; the key
    /// itself when neither has it.
    /// </summary>
    private static string GetResourceString(Type resourceType, string key)
    {
      if (resourceType == null || string.IsNullOrEmpty(key))
        return key;
      const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
      try
      {
        var property = resourceType.GetProperty(key, flags);
        if (property != null && property.PropertyType == typeof(string))
          return (string)property.GetValue(null, null) ?? key;
        var manager = resourceType.GetProperty("ResourceManager", flags)?.GetValue(null, null) as System.Resources.ResourceManager;
        return manager?.GetString(key) ?? key;
      }
      catch (System.Reflection.TargetInvocationException)
      {
        return key;
      }
      catch (System.Resources.MissingManifestResourceException)
      {
        return key;
      }
    }

    public string DisplayName => this.mDisplayName;

    public string ShortDisplayName => this.mShortDisplayName;
  }
}
