/*
 * Builds web HMI elements for an InSight device dropped onto a page: a name label, a live camera
 * display below it, then one element group for each matching image tag. It is exported through MEF
 * as an IWebElementsConverter and receives an element creator, the tag manager and a lazily
 * resolved general object converter. Convert shifts a local copy of the drop position downward
 * after each element, so the results stack vertically.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;

using Cognex.Designer.InSight.Multicam.Device;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.HMIConverters;

namespace Cognex.Designer.InSight.Multicam.IDE.HMIConverters
{
    [Export(typeof(IWebElementsConverter))]
    public class InSightDeviceConverter : IWebElementsConverter
    {
        private IWebElementCreator _creator;
        private ITagManager _tagManager;
        /// <summary>
        /// Its Value is first read inside Convert's tag loop, where tag conversion is handed off.
        /// </summary>
        private Lazy<IObjectToWebElementsConverter> _converter;

        [ImportingConstructor]
        public InSightDeviceConverter(IWebElementCreator creator, ITagManager tagManager, Lazy<IObjectToWebElementsConverter> converter)
        {
            _creator = creator;
            _tagManager = tagManager;
            _converter = converter;
        }

        public int Order
        {
            get { return 100; }
        }

        public bool CanConvert(object obj)
        {
            // Subclasses of InSightDevice also match.
            return obj is InSightDevice;
        }

        public Cognex.Designer.WebHMI.WebElement[] Convert(object obj, Cognex.Designer.WebHMI.Controls.WebPage page, System.Windows.Point position, bool addCaption)
        {
            var device = obj as InSightDevice;
            var generatedElements = new List<WebElement>();
            // A non-device gives an empty array, not null.
            if (device == null)
                return generatedElements.ToArray();

            CjsLabelProxy customNameLabel = _creator.CreateElement<CjsLabelProxy>(page, position);
            if (customNameLabel != null)
            {
                _creator.SetUniqueElementName(page, customNameLabel, "Name_" + device.Handle.ShortName);
                customNameLabel.Text = device.Handle.ShortName;
                generatedElements.Add(customNameLabel);

                // Point is a struct, so this shift only moves later elements placed in this call.
                position.Y = position.Y + customNameLabel.Height;
            }

            CjsLiveDisplayProxy liveDisplay = _creator.CreateElement<CjsLiveDisplayProxy>(page, position);
            if (liveDisplay != null)
            {
                _creator.SetUniqueElementName(page, liveDisplay, device.Handle.ShortName);
                liveDisplay.Width = 640;
                liveDisplay.Height = 480;
                liveDisplay.Camera = device.CameraPath;
                // The label is styled only when a display exists, taking its 640 width.
                if (customNameLabel != null)
                {
                    customNameLabel.Width = liveDisplay.Width;
                    customNameLabel.BackgroundColor = new CjsColor(255, 0, 0, 0); //Black
                    customNameLabel.TextAlignment = CjsTextAlignment.Left;
                }
                generatedElements.Add(liveDisplay);
                _creator.LoadControl(page, liveDisplay);
                position.Y += liveDisplay.Height + 10;
            }
            // The label is loaded after the display, once the width and styling set above are in
            // place.
            if (customNameLabel != null)
                _creator.LoadControl(page, customNameLabel);

            // The order of this list sets the vertical order of the tag elements.
            string[] imageSources = { "ID", "OverlayImage", "MainImageRotated", "FilteredImageRotated", "LogicImage" };
            for (int i = 0; i < imageSources.Length; i++)
            {
                // Only tags owned by this device whose short name matches are used.
                var imageSource = _tagManager.Tags.FirstOrDefault(t => t.Owner == device && ((IApplicationComponent)t).Handle.ShortName == imageSources[i]);
                if (imageSource == null)
                    continue;

                WebElement[] convertedElement = null;
                if (_converter.Value.TryConvert(imageSource, page, position, true, out convertedElement))
                {
                    generatedElements.AddRange(convertedElement);
                }
                // Y advances 50 for every tag found, even if conversion fails. For example, with a
                // label of height 20 at Y 0, the display sits at 20, the first tag at 510 and the
                // next at 560.
                position.Y += 50;
            }

            return generatedElements.ToArray();
        }

    }
}
