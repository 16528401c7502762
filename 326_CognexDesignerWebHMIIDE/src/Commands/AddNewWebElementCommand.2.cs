/*
 * Creates one new web element of a type given by name, adds it under the page or a nested
 * container, and has the editor render it, as an undoable command. The GUID is made once in the
 * constructor, so executing again after an undo recreates the element under the same GUID that
 * Undo looks up. After the editor creates the control, the element's custom properties and script
 * points are read back from the editor and copied onto the model object.
 */
using System;
using System.Reflection;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.WebHMI.Controls;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal class AddNewWebElementCommand : CommandBase
    {
        private readonly IWebEditor _webEditor;

        private string _type;
        private Point _location;
        private string _guid;
        private string _parentGuid;

        public IWebElement CreatedWebElement { get; private set; }

        public AddNewWebElementCommand(IWebEditor webEditor, string type, Point location, string parentGuid = null)
        {
            _parentGuid = parentGuid;
            _webEditor = webEditor;
            _type = type;
            _location = location;
            // Fixed for the lifetime of the command so that Execute, Undo and any later Execute
            // all refer to the same element id.
            _guid = Guid.NewGuid().ToString();
        }

        protected override string GetCommandType()
        {
            return "Add Item";
        }

        protected override bool InternalExecute()
        {
            // Type.GetType must be able to resolve _type, for example from an assembly-qualified
            // name; success is reported only when an element was actually created.
            CreatedWebElement = CreateNewElement(Type.GetType(_type), _guid, _webEditor.Page, _location, _parentGuid);
            return CreatedWebElement != null;
        }

        protected override void InternalUndo()
        {
            // Undo removes the control from the editor first, then detaches the model element from
            // its parent.
            WebElement webElement = _webEditor.Page.GetElement(_guid);
            _webEditor.DeleteControl(webElement);
            webElement.Parent.RemoveChild(webElement);
        }

        private IWebElement CreateNewElement(Type type, string guid, WebPage page, Point location, string parentGuid)
        {
            ProjectComponentContainer parent;
            // A null or empty parentGuid places the element on the page root; any other value is
            // searched for among the page's nested elements.
            if (string.IsNullOrEmpty(parentGuid))
            {
                parent = page;
            }
            else
            {
                parent = page.GetWebElementDeepChild(parentGuid);
            }
            WebElement webElement = Locator.Current.GetInstance<IComponentFactory>().CreateComponent<WebElement>(type, GetInstanceName(type), parent);

            // When the factory yields null, nothing has been added yet and Execute reports
            // failure.
            if (webElement == null)
            {
                return null;
            }

            // The GUID is set before AddChild and CreateControl, so the editor control and the
            // property lookups below use the same id.
            webElement.GUID = guid;

            parent.AddChild(webElement);
            _webEditor.CreateControl(webElement, location, parentGuid);
            RetrieveProperties(type, guid, webElement);
            RetrieveScriptPoints(guid, webElement);
            return webElement;
        }

        private void RetrieveProperties(Type type, string guid, WebElement webElement)
        {
            var properties = ObjectExplorer.GetCustomProperties(webElement);
            foreach (ICustomProperty custom in properties)
            {
                // Each custom property is matched by name to a public instance property of the
                // created type, and its value is fetched from the editor control by GUID.
                PropertyInfo info = type.GetProperty(custom.Name, BindingFlags.Public | BindingFlags.Instance);
                ObjectExplorer.SetPropertyValue(webElement, info, _webEditor.GetControlProperty(guid, info));
            }
        }

        private void RetrieveScriptPoints(string guid, WebElement webElement)
        {
            var propInfo = typeof(WebElement).GetProperty("ScriptPoints");
            // Script points are fetched as a CjsScriptPointContainer, whose ToType offers
            // conversion to ScriptablePoint[].
            ObjectExplorer.SetPropertyValue(webElement, propInfo, _webEditor.GetControlProperty<CjsScriptPointContainer>(guid, propInfo.Name));
        }

        private string GetInstanceName(Type type)
        {
            var attribute = type.GetCustomAttribute(typeof(DefaultComponentNameAttribute), false) as DefaultComponentNameAttribute;
            if (attribute != null)
            {
                // Spaces, hyphens and apostrophes are dropped and dots become underscores, e.g.
                // "Push-Button 1.0" becomes "PushButton1_0".
                return attribute.ComponentName.Replace(" ", "").Replace("-", "").Replace(".", "_").Replace("'", "");
            }

            // Without the attribute the type name is used, with a leading "cjs" and trailing
            // "proxy" stripped case-insensitively, e.g. "CjsButtonProxy" becomes "Button".
            string instanceName = type.Name;
            //need to remove CJS and Proxy from the element names for better looking names
            if (instanceName.ToLower().StartsWith("cjs"))
            {
                instanceName = instanceName.Substring(3);
            }

            if (instanceName.ToLower().EndsWith("proxy"))
            {
                instanceName = instanceName.Substring(0, instanceName.Length - "proxy".Length);
            }

            if (ObjectRegister.IsShortNameValid(instanceName))
            {
                return instanceName;
            }

            // When the stripped name is not a valid short name, the unmodified type name is used
            // instead.
            return type.Name;
        }
    }
}
