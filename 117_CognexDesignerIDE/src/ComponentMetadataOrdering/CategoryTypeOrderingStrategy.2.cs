/*
 * Orders component metadata by a category rank and then by display name. The rank is the
 * OrderNumber of the first injected provider whose name equals the item's full CategoryType, else
 * of one matching the text before its first dot, else int.MaxValue, so unmatched items sort last,
 * alphabetically among themselves.
 */
namespace Cognex.Designer.IDE.ComponentMetadataOrdering
{
  using System.Collections.Generic;
  using System.Composition;
  using System.Linq;

  using Cognex.Designer.Core;

  using Internal;

  /// <summary>
  /// This class implements ordering strategy of <see cref="ComponentMetadata"/>
  /// based on its <see cref="ComponentMetadata.CategoryType"/>.
  /// </summary>
  [Export]
  public class CategoryTypeOrderingStrategy : IComponentMetadataOrderingStrategy
  {
    private readonly IEnumerable<ICategoryInfoProvider> mCategoryInfoProvider;

    [ImportingConstructor]
    public CategoryTypeOrderingStrategy(
      [ImportMany] IEnumerable<ICategoryInfoProvider> categoryInfoProviders)
    {
      this.mCategoryInfoProvider = categoryInfoProviders;
    }

    public IEnumerable<ComponentMetadata> Order(IEnumerable<ComponentMetadata> elements)
    {
      return elements.OrderBy(addin => this.GetCategoryOrderNumber(addin)).ThenBy(addin => addin.DisplayName);
    }

    private int GetCategoryOrderNumber(ComponentMetadata addin)
    {
      // Names compare with ordinal, case-sensitive equality, and with duplicate provider names the
      // first in enumeration order wins.
      ICategoryInfoProvider provider = this.mCategoryInfoProvider.FirstOrDefault(info => info.CategoryName == addin.CategoryType);
      if ( provider != null )
      {
        return provider.OrderNumber;
      }

      // For "Tools.Blob" this yields "Tools"; a type with no dot yields itself, so the lookup
      // below repeats the first one.
      string mainType = addin.CategoryType.Split('.').First();
      provider = this.mCategoryInfoProvider.FirstOrDefault(info => info.CategoryName == mainType);
      if ( provider != null )
      {
        return provider.OrderNumber;
      }

      return int.MaxValue;
    }
  }
}
