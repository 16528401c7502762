using Cognex.ServiceLocator;

namespace Cognex.Designer.Core.Project.Internal
{
    public abstract class LargeObjectConverters
    {
        #region Properties

        /// <summary>
        /// Every read builds a new composite from the converters the locator currently returns.
        /// Nothing is cached.
        /// </summary>
        public static ILargeObjectConverter DefaultConverter
        {
            get
            {
                return new CompositeLargeObjectConverter(Locator.Current.GetInstances<ILargeObjectConverter>());
            }
        }

        public static ILargeObjectTable DefaultLargeObjectTable
        {
            get
            {
                // Every read returns a new table, which stores values inline.
                return new LargeObjectValueTable(DefaultConverter);
            }
        }

        #endregion
    }
}
