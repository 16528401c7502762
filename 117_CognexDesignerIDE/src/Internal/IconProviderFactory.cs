using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.IDE;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// Translates the contained subject into the appropriate <see cref="IIconProvider{TSubject}">provider</see>.
    /// </summary>
    [Shared]
    [Export(typeof(IIconProviderFactory))]
    public class IconProviderFactory : IIconProviderFactory
    {
        private readonly IEnumerable<ICategoryInfoProvider> namedIconProviders;

        [ImportingConstructor]
        public IconProviderFactory([ImportMany] IEnumerable<ICategoryInfoProvider> categoryInfoProviders)
        {
            this.namedIconProviders = categoryInfoProviders;
        }

        /// <summary>
        /// Get the provider which contains the icons for the specified subject.
        /// </summary>
        /// <param name="t">Icon subject.</param>
        /// <returns>The icon provider.</returns>
        public IIconProvider GetIconProvider(object t)
        {
            // A Type argument is looked up as itself rather than as System.Type, so callers can
            // ask by type without an instance. t must not be null, since GetType would throw.
            Type subjectType = t is Type type ? type : t.GetType();

            // The open IIconProvider<> is closed over the subject type, and a located instance
            // that is not an IIconProvider becomes null.
            IIconProvider provider = Locator.Current.GetInstanceOrDefault(typeof(IIconProvider<>).MakeGenericType(subjectType)) as IIconProvider;
            if (provider == null)
            {
                return null;
            }

            // Subject keeps the original argument, which may be the Type itself.
            provider.Subject = t;
            return provider;
        }

        /// <summary>
        /// Get the provider for the icon with the specified name
        /// </summary>
        /// <param name="name">The key name of the icon provider to return.</param>
        /// <returns>The provider.</returns>
        public IIconProvider GetIconProviderByName(string name)
        {
            if (String.IsNullOrEmpty(name))
            {
                return null;
            }

            // String equality is ordinal and case-sensitive. With duplicate names the first
            // registered provider wins, and null comes back when none match.
            return this.namedIconProviders.FirstOrDefault(namedIconProvider => namedIconProvider.CategoryName == name);
        }
    }
}
