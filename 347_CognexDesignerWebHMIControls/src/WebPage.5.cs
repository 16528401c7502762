/*
 * A web HMI page: it stores saved layout and appearance settings, holds a tree of web elements,
 * and passes scripting, password protection and auto tag binding to helper objects and its child
 * components. Width, Height, IsDefault and Mode are set through the base class's SetBackingField,
 * while the other settings assign their fields directly, which is why SetTitle raises its own
 * property-changed notification. Scripts run through a ScriptObjectCollection, and its owner
 * handle is set again at registration and before each run. Once the page joins a container, Added
 * compares its GUID with the other pages there and calls ChangeGuids if the GUID is already in
 * use.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation.ObjectModel;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.WebHMI.Controls.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("WebPage")]
    public class WebPage : ProjectComponentContainer, IExportable, IDisplayFolder, IScriptableObject, IProtectable, IWebComponent, IAutoTagBindContainer
    {
        string guid;
        int width;
        int height;
        bool isDefault;
        PageMode mode;
        string internalTitle;
        CjsColor backgroundColor;
        CjsColor borderColor;
        int? borderSize;
        string path;
        readonly ProtectionController protectionController;
        readonly IWebElementCreator elementCreator;

        [Saved]
        public string SecurityKey
        {
            get
            {
                // The saved key is the protection controller's encrypted password, so loading a
                // saved page restores its protection state through this setter.
                return protectionController.EncryptedPassword;
            }
            set
            {
                protectionController.EncryptedPassword = value;
            }
        }

        [Saved]
        public string GUID
        {
            get
            {
                // The GUID is created the first time it is read, so a page loaded with a null,
                // empty or whitespace GUID gets a new random one instead of keeping the blank
                // value.
                if (string.IsNullOrWhiteSpace(guid))
                {
                    guid = Guid.NewGuid().ToString();
                }
                return guid;
            }
            set
            {
                guid = value;
            }
        }

        [Saved]
        public string[] LocalTags
        {
            get
            {
                // The list is rebuilt on every read from the host's tags: only Internal-category
                // tags whose handle has this page's handle among its ancestors are kept, and only
                // their handle names are returned.
                return Host.Tags.Tags.Where(v => (v.Category == TagCategory.Internal) && v.Handle.GetAncestors().Contains(this.Handle)).Select(t => t.Handle.Name).ToArray();
            }

            set
            {
            }
        }

        [Saved]
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                SetBackingField(ref width, value);
            }
        }

        [Saved]
        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                SetBackingField(ref height, value);
            }
        }

        [Saved]
        public bool IsDefault
        {
            get
            {
                return isDefault;
            }
            set
            {
                SetBackingField(ref isDefault, value);
            }
        }

        [Saved]
        public PageMode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                SetBackingField(ref mode, value);
            }
        }

        [Saved]
        public string InternalTitle
        {
            get
            {
                return internalTitle;
            }
            set
            {
                internalTitle = value;
            }
        }

        [Saved]
        public CjsColor BackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                backgroundColor = value;
            }
        }

        [Saved]
        public CjsColor BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
            }
        }

        [Saved]
        public int? BorderSize
        {
            get
            {
                return borderSize;
            }
            set
            {
                borderSize = value;
            }
        }

        [Saved]
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }

        static WebPage()
        {
            // Reads a non-public static field named m_Flags from UriParser and treats its value as
            // a UriParser instance.
            var field = typeof(UriParser).GetField("m_Flags", BindingFlags.Static | BindingFlags.NonPublic);
            // If either field lookup returns null, the constructor does nothing, so a runtime
            // without these fields leaves UriParser unchanged.
            if (field != null)
            {
                var uriParser = (UriParser)field.GetValue(null);
                var name = typeof(UriParser).GetField("m_Flags", BindingFlags.NonPublic | BindingFlags.Instance);
                if(name != null)
                {
                    int m_UpdatableFlags = (int)name.GetValue(uriParser);
                    // Sets the 0x20 bit in the instance's m_Flags and keeps all other bits, then
                    // writes the value back. This runs once, before WebPage is first used.
                    m_UpdatableFlags |= 0x20;
                    name.SetValue(uriParser, m_UpdatableFlags);
                }
            }
        }

        [Saved]
        public bool FitToScreen { get; set; }

        private string displayFolder = null;

        public event EventHandler<NameChangedEventArgs> DisplayFolderChanged;

        [Saved]
        public string DisplayFolder
        {
            get { return displayFolder; }
            set
            {
                // The event args are built before the assignment so that they hold the old folder
                // name next to the new one.
                var eventArgs = new NameChangedEventArgs(displayFolder, value);

                displayFolder = value;

                // The handler is copied to a local so that the null check and the call use the
                // same delegate. The event fires on every set, even when the value is unchanged.
                var handler = DisplayFolderChanged;

                if (handler != null)
                {
                    handler(this, eventArgs);
                }
            }
        }

        public string Title
        {
            get
            {
                return InternalTitle;
            }
        }

        public void SetTitle(string newTitle)
        {
            InternalTitle = newTitle;

            // InternalTitle's setter only assigns the field, so the change notification is raised
            // here by name.
            OnPropertyChanged("InternalTitle");
        }

        /// <summary>
        /// Depth-first search: each top-level element is checked, then its whole subtree, before
        /// the next sibling is tried. The first element whose GUID matches is returned, and null is
        /// returned if there is no match.
        /// </summary>
        public WebElement GetElement(string guid)
        {
            foreach (var element in ChildComponents.OfType<IWebElement>())
            {
                if (element.GUID == guid)
                {
                    return element as WebElement;
                }
                WebElement returnValue = GetChildren(element as WebElement, guid);
                if (returnValue != null)
                {
                    return returnValue;
                }
            }

            return null;
        }

        private WebElement GetChildren(WebElement element, string guid)
        {
            WebElement returnValue = null;

            // Children that are not WebElement become null through the `as` cast and end the
            // search of that branch here.
            if (element == null)
            {
                return returnValue;
            }

            foreach (var child in element.ChildComponents.OfType<IWebElement>())
            {
                if (child.GUID == guid)
                {
                    return (child as WebElement);
                }
                returnValue = GetChildren(child as WebElement, guid);
                if (returnValue != null)
                {
                    return returnValue;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Cast requires every child to implement IWebElement, otherwise building the array throws
        /// InvalidCastException.
        /// </summary>
        public IWebElement[] WebElements => ChildComponents.Cast<IWebElement>().ToArray();

        #region IExportable Members
        public virtual bool CanExport()
        {
            return true;
        }

        public virtual ProjectContent Export(ExportContext context)
        {
            // Export ignores the context and returns this page's content from ToContent.
            return this.ToContent(null, true);
        }
        #endregion

        #region IScriptableObject Members
        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        readonly ScriptObjectCollection scriptCollection;
        ScriptObjectCollection ScriptCollection => scriptCollection;

        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            var handler = ScriptsModified;

            // The event is re-raised with this page as the sender, whatever the original sender
            // was.
            if (handler != null)
                handler(this, e);
        }

        [Saved]
        public ScriptablePoint[] ScriptPoints { get; set; }

        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            ScriptCollection.AttachScript(scriptName, script, scriptDefinition);
        }

        public void DetachScript(string scriptName)
        {
            ScriptCollection.DetachScript(scriptName);
        }
        public IScriptObject GetScript(string scriptName)
        {
            return ScriptCollection.GetScript(scriptName);
        }
        public IScriptDefinition GetDefinition(string scriptName)
        {
            return ScriptCollection.GetDefinition(scriptName);
        }

        public object RunScript(string scriptName, params object[] args)
        {
            // The page's short name is passed to logging, or an empty string when the page has no
            // handle yet.
            string path = Handle != null ? Handle.ShortName : string.Empty;
            if (ScriptCollection != null)
            {
                // The owner handle is set again before each run so that the collection uses the
                // page's current handle.
                ScriptCollection.ScriptOwnerHandle = Handle;
                return ScriptCollection.RunScriptWithLogging(scriptName, args, path);
            }

            return null;
        }
        #endregion

        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();

            // The handle is ready only after base registration completes, so the script
            // collection's owner is set here.
            ScriptCollection.ScriptOwnerHandle = Handle;
        }

        #region Protection

        public event ProtectionChangedEventHandler ProtectionChanged;

        public bool IsProtected
        {
            get { return protectionController.IsProtected; }
        }

        public bool CanBeProtected
        {
            get { return true; }
        }

        public void Protect(string password)
        {
            // The event is raised only after the controller returns. If Protect throws, no event
            // fires.
            protectionController.Protect(password);

            var handler = this.ProtectionChanged;

            if (handler != null)
                handler(this, new ProtectionChangedEventArgs(password));
        }

        public void Unprotect(string password)
        {
            protectionController.Unprotect(password);

            var handler = this.ProtectionChanged;

            // Unprotect sends null in place of the password.
            if (handler != null)
                handler(this, new ProtectionChangedEventArgs(null));
        }

        public bool IsPasswordValid(string password)
        {
            return protectionController.IsPasswordValid(password);
        }
        #endregion

        public IEnumerable<IAutoTagBindTarget> BindingTargets => ChildComponents.OfType<IAutoTagBindTarget>();

        /// <summary>
        /// Binding targets can be created only when an element creator is present.
        /// </summary>
        public bool CanCreateBindingTarget => elementCreator == null ? false : true;

        public IAutoTagBindTarget CreateBindingTarget(Type bindingTargetType)
        {
            if (elementCreator == null)
            {
                throw new NotSupportedException("Element Creator can't be null");
            }
            // The created element is cast with `as`, so a type that does not implement
            // IAutoTagBindTarget gives null instead of an exception.
            return elementCreator.CreateElement(bindingTargetType, this) as IAutoTagBindTarget;
        }

        /// <summary>
        /// A static cache shared by all pages. It is filled from the assembly of whichever instance
        /// asks first.
        /// </summary>
        static IEnumerable<Type> supportedNewBindingTargs = null;

        public IEnumerable<Type> SupportedNewBindingTargets => EnumerateSupportedBindingTargets();

        IEnumerable<Type> EnumerateSupportedBindingTargets()
        {
            if (supportedNewBindingTargs == null)
            {
                // Only the deferred LINQ query is cached, not its results, so the attribute filter
                // runs again over all of the assembly's types each time the sequence is
                // enumerated.
                supportedNewBindingTargs = this.GetType().Assembly.GetTypes().Where(p => p.GetCustomAttribute<AutoTagBindTargetAttribute>() != null);
            }
            return supportedNewBindingTargs;
        }

        public void Adding()
        {
        }

        public void Added()
        {
            // Parent must be an IProjectComponentContainer, otherwise the cast throws. If a
            // sibling page other than this one has the same GUID (for example, both have "abc"),
            // this newly added page regenerates its GUIDs, and the existing page keeps its own.
            if (((IProjectComponentContainer)Parent).ChildComponents.OfType<WebPage>().Any(p => p != this && p.GUID == GUID))
            {
                ((IWebComponent)this).ChangeGuids();
            }
        }

        public void Removing()
        {
        }

        public void Removed()
        {
        }
    }
}
