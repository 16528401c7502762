/*
 * Defines a project web page that holds web elements and carries persisted layout, identity,
 * appearance, protection and script settings, mostly marked [Saved]. Password protection goes to
 * protectionController and script handling to the scripts collection; the page raises its own
 * events after either one acts. Elements are found by GUID through a depth-first search of the
 * child tree. The automatic tag-binding members expose and create child bind targets. The Added
 * hook gives the page fresh GUIDs when a sibling page already uses its GUID. The static
 * constructor changes a UriParser flag through reflection once, before first use of the type.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Scripting;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.WebHMI.Controls.Internal;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Represents a web page.
    /// </summary>
    [Cognex.Designer.Core.TypeName("WebPage")]
    public partial class WebPage : ProjectComponentContainer, IExportable, IDisplayFolder, IScriptableObject, IApplicationComponent, IProtectable, IWebComponent, IProjectComponentContainer, IProjectComponent, INotifyProjectComponent, IAutoTagBindContainer
    {
        public event EventHandler<NameChangedEventArgs> DisplayFolderChanged;

        #region basic set

        /// <summary>
        /// Gets or sets the security key.
        /// </summary>
        [Saved]
        public string SecurityKey
        {
            get
            {
                // Exposes the protection controller's encrypted password, so saving and loading
                // the page carries its protection state.
                return this.protectionController.EncryptedPassword;
            }

            set
            {
                this.protectionController.EncryptedPassword = value;
            }
        }

        /// <summary>
        /// Gets or sets the guid of the WebPage.
        /// </summary>
        [Saved]
        public string GUID
        {
            get
            {
                // The GUID is created lazily, so a page that was never assigned one gets a new
                // GUID the first time it is read. Assigning null, empty or whitespace makes the
                // next read generate a new value.
                if (string.IsNullOrWhiteSpace(this.guid))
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

        /// <summary>
        /// Gets or sets the tags of the WebPage.
        /// </summary>
        [Saved]
        public string[] LocalTags
        {
            get
            {
                // Computed on every read from the host's tag registry: Local tags whose handle has
                // this page's handle among its ancestors, returned by name.
                return Host.Tags.Tags.Where(t => t.Category == TagCategory.Local && t.Handle.GetAncestors().Contains(this.Handle)).Select(t => t.Handle.Name).ToArray();
            }

            // Assigned values are discarded, so a loaded value has no effect and reads always
            // reflect the current registry.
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
                // Width, Height, IsDefault and Mode go through SetBackingField with their property
                // name. InternalTitle uses a plain assignment instead.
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

        /// <summary>
        /// Gets or sets a value that indicates whether the WebPage is Default.
        /// </summary>
        [Saved]
        public bool IsDefault
        {
            get
            {
                return this.isDefault;
            }

            set
            {
                this.SetBackingField(ref this.isDefault, value, "IsDefault");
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

        /// <summary>
        /// Gets or sets the Title of the WebPage.
        /// </summary>
        [Saved]
        public string InternalTitle
        {
            get
            {
                return this.internalTitle;
            }

            set
            {
                this.internalTitle = value;
            }
        }

        [Saved]
        public CjsColor BackgroundColor { get; set; }

        [Saved]
        public CjsColor BorderColor { get; set; }

        [Saved]
        public int? BorderSize { get; set; }

        /// <summary>
        /// Gets or sets the page path.
        /// </summary>
        [Saved]
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the page is fit to screen.
        /// </summary>
        [Saved]
        public bool FitToScreen { get; set; }

        [Saved]
        public string DisplayFolder
        {
            get
            {
                return this.displayFolder;
            }

            set
            {
                // The event args capture the old folder before the field is overwritten. The event
                // is raised on every assignment, even when the value is unchanged.
                NameChangedEventArgs e = new NameChangedEventArgs(this.displayFolder, value);
                this.displayFolder = value;
                EventHandler<NameChangedEventArgs> displayFolderChanged = this.DisplayFolderChanged;
                if (displayFolderChanged == null)
                {
                    return;
                }

                displayFolderChanged(this, e);
            }
        }
        #endregion

        #region Public Methods

        public string Title
        {
            get
            {
                // Read-only alias for InternalTitle; SetTitle is the way to change it.
                return this.InternalTitle;
            }
        }

        public void SetTitle(string newTitle)
        {
            this.InternalTitle = newTitle;

            // InternalTitle's setter raises no notification itself, so the change is announced
            // here by name.
            this.OnPropertyChanged("InternalTitle");
        }

        public WebElement GetElement(string guid)
        {
            // Pre-order search: each direct child is compared before its subtree is searched. For
            // page → A → B, looking up B's GUID checks A, misses, then recurses into A and returns
            // B.
            foreach (IWebElement component in this.ChildComponents.OfType<IWebElement>())
            {
                if (component.GUID == guid)
                {
                    return component as WebElement;
                }

                // Children that are not WebElement arrive as null and are skipped by the helper's
                // null check.
                WebElement result = FindWebElementByGuid(component as WebElement, guid);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        public IWebElement[] WebElements
        {
            get
            {
                // Cast, unlike OfType in GetElement, throws InvalidCastException if any child does
                // not implement IWebElement.
                return this.ChildComponents.Cast<IWebElement>().ToArray();
            }
        }
        #endregion

        #region Export relative method
        public virtual bool CanExport()
        {
            // Virtual, so derived pages can decline export.
            return true;
        }

        public virtual ProjectContent Export(ExportContext context)
        {
            return ProjectContentFactories.ToContent(this, null, true);
        }

        /// <summary>
        /// Recursive helper for GetElement. A null webElement has no children to search, so null
        /// is returned for it.
        /// </summary>
        private WebElement FindWebElementByGuid(WebElement webElement, string guid)
        {
            if (webElement == null)
            {
                return null;
            }

            // Same compare-then-descend order as GetElement, so the first match in depth-first
            // order wins.
            foreach (IWebElement component in webElement.ChildComponents.OfType<IWebElement>())
            {
                if (component.GUID == guid)
                {
                    return component as WebElement;
                }
                else
                {
                    WebElement temp = FindWebElementByGuid(component as WebElement, guid);
                    if (temp != null)
                    {
                        return temp;
                    }
                }
            }
            return null;
        }
        #endregion

        static WebPage()
        {
            // Reads UriParser's static m_Context parser through reflection. If the field is absent
            // in the running framework, the constructor leaves everything unchanged.
            FieldInfo type = typeof(UriParser).GetField("m_Context", BindingFlags.Static | BindingFlags.NonPublic);
            if (type == null)
            {
                return;
            }
            UriParser uriParser = (UriParser)type.GetValue(null);
            FieldInfo field = typeof(UriParser).GetField("m_Flags", BindingFlags.Instance | BindingFlags.NonPublic);
            if (field == null)
            {
                return;
            }
            // ORs 32 into that parser's existing m_Flags, keeping every other bit. As a static
            // constructor, this runs once per application domain.
            int uriSyntaxFlags = (int)field.GetValue(uriParser);
            field.SetValue(uriParser, uriSyntaxFlags | 32);
        }

        #region ScriptableObject interface
        ScriptObjectCollection IScriptableObject.Scripts
        {
            get
            {
                return this.scripts;
            }
        }

        /// <summary>
        /// Re-raises changes from the scripts collection with the page as sender, so listeners
        /// subscribe to the page rather than the collection.
        /// </summary>
        private void scripts_ScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            EventHandler<ScriptReferenceModifiedEventArgs> scriptsModified = this.ScriptsModified;
            if (scriptsModified == null)
            {
                return;
            }

            scriptsModified(this, e);
        }

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        [Saved]
        public ScriptablePoint[] ScriptPoints
        {
            get
            {
                return this.scriptPoints;
            }

            set
            {
                this.scriptPoints = value;
            }
        }

        public void AttachScript(
          string scriptName,
          IScriptObject script,
          IScriptDefinition scriptDefinition)
        {
            this.scripts.AttachScript(scriptName, script, scriptDefinition);
        }

        public void DetachScript(string scriptName)
        {
            this.scripts.DetachScript(scriptName);
        }

        public IScriptObject GetScript(string scriptName)
        {
            return this.scripts.GetScript(scriptName);
        }

        public IScriptDefinition GetDefinition(string scriptName)
        {
            return this.scripts.GetDefinition(scriptName);
        }

        public object RunScript(string scriptName, params object[] args)
        {
            // With no handle, the script is logged under an empty component name.
            string componentName = string.Empty;
            if (this.Handle != null)
            {
                componentName = this.Handle.ShortName;
            }

            if (this.scripts == null)
            {
                return null;
            }

            // The owner handle is reassigned before each run, so the script sees the page's
            // current handle even if it changed after registration.
            this.scripts.ScriptOwnerHandle = this.Handle;
            return this.scripts.RunScriptWithLogging(scriptName, args, componentName);
        }
        #endregion
        protected override void OnRegisterComplete()
        {
            // The base registration runs before the owner handle is set.
            base.OnRegisterComplete();

            // Set the script host handle
            this.scripts.ScriptOwnerHandle = this.Handle;
        }

        public event ProtectionChangedEventHandler ProtectionChanged;

        public bool IsProtected
        {
            get
            {
                return this.protectionController.IsProtected;
            }
        }

        public bool CanBeProtected
        {
            get
            {
                // Web pages always allow protection; whether they are protected now is reported by
                // IsProtected.
                return true;
            }
        }

        public void Protect(string password)
        {
            // If the controller throws, no ProtectionChanged event is raised, because the event
            // follows the call.
            this.protectionController.Protect(password);

            ProtectionChangedEventHandler changedEventHandler = this.ProtectionChanged;
            if (changedEventHandler == null)
            {
                return;
            }

            // Protection passes the password to listeners; Unprotect below passes null.
            changedEventHandler(this, new ProtectionChangedEventArgs(password));
        }

        public void Unprotect(string password)
        {
            this.protectionController.Unprotect(password);

            ProtectionChangedEventHandler changedEventHandler = this.ProtectionChanged;
            if (changedEventHandler == null)
            {
                return;
            }

            changedEventHandler(this, new ProtectionChangedEventArgs(null));
        }

        public bool IsPasswordValid(string password)
        {
            return this.protectionController.IsPasswordValid(password);
        }

        #region Automatic Bindung

        public IEnumerable<IAutoTagBindTarget> BindingTargets
        {
            get
            {
                // Only children implementing IAutoTagBindTarget are offered; other elements are
                // ignored.
                return this.ChildComponents.OfType<IAutoTagBindTarget>();
            }
        }

        public bool CanCreateBindingTarget
        {
            get
            {
                // Reports the same condition that makes CreateBindingTarget throw.
                return this.ElementCreator != null;
            }
        }

        public IAutoTagBindTarget CreateBindingTarget(Type bindingTargetType)
        {
            if (this.ElementCreator == null)
            {
                throw new NotSupportedException("Element creation isn't supported");
            }

            // The created element is cast with 'as', so a type that does not produce a bind target
            // yields null rather than an exception.
            return this.ElementCreator.CreateElement(bindingTargetType, this) as IAutoTagBindTarget;
        }

        public IEnumerable<Type> SupportedNewBindingTargets
        {
            get
            {
                if (this.supportedBindingElements == null)
                {
                    // Searches the assembly of the runtime type, so a derived page in another
                    // assembly scans that assembly instead.
                    Type[] types = this.GetType().Assembly.GetTypes();
                    // Only the type array is cached. The Where query is deferred, so the attribute
                    // check reruns each time the result is enumerated.
                    this.supportedBindingElements = types.Where(p => p.GetCustomAttribute<AutoTagBindTargetAttribute>() != null);
                }
                return this.supportedBindingElements;
            }
        }
        public void Adding()
        {
        }

        public void Added()
        {
            // Leaves the page alone unless another WebPage under the same parent has an equal
            // GUID, as with a pasted copy. Reading GUID here may first generate one.
            if (!this.Parent.ChildComponents.OfType<WebPage>().Any(p => p != this && p.GUID == this.GUID))
            {
                return;
            }

            // A duplicate was found, so this page, not the existing sibling, takes new GUIDs.
            this.ChangeGuids();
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
