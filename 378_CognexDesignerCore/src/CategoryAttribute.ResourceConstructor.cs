using System;

namespace Cognex.Designer.Core
{
  public sealed partial class CategoryAttribute
  {
    /// <summary>
    /// The category is the string that the resource class holds under <paramref name="resourceKey"/>;
    /// a null <paramref name="categoryType"/> makes that name the type too.
    /// </summary>
    public CategoryAttribute(Type resourceType, string resourceKey, string categoryType)
      : this(DisplayNameAttribute.GetResourceString(resourceType, resourceKey), 0)
    {
      if (categoryType != null)
        this.mCategoryType = categoryType;
    }
  }
}
