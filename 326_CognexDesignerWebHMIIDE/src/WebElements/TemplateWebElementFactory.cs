/*
 * Creates web page elements pre-filled from templates in an embedded resource. The static
 * constructor loads every template into a cached list once and also reads the display border color
 * default from the "webhmi_display" template. AddElementFromTemplate then turns a control type
 * into a template ID, creates a fresh component through the service locator's IComponentFactory,
 * gives it a new GUID, copies the template's property values onto it, adds it to the page and
 * positions it. Each step can return null when no template or component is found, and the caller
 * receives that null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.WebHMI.Controls;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.IDE.WebElements
{
    public static class TemplateWebElementFactory
    {
        /// <summary>
        /// Filled once by LoadAppearanceDefaults and only read after that.
        /// </summary>
        static List<ProjectContent> Templates;
        /// <summary>
        /// Null if the display template or its DisplayBorderColor entry is missing, or if the value
        /// is not a CjsColor.
        /// </summary>
        static CjsColor _defaultDisplayBorderColor;

        /// <summary>
        /// Default color for Display borders.
        /// </summary>
        public static CjsColor DefaultDisplayBorderColor
        {
            get { return _defaultDisplayBorderColor; }
        }

        static TemplateWebElementFactory()
        {
            LoadAppearanceDefaults();
        }

        /// <summary>
        /// Without a location the new element is placed at 0,0. A null result means no element was
        /// added to the page.
        /// </summary>
        public static WebElement AddElementFromTemplate(this WebPage page, Type type, Point? location = null)
        {
            var newElement = CreateWebTemplateElement(page, type);

            if (newElement != null)
            {
                if (location != null)
                {
                    newElement.X = location.Value.X;
                    newElement.Y = location.Value.Y;
                }
                else
                {
                    newElement.X = 0;
                    newElement.Y = 0;
                }
            }
            return newElement;
        }

        private static WebElement CreateWebTemplateElement(WebPage page, Type type)
        {
            WebElement addedElement = null;
            // The template ID is the type name with every "Cjs" removed, for example CjsButton
            // gives "Button". The template is used only if it is a WebElement.
            var template = CreateTemplateInstance(type.Name.Replace("Cjs", "")) as WebElement;

            if (template != null)
            {
                // The real element comes from the component factory rather than from the template
                // itself, so the template instance serves only as a source of values.
                addedElement =
                    Locator.Current.GetInstance<IComponentFactory>().CreateComponent(type, null, page) as WebElement;
                if (addedElement != null)
                {
                    // A fresh GUID keeps the new element from sharing an identity with the
                    // template or with other elements made from it.
                    addedElement.GUID = Guid.NewGuid().ToString();
                    CopyPropertyValues(template, addedElement);
                    // The element is added to the page only after its values are copied, so it
                    // joins the page fully initialized.
                    page.AddChild(addedElement);
                }
            }

            return addedElement;
        }

        private static void CopyPropertyValues(WebElement original, WebElement copy)
        {
            if (original == null || copy == null)
                return;

            // Both must be the exact same runtime type, because the loop below pairs properties by
            // position.
            if (original.GetType() != copy.GetType())
                return;

            var properties = ObjectExplorer.GetCustomProperties(original);
            var destinationProperties = ObjectExplorer.GetCustomProperties(copy);

            // The i-th source property is matched to the i-th destination property by index, and
            // the destination property is resolved by name as a public instance property before
            // its value is set.
            for (int i = 0; i < properties.Length; i++)
            {
                var property = copy.GetType().GetProperty(destinationProperties[i].Name,
                    BindingFlags.Public | BindingFlags.Instance);
                var sourceProperty = properties[i];
                ObjectExplorer.SetPropertyValue(copy, property, sourceProperty.Value);
            }

            // ScriptPoints is not a custom property, so it is copied as a whole after the
            // per-property loop.
            var customPropertiesInfo = copy.GetType().GetProperty("ScriptPoints");
            if (customPropertiesInfo != null)
                ObjectExplorer.SetPropertyValue(copy, customPropertiesInfo, ObjectExplorer.GetPropertyValue(original, customPropertiesInfo.Name));
        }

        /// <summary>
        /// Creates a component instance from the template with the given content type id.
        /// </summary>
        private static IProjectComponent CreateTemplateInstance(string contentTypeId)
        {
            IProjectComponent instance = null;
            if (string.IsNullOrEmpty(contentTypeId))
                return instance;

            // Only the first template with a matching ContentTypeId is used, and null is returned
            // if none matches.
            var template = Templates.FirstOrDefault(n => n.ContentTypeId == contentTypeId);
            if (template != null)
                instance = ProjectContentFactories.CreateInstance(template);

            return instance;
        }

        /// <summary>
        /// Deserializes Web Element Templates from an embedded resource.
        /// Also filters out specific Web Appearance Defaults from the Web Control Templates.
        /// </summary>
        private static void LoadAppearanceDefaults()
        {
            var mainAssembly = Assembly.GetExecutingAssembly();
            // The resource is found by name suffix. If no such resource exists, loading stops
            // before Templates is created.
            var webTemplatesFile = mainAssembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("Web.WebHMI.templates"));
            if (webTemplatesFile == null) return;
            var template = TemplateUtils.DeserializeTemplate(mainAssembly.GetManifestResourceStream(webTemplatesFile));

            Templates = new List<ProjectContent>();
            // Only the first child of the deserialized template is read, and its sub-contents
            // become the template list.
            var contents = template.Children.FirstOrDefault();
            if (contents == null) return;
            Templates.AddRange(contents.SubContents);

            var displayTemplate = Templates.FirstOrDefault(n => n.ContentTypeId == "webhmi_display");
            var contentDisplayBordercolor = displayTemplate?.Content.FirstOrDefault(c => c.Key == "DisplayBorderColor");
            _defaultDisplayBorderColor = contentDisplayBordercolor?.Value as CjsColor;
        }
    }
}
