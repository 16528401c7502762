/*
 * Wraps two resource managers so that each GetString call first asks the product-specific manager
 * for the key prefix + "MP" + name. When that returns null, it asks the generic manager for the
 * plain name. For example, prefix "X" and name "Title" try "XMPTitle" first.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Internal.Utils
{
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// Only the GetString overloads are overridden, so other ResourceManager members do not consult
	/// either wrapped manager.
	/// </summary>
	public class ProductAwareResourceManager : ResourceManager
  {
		private readonly ResourceManager productSpecificResourceManager;
		private readonly ResourceManager genericResourceManager;
		private readonly string productPrefix;

		public ProductAwareResourceManager(ResourceManager productSpecificResourceManager, ResourceManager genericResourceManager, string overrideprefix)
		{
			this.productSpecificResourceManager = productSpecificResourceManager;
			this.genericResourceManager = genericResourceManager;
			this.productPrefix = overrideprefix;
		}

		public override string GetString(string name)
		{
			return this.productSpecificResourceManager.GetString(productPrefix + "MP" + name)
					?? this.genericResourceManager.GetString(name);
		}

		public override string GetString(string name, CultureInfo culture)
		{
			// The same culture goes to both lookups, so the fallback stays in the requested
			// language.
			return this.productSpecificResourceManager.GetString(productPrefix + "MP" + name, culture)
					?? this.genericResourceManager.GetString(name, culture);
		}
	}
}
