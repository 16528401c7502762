/*
 * Creates one web element from a type given by name, adds it to the page or to a nested parent
 * found by GUID, and removes it on undo. The GUID is made once in the constructor, so undo and any
 * repeated execution refer to the same element. After the editor creates the control, each custom
 * property and the ScriptPoint are read back from the editor by that GUID and set on the model
 * element. When the type has no default-name attribute, the name is derived from the type name.
 */
using System;
using System.Windows;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.WebHMI.Controls;
using System.Reflection;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal class AddNewWebElementCommand : CommandBase
    {
        private readonly IWebEditor _webEditor;
        private string _type;
        private Point _location;
        private string _guid;
        /// <summary>
        /// Holds the parent's GUID rather than a name, and null stands for the page itself.
        /// </summary>
        private string _parentName;

        public AddNewWebElementCommand(IWebEditor webEditor, string type, Point location, string parentGuid = null)
        {
            _parentName = parentGuid;
            _webEditor = webEditor;
            _type = type;
            _location = location;
            _guid = Guid.NewGuid().ToString();
        }

        public IWebElement CreatedWebElement { get; private set; }


        protected override string GetCommandType()
        {
            return nameof(AddNewWebElementCommand);
        }

        protected override bool InternalExecute()
        {
            CreatedWebElement = CreateWebElement(Type.GetType(_type), _guid, _webEditor.Page, _location, _parentName);
            // A null result from the factory makes execution report failure.
            return CreatedWebElement != null;
        }

        protected override void InternalUndo()
        {
            WebElement webElement = _webEditor.Page.GetElement(_guid);
            _webEditor.DeleteControl(webElement);
            ((IProjectComponentContainer)webElement.Parent).RemoveChild(webElement);
        }

        private WebElement CreateWebElement(Type type, string guid, WebPage page, Point location, string parentName)
        {
            ProjectComponentContainer parent;
            // Only null selects the page, so an empty string still goes through the deep-child
            // lookup.
            if (parentName != null)
            {
                parent = page.GetWebElementDeepChild(parentName);
            }
            else
            {
                parent = page;
            }

            WebElement element = Locator.Current.GetInstance<Cognex.Designer.Core.Internal.IComponentFactory>().CreateComponent<WebElement>(type, GenerateDefaultName(type), parent);
            if (element == null)
            {
                return null;
            }

            // The GUID is set before the element is added and the control is created, and the
            // property reads below pass this same GUID to the editor.
            element.GUID = guid;
            parent.AddChild(element);
            _webEditor.CreateControl(element, location, parentName);

            FindPropertiesAndLoadNewValues(type, guid, element);

            FindTemplatesPropertiesAndLoadNewValues(guid, element);
            return element;
        }

        private void FindPropertiesAndLoadNewValues(Type type, string guid, WebElement element)
        {
            foreach (ICustomProperty elementProperty in ObjectExplorer.GetCustomProperties(element))
            {
                // Only public instance properties are matched, so a custom property without one
                // yields null here.
                var typeProperty = type.GetProperty(elementProperty.Name, BindingFlags.Instance | BindingFlags.Public);
                ObjectExplorer.SetPropertyValue(element, typeProperty, this._webEditor.GetControlProperty(guid, typeProperty));
            }
        }

        private void FindTemplatesPropertiesAndLoadNewValues(string guid, WebElement element)
        {
            var typeProperty = typeof(WebElement).GetProperty("ScriptPoint");
            ObjectExplorer.SetPropertyValue(element, typeProperty, _webEditor.GetControlProperty<CjsScriptPointContainer>(guid, typeProperty.Name));
        }

        private string GenerateDefaultName(Type type)
        {
            var defaultName = type.GetCustomAttribute(typeof(DefaultComponentNameAttribute), false) as DefaultComponentNameAttribute;

            if (defaultName != null)
            {
                // The prefix and the placeholder tokens are stripped, so a pattern such as
                // cs.Button{Number} becomes Button.
                return defaultName.ComponentName
                    .Replace("cs.", "")
                    .Replace("{Number}", "")
                    .Replace("{Index}", "")
                    .Replace("{PlainIndex}", "");
            }

            var typeName = type.Name;

            // Example: TextBoxType loses the text prefix and the type suffix and becomes Box, and
            // both checks ignore case. If ObjectRegister.IsShortNameValid rejects the result, the
            // full type name is used instead.
            if (typeName.ToLower().StartsWith("text"))
            {
                typeName = typeName.Substring(4);
            }

            if (typeName.ToLower().EndsWith("type"))
            {
                typeName = typeName.Substring(0, typeName.Length - 4);
            }

            return ObjectRegister.IsShortNameValid(typeName) ? typeName : type.Name;
        }
    }
}
