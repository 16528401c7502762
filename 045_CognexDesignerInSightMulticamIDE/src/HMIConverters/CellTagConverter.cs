/*
 * Turns an InSight tag into HMI web elements by letting the tag build them itself. It is exported
 * through System.Composition as an IWebElementsConverter, and CanConvert accepts only InSightTag
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Windows;
using Cognex.Designer.InSight.Tags;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.HMIConverters;

namespace Cognex.Designer.InSight.Multicam.IDE.HMIConverters
{
    [Export(typeof(IWebElementsConverter))]
    public class CellTagConverter : IWebElementsConverter
    {
        public int Order
        {
            get { return 500; }
        }

        public bool CanConvert(object obj)
        {
            return obj is global::Cognex.Designer.InSight.Tags.InSightTag;
        }

        public WebElement[] Convert(object obj, WebPage page, Point position, bool addCaption)
        {
            var result = new List<WebElement>();

            // Any other object gives an empty array rather than an exception.
            var tag = obj as global::Cognex.Designer.InSight.Tags.InSightTag;
            if (tag != null)
            {
                // The tag decides how many elements to return and where to place them, based on
                // the page, position and caption flag.
                var currentElements = tag.Create(page, position, addCaption);
                result.AddRange(currentElements);
            }

            return result.ToArray();
        }
    }
}
