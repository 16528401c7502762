using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Internal
{
	/// <summary>
	/// The default implementation of <see cref="IIconProviderFactory"/>.
	/// </summary>
	[Shared, Export(typeof(IIconProviderFactory))]
	public class IconProviderFactory : IIconProviderFactory
	{
		private readonly IEnumerable<ICategoryInfoProvider> m_categoryInfoProviders;

		#region Constructor (1) 

		/// <summary>
		/// Initializes a new instance of the <see cref="IconProviderFactory"/> class.
		/// </summary>
		/// <param name="categoryInfoProviders">The named icon providers.</param>
		[ImportingConstructor]
		public IconProviderFactory([ImportMany] IEnumerable<ICategoryInfoProvider> categoryInfoProviders)
		{
			this.m_categoryInfoProviders = categoryInfoProviders;
		}

		#endregion Constructor 

		#region Methods (2) 

		// Public Methods (2) 

		/// <summary>
		/// Gets the icon provider.
		/// </summary>
		/// <param name="t">The target.</param>
		/// <returns></returns>
		public IIconProvider GetIconProvider(object t)
		{
			IIconProvider ip;

			// first look for IIconProvider<T> in case something is registered explicitly for the type
			if ((ip = Locator.Current.GetInstanceOrDefault(typeof (IIconProvider<>).MakeGenericType(t.GetType()), null) as IIconProvider) != null)
			{
				// The located instance receives the target as its subject before being returned.
				ip.Subject = t;
				return ip;
			}

			return null;
		}

		/// <summary>
		/// Gets the named icon provider.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns></returns>
		public IIconProvider GetIconProviderByName(string name)
		{
			// Null and empty names return null instead of matching a provider whose category name
			// is null or empty.
			if (string.IsNullOrEmpty(name))
				return null;
			// When several providers share a category name, the first one enumerated wins; no
			// match yields null.
			return m_categoryInfoProviders.FirstOrDefault(namedIconProvider => namedIconProvider.CategoryName == name);
		}

		#endregion Methods 
	}
}
