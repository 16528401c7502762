/*
 * Tags properties, methods or classes with a category name, a category type and a sort order. The
 * single-name and name-with-type forms use order 0. CategoryInfo packs the name and the order for
 * sorting.
 */
using System;

namespace Cognex.Designer.Core
{
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Class)]
  public sealed partial class CategoryAttribute : Attribute
  {
    private readonly string mCategory;
    private readonly string mCategoryType;
    private readonly int mOrder;

    public CategoryAttribute(string category)
      : this(category, 0)
    {
    }

    public CategoryAttribute(string category, int order)
    {
      this.mCategory = category;
      // The category type defaults to the category name; only the two-string constructor replaces
      // it.
      this.mCategoryType = category;
      this.mOrder = order;
    }

    public CategoryAttribute(string category, string categoryType)
      : this(category, 0)
    {
      this.mCategoryType = categoryType;
    }

    public CategoryAttribute(System.Type resourceType, string resourceKey)
      : this(resourceType, resourceKey, (string) null)
    {
    }

    public string Category => this.mCategory;

    public string CategoryType => this.mCategoryType;

    public int Order => this.mOrder;

    /// <summary>
    /// Each read builds a new CategoryInfo, and CategoryType is left out of it.
    /// </summary>
    public CategoryInfo CategoryInfo => new CategoryInfo(this.Category, this.Order);
  }
}
