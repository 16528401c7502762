using System.Collections.Generic;
using System.Linq;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Core.Project.Internal
{
    public abstract class LargeObjectConverters
    {
        #region Properties

        /// <summary>
        /// Every read builds a new composite from the converters the locator currently returns
        /// and those registered with RegisterBinaryConverter.
        /// Nothing is cached.
        /// </summary>
        public static ILargeObjectConverter DefaultConverter
        {
            get
            {
                var converters = Locator.Current.GetInstances<ILargeObjectConverter>().ToList();
                lock (registeredConverters)
                    converters.AddRange(registeredConverters.Where(r => !converters.Any(c => c.GetType() == r.GetType())));
                return new CompositeLargeObjectConverter(converters);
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

        private static readonly List<ILargeObjectConverter> registeredConverters = new List<ILargeObjectConverter>();

        /// <summary>
        /// Adds a converter that DefaultConverter uses besides those the locator returns (one of a
        /// type: the locator's instance wins).
        /// </summary>
        public static void RegisterBinaryConverter(ILargeObjectConverter converter)
        {
            lock (registeredConverters)
            {
                if (converter != null && !registeredConverters.Any(r => r.GetType() == converter.GetType()))
                    registeredConverters.Add(converter);
            }
        }
    }
}
