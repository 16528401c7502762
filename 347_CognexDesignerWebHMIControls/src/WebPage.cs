/*
 * Models one web HMI page as a saved project container of web elements, holding its layout,
 * appearance, script hooks and password protection. Persisted state lives in [Saved] properties,
 * mostly backed by private fields, while SecurityKey and LocalTags are computed from the
 * protection controller and the host tag list. Element lookup walks the child tree depth-first.
 * Scripts, protection and binding-target creation are passed to the scripts collection, protection
 * controller and element creator held in readonly fields. When the page is added to its parent, it
 * checks its GUID against sibling pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.Designer.Implementation.ObjectModel;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Two events use compare-and-swap add and remove accessors, so subscribing from several
    /// threads does not drop handlers.
    /// </summary>
    [TypeName("WebPage")]
    public class WebPage : ProjectComponentContainer, IExportable, IDisplayFolder, IScriptableObject, IApplicationComponent, IProtectable, IWebComponent, IProjectComponentContainer, IProjectComponent, INotifyProjectComponent, IAutoTagBindContainer
    {


        public event EventHandler<NameChangedEventArgs> DisplayFolderChanged;

        [Saved]
        public string SecurityKey
        {
            // The saved value is the controller's encrypted password, so saving and loading
            // round-trip protection state without the plain password.
            get { return this.protectionController.EncryptedPassword; }
            set { this.protectionController.EncryptedPassword = value; }
        }

        [Saved]
        public string GUID
        {
            get
            {
                // A page with no saved GUID, or a blank one, gets a new one on first read, and
                // later reads return that same value.
                if (String.IsNullOrWhiteSpace(this.guid))
                {
                    this.guid = Guid.NewGuid().ToString();
                }

                return this.guid;
            }

            set
            {
                this.guid = value;
            }
        }

        [Saved]
        public string[] LocalTags
        {
            get
            {
                // The list is not stored here: each read selects UI-category tags whose handle has
                // this page's handle as an ancestor and returns their names.
                return Host.Tags.Tags.Where(t => t.Category == TagCategory.Ui && t.Handle.GetAncestors().Contains(this.Handle)).Select(t => t.Handle.Name).ToArray();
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
                return this.width;
            }

            set
            {
                // SetBackingField gets the property name so change notification can name Width;
                // properties that assign their field directly do not call it.
                this.SetBackingField(ref this.width, value, "Width");
            }
        }

        [Saved]
        public int Height
        {
            get
            {
                return this.height;
            }

            set
            {
                this.SetBackingField(ref this.height, value, "Height");
            }
        }


        [Saved]
        public bool IsDefault
        {
            get
            {
                return this.isDefault;
            }

            set
            {
                this.SetBackingField(ref isDefault, value, "IsDefault");
            }
        }

        [Saved]
        public PageMode Mode
        {
            get
            {
                return this.mode;
            }

            set
            {
                this.SetBackingField(ref this.mode, value, "Mode");
            }
        }

        [Saved]
        public string InternalTitle
        {
            get
            {
                return this.internalTitle;
            }

            set
            {
                // Plain assignment raises no notification here; SetTitle adds the "Title"
                // notification for callers that need it.
                this.internalTitle = value;
            }
        }

        [Saved]
        public CjsColor BackgroundColor
        {
            get
            {
                return this.backgroundColor;
            }

            set
            {
                this.backgroundColor = value;
            }
        }

        [Saved]
        public CjsColor BorderColor
        {
            get
            {
                return this.borderColor;
            }

            set
            {
                this.borderColor = value;
            }
        }

        [Saved]
        public int? BorderSize
        {
            get
            {
                return this.borderSize;
            }

            set
            {
                this.borderSize = value;
            }
        }

        [Saved]
        public string Path
        {
            get
            {
                return this.path;
            }

            set
            {
                this.path = value;
            }
        }

        [Saved]
        public bool FitToScreen
        {
            get
            {
                return this.fitToScreen;
            }

            set
            {
                this.fitToScreen = value;
            }
        }

        

        [Saved]
        public string DisplayFolder
        {
            get
            {
                return this.displayFolder;
            }

            set
            {
                NameChangedEventArgs args;

                // The arguments are built before assignment so they capture the old folder name.
                // The event fires after the field changes, even when the new value equals the old
                // one.
                args = new NameChangedEventArgs(this.displayFolder, value);
                this.displayFolder = value;
                this.DisplayFolderChanged?.Invoke(this, args);
            }
        }

        public string Title => this.InternalTitle;

        public void SetTitle(string newTitle)
        {
            this.InternalTitle = newTitle;
            // Title is computed from InternalTitle and has no setter, so its change must be
            // announced by hand here.
            this.OnPropertyChanged("Title");
        }

        /// <summary>
        /// Searches direct children first, then each child's subtree, and returns the first match
        /// in depth-first, pre-order order, or null if none is found. Example: page &gt; A(guid
        /// "a") &gt; B(guid "b"); GetElement("b") checks A, finds no match, then FindElement(A)
        /// checks B and returns it.
        /// </summary>
        public WebElement GetElement(string guid)
        {
            foreach (IWebElement element in this.ChildComponents.OfType<IWebElement>())
            {
                WebElement webElement = element as WebElement;

                if (element.GUID == guid)
                {
                    return webElement;
                }

                // A child that is not a WebElement becomes null here, and FindElement returns null
                // for it at once, so its subtree is not searched.
                WebElement webElementReturned = this.FindElement(element as WebElement, guid);

                if (webElementReturned != null)
                {
                    return webElementReturned;
                }
            }

            return null;
        }

        public IWebElement[] WebElements
        {
            get
            {
                // Unlike GetElement, which filters with OfType, Cast expects every child component
                // to implement IWebElement.
                return this.ChildComponents.Cast<IWebElement>().ToArray();
            }
        }

        public virtual bool CanExport()
        {
            return true;
        }

        public virtual ProjectContent Export(ExportContext context)
        {
            // The whole page is turned into project content; the null and true arguments are
            // passed to the factory as they stand.
            return ProjectContentFactories.ToContent(this, null, true);
        }

        /// <summary>
        /// Recursive helper for GetElement: same pre-order rule, one level down per call, ending a
        /// branch when the node is null.
        /// </summary>
        private WebElement FindElement(WebElement parent, string guid)
        {
            if (parent == null)
            {
                return null;
            }

            foreach (IWebElement child in parent.ChildComponents.OfType<IWebElement>())
            {
                if (child.GUID == guid)
                {
                    return child as WebElement;
                }

                WebElement found = this.FindElement(child as WebElement, guid);

                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// Runs once per AppDomain before the first use of WebPage. Through reflection it ORs bit
        /// 32 into the private m_Flags of the framework's static HTTP URI parser, so it changes Uri
        /// parsing for the whole process. If either private field is not found, it returns without
        /// changing anything.
        /// </summary>
        static WebPage()
        {
            FieldInfo parserField = typeof(UriParser).GetField("HttpUri", BindingFlags.Static | BindingFlags.NonPublic);

            if (parserField == null)
            {
                return;
            }

            UriParser uriParser = (UriParser)parserField.GetValue(null);
            
            FieldInfo f = typeof(UriParser).GetField("m_Flags", BindingFlags.Instance | BindingFlags.NonPublic);
            if (f == null)
            {
                return;
            }
            
            int m_Flags = (int)f.GetValue(uriParser);
            m_Flags = m_Flags | 32;
            f.SetValue(uriParser, m_Flags);
        }

        private ScriptObjectCollection ScriptCollection => this.scripts;

        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            this.scriptsModified?.Invoke(this, e);
        }

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified
        {
            add
            {
                // Lock-free add: read the delegate, combine, then swap it in only if the field
                // still holds what was read. If another thread changed it in between, the loop
                // retries with the newer value.
                EventHandler<ScriptReferenceModifiedEventArgs> previousHandler, handler, newHandler;
                handler = this.scriptsModified;

                do
                {
                    previousHandler = handler;
                    newHandler = (EventHandler<ScriptReferenceModifiedEventArgs>)Delegate.Combine(previousHandler, value);
                    handler = Interlocked.CompareExchange(ref this.scriptsModified, newHandler, previousHandler);
                }
                while (handler != previousHandler);
            }

            remove
            {
                EventHandler<ScriptReferenceModifiedEventArgs> previousHandler, handler, newHandler;
                handler = this.scriptsModified;

                do
                {
                    previousHandler = handler;
                    // Delegate.Remove returns null when the last handler goes, so raising the
                    // event later checks for null.
                    newHandler = (EventHandler<ScriptReferenceModifiedEventArgs>)Delegate.Remove(previousHandler, value);
                    handler = Interlocked.CompareExchange(ref this.scriptsModified, newHandler, previousHandler);
                }
                while (handler != previousHandler);
            }
        }

        [Saved]
        public ScriptablePoint[] ScriptPoints
        {
            get { return this.scriptPoints; }
            set { this.scriptPoints = value; }
        }

        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            this.ScriptCollection.AttachScript(scriptName, script, scriptDefinition);
        }

        public void DetachScript(string scriptName)
        {
            this.ScriptCollection.DetachScript(scriptName);
        }

        public IScriptObject GetScript(string scriptName)
        {
            return this.ScriptCollection.GetScript(scriptName);
        }

        public IScriptDefinition GetDefinition(string scriptName)
        {
            return this.ScriptCollection.GetDefinition(scriptName);
        }

        /// <summary>
        /// The short owner name falls back to an empty string when the page has no handle yet, so
        /// logging still gets a string.
        /// </summary>
        public object RunScript(string scriptName, params object[] args)
        {
            string ownerHandle;
            ownerHandle = String.Empty;

            if (this.Handle != null)
            {
                ownerHandle = this.Handle.ShortName;
            }

            if (this.ScriptCollection == null)
            {
                return null;
            }

            // The owner handle is set again before each run, so the collection reports the current
            // handle even if the page was re-registered.
            this.ScriptCollection.ScriptOwnerHandle = this.Handle;
            return this.ScriptCollection.RunScriptWithLogging(scriptName, args, ownerHandle);
        }

        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            // Called after base registration, once Handle is assigned, so scripts know their owner
            // before any RunScript call.
            this.scripts.ScriptOwnerHandle = this.Handle;
        }

        /// <summary>
        /// Static, so the cached list of binding-target types is shared by all pages.
        /// </summary>
        private static IEnumerable<Type> supportedBindingTargetTypes;

        private string guid;
        private int width;
        private int height;
        private bool isDefault;
        private string displayFolder;
        private PageMode mode;
        /// <summary>
        /// These readonly references are fixed once construction ends; members below call them
        /// without null checks, except elementCreator, which may be null.
        /// </summary>
        private readonly ProtectionController protectionController;
        private readonly IWebElementCreator elementCreator;
        private string internalTitle;
        private CjsColor backgroundColor;
        private CjsColor borderColor;
        private int? borderSize;
        private string path;
        private bool fitToScreen;
        private readonly ScriptObjectCollection scripts;
        private EventHandler<ScriptReferenceModifiedEventArgs> scriptsModified;
        private ScriptablePoint[] scriptPoints;

        #region Protection

        public event ProtectionChangedEventHandler ProtectionChanged
        {
            add
            {
                // Same compare-and-swap loop as ScriptsModified, applied to the protection event.
                ProtectionChangedEventHandler previousHandler, handler, newHandler;

                handler = protectionChanged;
                do
                {
                    previousHandler = handler;
                    newHandler = (ProtectionChangedEventHandler)Delegate.Combine(previousHandler, value);
                    handler = Interlocked.CompareExchange<ProtectionChangedEventHandler>(ref protectionChanged, newHandler, previousHandler);
                }
                while (handler != previousHandler);
            }

            remove
            {
                ProtectionChangedEventHandler previousHandler, handler, newHandler;

                handler = protectionChanged;
                do
                {
                    previousHandler = handler;
                    newHandler = (ProtectionChangedEventHandler)Delegate.Remove(previousHandler, value);
                    handler = Interlocked.CompareExchange<ProtectionChangedEventHandler>(ref protectionChanged, newHandler, previousHandler);
                }
                while (handler != previousHandler);
            }
        }

        public bool IsProtected => this.protectionController.IsProtected;

		public bool CanBeProtected => true;

		public void Protect(string password)
        {
            // The controller is updated before the event fires, so handlers see the new
            // IsProtected value. If the controller throws, no event is raised.
            this.protectionController.Protect(password);
            this.protectionChanged?.Invoke(this, new ProtectionChangedEventArgs(password));
        }

        public void Unprotect(string password)
        {
            this.protectionController.Unprotect(password);
            // The event carries null as its password to signal that protection was removed.
            this.protectionChanged?.Invoke(this, new ProtectionChangedEventArgs(null));
        }

        public bool IsPasswordValid(string password)
        {
            return this.protectionController.IsPasswordValid(password);
        }

        private ProtectionChangedEventHandler protectionChanged;

        #endregion

        #region IAutoTagBindContainer Members

        public IEnumerable<IAutoTagBindTarget> BindingTargets
        {
            get { return this.ChildComponents.OfType<IAutoTagBindTarget>(); }
        }

        /// <summary>
        /// Callers should check this first, because CreateBindingTarget throws
        /// NotSupportedException when no creator is set.
        /// </summary>
        public bool CanCreateBindingTarget => this.elementCreator != null;

        public IAutoTagBindTarget CreateBindingTarget(Type bindingTargetType)
        {
            if (this.elementCreator == null)
            {
                throw new NotSupportedException("This document does not support creating new binding targets.");
            }

            // The result is null when the created element does not implement IAutoTagBindTarget.
            return this.elementCreator.CreateElement(bindingTargetType, this) as IAutoTagBindTarget;
        }

        public IEnumerable<Type> SupportedNewBindingTargets
        {
            get
            {
                // Built on first access from types in the assembly of the calling instance's
                // runtime type that carry AutoTagBindTargetAttribute, then reused.
                if (WebPage.supportedBindingTargetTypes == null)
                {
                    WebPage.supportedBindingTargetTypes = this.GetType().Assembly.GetTypes().Where(p => p.GetCustomAttribute<AutoTagBindTargetAttribute>() != null);
                }

                return WebPage.supportedBindingTargetTypes;
            }

            
        }

        #endregion

        #region IApplicationComponent event handling

        public void Adding()
        {
        }

        public void Added()
        {
            WebPage[] webPages;

            // Assumes the parent is a project component container and reads all its WebPage
            // children, including this page.
            webPages = ((IProjectComponentContainer)this.Parent).ChildComponents.OfType<WebPage>().ToArray();

            // This page is excluded by reference, so only a sibling with the same GUID counts.
            // Reading GUID may first generate one for either page. Example: two pages loaded with
            // the same saved GUID; when the second is added, the match triggers ChangeGuids on it.
            if(webPages.Any(a => a != this && a.GUID == this.GUID))
            {
                this.ChangeGuids();
            }
        }

        public void Removing()
        {
        }

        public void Removed()
        {
        }

        #endregion
    }
}
