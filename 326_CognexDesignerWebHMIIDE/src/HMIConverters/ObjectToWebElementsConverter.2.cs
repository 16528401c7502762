/*
 * Turns an arbitrary object into web elements for a page by delegating to the first imported
 * converter, in ascending Order, whose CanConvert accepts the object. TryConvert reports success
 * only when that converter returns a non-empty array.
 */
using Cognex.Designer.WebHMI.Controls;
using System;
using System.Composition;
using System.Linq;
using System.Text;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.HMIConverters
{
    [Export(typeof(IObjectToWebElementsConverter))]
    [Shared]
    class ObjectToWebElementsConverter : IObjectToWebElementsConverter
    {
        private IWebElementsConverter[] _converters;

        [ImportingConstructor]
        public ObjectToWebElementsConverter([ImportMany] IWebElementsConverter[] converters)
        {
            // The converters are sorted once at construction, so when several accept the same
            // object the one with the lowest Order value is used.
            _converters = converters.OrderBy(c => c.Order).ToArray();
        }

        public bool TryConvert(object obj, WebPage page, Point position, bool addCaption, out WebElement[] elements)
        {
            var converter = _converters.FirstOrDefault(c => c.CanConvert(obj));
            elements = converter?.Convert(obj, page, position, addCaption);
            // No matching converter, a null result and an empty array all give false; in the last
            // case elements is still the empty array.
            return elements?.Length > 0;
        }
    }
}
