/*
 * Creates a type selector from the service locator. It gives the selector the ISupportedTypes
 * provider registered under the context's string key, and falls back to the default unnamed
 * provider when that lookup fails.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    using Cognex.Designer.IDE.Controls.Internal.TypeBrowser;
    using Cognex.Designer.Core.Internal.TypeLoader;
    using Cognex.ServiceLocator;
    using System.Composition;

    [ExportAttribute(typeof(ITypeSelectorFactory))]
    [SharedAttribute]
    internal class TypeSelectorFactory : ITypeSelectorFactory
    {
        [ImportingConstructorAttribute]
        public TypeSelectorFactory()
        {
        }

        public TypeSelectorBase CreateTypeSelector(object typeContext)
        {
            TypeSelectorBase selector = Locator.Current.GetInstance<TypeSelectorBase>();
            ISupportedTypes provider;

            try
            {
                provider = Locator.Current.GetInstance<ISupportedTypes>(typeContext.ToString());
            }
            catch
            {
                // Any failure of the keyed lookup ends up here, including a null typeContext whose
                // ToString call throws.
                provider = Locator.Current.GetInstance<ISupportedTypes>();
            }

            selector.TypeProvider = provider;

            return selector;
        }
    }
}
