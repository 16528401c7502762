/*
 * Lays out the IN7, OUT7 and InputRegister tags of a communication device as rows of web elements.
 * Each tag is found in the injected tag manager and passed to the general object converter, which
 * is resolved lazily on the first use of Value. The resulting elements are then resized and spread
 * out horizontally. Because Point is a struct, moving position down only changes the local copy.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.InSight.IO;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.HMIConverters;

namespace Cognex.Designer.InSight.Multicam.IDE.HMIConverters
{
    [Export(typeof(IWebElementsConverter))]
    public class CommunicationCardConverter : IWebElementsConverter
    {
        private ITagManager tagManager;
        private Lazy<IObjectToWebElementsConverter> converter;

        [ImportingConstructor]
        public CommunicationCardConverter(ITagManager tagManager, Lazy<IObjectToWebElementsConverter> converter)
        {
            this.tagManager = tagManager;
            this.converter = converter;
        }

        public int Order
        {
            get { return 100; }
        }

        public bool CanConvert(object obj)
        {
            return obj is CommunicationDevice;
        }

        public WebElement[] Convert(object obj, WebPage page, Point position, bool addCaption)
        {
            var result = new List<WebElement>();

            var commServer = obj as CommunicationDevice;
            if (commServer != null)
            {
                string[] tagNames = { "IN7", "OUT7", "InputRegister" };

                foreach (var name in tagNames)
                {
                    // A tag matches only if its owner is this same device and its short name
                    // matches exactly. The first match is used. If a name has no tag, it is
                    // skipped and does not use up a row.
                    var tag = tagManager.Tags.FirstOrDefault(t => t.Owner == commServer && t.Handle.ShortName == name);
                    if (tag == null)
                    {
                        continue;
                    }

                    WebElement[] elements;
                    // The caption is always requested here, whatever addCaption the caller passed.
                    if (converter.Value.TryConvert(tag, page, position, true, out elements))
                    {
                        // For example, with position.X = 20 and three elements, the elements sit
                        // at X = 20, 190 and 360, each 160 wide, with a 10-unit gap between them.
                        for (int index = 0; index < elements.Length; index++)
                        {
                            elements[index].Width = 160;
                            elements[index].X = position.X + index * 170;
                        }

                        result.AddRange(elements);
                    }

                    // The row advances 50 whenever a tag was found, even if conversion failed, so
                    // failed tags leave a blank row.
                    position.Y += 50;
                }
            }

            return result.ToArray();
        }
    }
}
