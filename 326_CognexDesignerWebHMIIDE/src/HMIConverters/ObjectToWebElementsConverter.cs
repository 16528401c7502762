/*
 * Picks a web element converter for an arbitrary object and uses it to build WebElements for a
 * page at a given position, optionally with a caption.
 */
using Cognex.Designer.IDE.Views;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Editors;
using Cognex.Designer.WebHMI.IDE.Properties;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.HMIConverters
{
    [Export(typeof(IObjectToWebElementsConverter))]
    [Shared]
    internal class ObjectToWebElementsConverter : IObjectToWebElementsConverter
    {
        IWebElementsConverter[] converters;

        [ImportingConstructor]
        public ObjectToWebElementsConverter([ImportMany] IWebElementsConverter[] converters)
        {
            // The converters are sorted once, in ascending Order, so when several can convert the
            // same object, the one with the lowest Order wins.
            this.converters = converters.OrderBy(c => c.Order).ToArray();
        }

        public bool TryConvert(object obj, WebPage page, Point position, bool addCaption, out WebElement[] elements)
        {
            // Returns null when no converter accepts the object, and then elements stays null.
            var converter = converters
                .FirstOrDefault(c => c.CanConvert(obj));

            elements = converter?.Convert(obj, page, position, addCaption);
            // Reports failure for a null result and also for an empty array, even though an empty
            // array may still be in elements.
            return elements != null && elements.Length != 0;
        }
    }
}
