/*
 * Creates web elements on a page, pre-filled from templates embedded in this assembly as a
 * resource ending in WebElements.cdtx. The static constructor loads the templates once. The
 * sub-contents of the template's first child become the lookup list, and the CjsDisplay entry's
 * BorderColor is kept as a public default. AddElementFromTemplate finds the template whose content
 * type id equals the type name without "Proxy". It creates a fresh component through the located
 * factory, gives it a new GUID, copies the template's custom property values and ScriptPoints,
 * adds it to the page and positions it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.WebHMI.Controls;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.WebHMI.IDE.WebElements
{
    public static class TemplateWebElementFactory
    {
        /// <summary>
        /// Stays null when no matching resource exists; otherwise it holds the first root child's
        /// sub-contents in template order.
        /// </summary>
        private static System.Collections.Generic.List<ProjectContent> _controlTemplates;
        public static CjsColor DefaultDisplayBorderColor => _defaultDisplayBorderColor;
        /// <summary>
        /// Stays null when there is no CjsDisplay template or BorderColor entry, or when the value
        /// is not a CjsColor.
        /// </summary>
        private static CjsColor _defaultDisplayBorderColor;

        static TemplateWebElementFactory()
        {
            LoadWebElementTemplates();
        }

        /// <summary>
        /// Returns null when no template matches or the factory does not produce a WebElement. A
        /// null location places the element at the origin.
        /// </summary>
        public static WebElement AddElementFromTemplate(this WebPage page, Type type, Point? location = null)
        {
            var element = CreateControl(page, type);
            if (element != null)
            {
                if (location != null)
                {
                    element.X = location.Value.X;
                    element.Y = location.Value.Y;
                }
                else
                {
                    element.X = 0;
                    element.Y = 0;
                }
            }
            return element;
        }

        /// <summary>
        /// Creates a webelement control given one of the available types.
        /// These element are defined in the WebElements.cdtx available in the resources of this assembly.
        /// </summary>
        /// <param name="parent">The parent webPage</param>
        /// <param name="type">Any WebElement control type</param>
        /// <returns>A new WebElement, otherwise null if an error occurs during creation.</returns>
        private static WebElement CreateControl(WebPage parent, Type type)
        {
            WebElement Control = null;
            // Example: CjsButtonProxy becomes "CjsButton". Replace removes every occurrence of
            // "Proxy", not only a suffix.
            var template = GetTemplateComponent(type.Name.Replace("Proxy", "")) as WebElement;
            if (template != null)
            {
                var factory = Locator.Current.GetInstance<IComponentFactory>();
                // The component is created with the requested type, not the template's type;
                // CopyPropertyValues copies nothing unless both types are equal.
                Control = factory.CreateComponent(type, null, parent) as WebElement;
                if (Control != null)
                {
                    Control.GUID = System.Guid.NewGuid().ToString();
                    CopyPropertyValues(template, Control);
                    // The element is added to the page only after its template values have been
                    // copied.
                    parent.AddChild(Control);
                }
            }
            return Control;
        }

        // Overwrite the values of newly created controls with those available in the templates.
        private static void CopyPropertyValues(WebElement source, WebElement destination)
        {
            if ((source != null) && (destination != null) && (source.GetType() == destination.GetType()))
            {
                var sourceProperties = ObjectExplorer.GetCustomProperties(source);
                var destinationProperties = ObjectExplorer.GetCustomProperties(destination);
                // Properties are paired by index, so this relies on GetCustomProperties returning
                // the same order for two objects of the same type. The destination property is
                // then looked up by name as a public instance property.
                for (int i = 0; i < sourceProperties.Length; i++)
                {
                    PropertyInfo destinationProperty = destination.GetType().GetProperty(destinationProperties[i].Name, BindingFlags.Instance | BindingFlags.Public);
                    ICustomProperty sourceProperty = sourceProperties[i];
                    ObjectExplorer.SetPropertyValue(destination, destinationProperty, sourceProperty.Value);
                }
                    
                // Scriptpoints is not a custom property :(
                var destinationScriptpoints = destination.GetType().GetProperty("ScriptPoints");
                // The template value is read by the destination property's name, which works
                // because both objects share one type.
                var templateScriptpoints = ObjectExplorer.GetPropertyValue(source, destinationScriptpoints.Name);
                ObjectExplorer.SetPropertyValue(destination, destinationScriptpoints, templateScriptpoints);
            }
        }

        // Creates the template component for the given content type.
        private static IProjectComponent GetTemplateComponent(string contentTypeId)
        {
            IProjectComponent template = null;
            if (!string.IsNullOrEmpty(contentTypeId))
            {
                // Only the first template with a matching id is used; later duplicates are
                // ignored.
                var content = _controlTemplates.FirstOrDefault(t => t.ContentTypeId == contentTypeId);
                if (content != null)
                {
                    // A new instance is built on every call, so changes to one template object
                    // never affect the next creation.
                    template = ProjectContentFactories.CreateInstance(content);
                }
            }
            return template;
        }

        // Loads and registers the Control templates for quick selection.
        private static void LoadWebElementTemplates()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // Only the first resource name with this ending is used; if none exists, no templates
            // are loaded.
            string resource = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("WebElements.cdtx"));
            if (resource != null)
            {
                // Get control templates
                var template = TemplateUtils.DeserializeTemplate(assembly.GetManifestResourceStream(resource));
                _controlTemplates = new System.Collections.Generic.List<ProjectContent>();
                // Only the first root child is read; any further children are ignored.
                var rootContent = template.Children.FirstOrDefault();
                if (rootContent != null)
                {
                    _controlTemplates.AddRange(rootContent.SubContents);
                }

                // Runs after the list is filled, because the border color is read from it.
                DisplayElementsForType();                
            }
        }

        private static void DisplayElementsForType()
        {
            if (_controlTemplates != null)
            {
                var display = _controlTemplates.FirstOrDefault(t => t.ContentTypeId == "CjsDisplay");
                if (display != null)
                {
                    // The content is cast to a string-keyed dictionary. FirstOrDefault on a
                    // missing key yields a default pair whose Key is null, which the next check
                    // detects.
                    var content = ((System.Collections.Generic.Dictionary<string, object>)display.Content).FirstOrDefault(c => c.Key == "BorderColor");
                    if (content.Key != null)
                    {
                        _defaultDisplayBorderColor = content.Value as CjsColor;
                    }
                }
            }
        }
    }
}
