using System;

namespace Cognex.Designer.Core
{
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Class | AttributeTargets.Field)]
  public sealed class DescriptionAttribute : Attribute
  {
    private readonly string mDescription;

    /// <summary>
    /// Stores the text as given, with no lookup or trimming.
    /// </summary>
    public DescriptionAttribute(string description) => this.mDescription = description;

    /// <summary>
    /// The description is the string that the resource class holds under <paramref name="resourceKey"/>.
    /// </summary>
    public DescriptionAttribute(Type resourceType, string resourceKey)
      : this(DisplayNameAttribute.GetResourceString(resourceType, resourceKey))
    {
    }

    public string Description => this.mDescription;
  }
}
