namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.Scripting;
    using Cognex.Designer.Scripting.Internal;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Cognex.Designer.WebHMI.Controls.Internal;
    using Cognex.Designer.Implementation.ObjectModel;

    [TypeName("WebPage")]
    public partial class WebPage : ProjectComponentContainer, IExportable, IDisplayFolder, IScriptableObject, IProtectable, IWebComponent, IAutoTagBindContainer
    {
        static WebPage()
        {
            DisablePathLengthLimitForEvents();
        }

        /// <summary>
        /// Occurs when the display folder changes.
        /// </summary>
        public event EventHandler<NameChangedEventArgs> DisplayFolderChanged;

        [Saved]
        public string SecurityKey
        {
            // The password is persisted through the protection controller, so saving and loading
            // this property restores the protected state.
            get { return this.protectionController.EncryptedPassword; }
            set { this.protectionController.EncryptedPassword = value; }
        }

        [Saved]
        public string GUID
        {
            get
            {
                // A missing or whitespace-only ID is replaced lazily with a new GUID on first
                // read, so this getter never returns null or blank. A blank value that is loaded
                // or set is also replaced on the next read.
                if (string.IsNullOrWhiteSpace(this._guid))
                {
                    this._guid = Guid.NewGuid().ToString();
                }

                return this._guid;
            }

            set
            {
                this._guid = value;
            }
        }

        [Saved]
        public string[] LocalTags
        {
            get
            {
                // The list is built live from the host's tags on every read. It holds the short
                // names of Local tags that have this page among their ancestors. The setter
                // ignores its value, so a loaded list never changes the tags.
                return (from t in Host.Tags.Tags
                        where (t.Category == TagCategory.Local
                               && t.Handle.GetAncestors().Contains(this.Handle))
                        select t.Handle.Name).ToArray();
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
                this.SetBackingField(ref this.width, value, nameof(this.Width));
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
                this.SetBackingField(ref this.height, value, nameof(this.Height));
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
                this.SetBackingField(ref this.isDefault, value, nameof(this.IsDefault));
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
                this.SetBackingField(ref this.mode, value, nameof(this.Mode));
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
            get { return this.borderColor;  }
            set { this.borderColor = value; }
        }

        [Saved]
        public int? BorderSize
        {
            get { return this.borderSize;  }
            set { this.borderSize = value; }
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
            get { return this.fitToScreen;  }
            set { this.fitToScreen = value; }
        }

        [Saved]
        public string DisplayFolder
        {
            get { return this.displayFolder; }

            set 
            { 
                // The arguments are built before the field is assigned, so they carry both the old
                // and the new folder. The event is raised even when the value does not change.
                var args = new NameChangedEventArgs(this.displayFolder, value);
                this.displayFolder = value;
                this.DisplayFolderChanged?.Invoke(this, args);
            }
        }

        public string Title
        {
            get
            {
                return this.InternalTitle;
            }
        }

        /// <summary>
        /// Changes the title, used for the object name. This will lead to a change in the title binding.
        /// </summary>
        /// <param name="newTitle">The new title that is given to the web component.</param>
        public void SetTitle(string newTitle)
        {
            this.InternalTitle = newTitle;
            // InternalTitle has a plain setter that raises nothing. This notification on Title is
            // what lets title bindings update.
            this.OnPropertyChanged(nameof(this.Title));
        }
        
        /// <summary>
        /// Get the web element with the input guid.
        /// </summary>
        /// <param name="guid">The GUID to look for.</param>
        /// <returns>The WebElement with the given GUID.</returns>
        public WebElement GetElement(string guid)
        {
            // The search is depth-first and returns the first match, so if IDs are duplicated, the
            // first one in child order wins. It returns null when nothing matches.
            foreach (IWebElement w in this.ChildComponents.OfType<IWebElement>())
            {
                if (w.GUID == guid)
                {
                    // A child that implements IWebElement but is not a WebElement gives null here,
                    // even though its GUID matched.
                    return w as WebElement;
                }

                var o = GetElement(w as WebElement, guid);

                if (o != null)
                {
                    return o;
                }
            }

            return null;
        }

        private WebElement GetElement(WebElement e, string guid)
        {
            if (e == null)
            {
                return null;
            }

            foreach (IWebElement w in e.ChildComponents.OfType<IWebElement>())
            {
                if (w.GUID == guid)
                {
                    return w as WebElement;
                }

                // Recursion goes only as deep as the element nesting. A null from the cast yields
                // no further search below that element.
                var c = GetElement(w as WebElement, guid);

                if (c != null)
                {
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the web elements.
        /// </summary>
        /// <value>The web elements.</value>
        public IWebElement[] WebElements
        {
            // Unlike GetElement, this uses Cast, so it throws if any direct child is not an
            // IWebElement. Only direct children are listed.
            get { return this.ChildComponents.Cast<IWebElement>().ToArray(); }
        }

        /// <summary>
        /// Determines whether this instance [can export].
        /// </summary>
        /// <returns>True if this instance can export.</returns>
        public virtual bool CanExport()
        {
            return true;
        }

        /// <summary>
        /// Export the web page..
        /// </summary>
        /// <param name="context">The export context.</param>
        /// <returns>The exported project content.</returns>
        public virtual ProjectContent Export(ExportContext context)
        {
            // The whole page is exported as content through ToContent. The export context is not
            // used.
            return this.ToContent(null, true);
        }

        /// <summary>
        /// Disables the path length limit for events.
        /// </summary>
        private static void DisablePathLengthLimitForEvents()
        {
            // This runs once per AppDomain, from the static constructor, and changes the shared
            // parser that System.Uri uses for http addresses. The change therefore reaches every
            // Uri built in the process, not only those of this page.
            var type = typeof(System.UriParser);

            // Both fields are private members of the framework and are read by name through
            // reflection. If a runtime lacks either one, the method returns without changing
            // anything, so type initialization does not fail.
            var field = type.GetField("HttpSyntax", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

            if (field == null)
            {
                return;
            }

            var builtInUri = (field.GetValue(null)) as System.UriParser;

            field = type.GetField("m_Flags", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            if (field == null)
            {
                return;
            }

            var value = (int)field.GetValue(builtInUri);

            // The bit is ORed into the existing flags, so every other flag the parser already has
            // stays as it was.
            value |= 0x20;

            // The new value is written back into the same shared parser instance that was read, so
            // the change takes effect in place.
            field.SetValue(builtInUri, value);
        }

        /// <summary>
        /// Gets the script object collection.
        /// </summary>
        /// <value>The script ojbect collection.</value>
        private ScriptObjectCollection ScriptObjectCollection
        {
            get { return this.scriptObjects; }
        }

        /// <summary>
        /// Raises the <see cref="ScriptsModified"/> event with this object as the sender.
        /// </summary>
        /// <param name="sender">The sender of the original event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            this.ScriptsModified?.Invoke(this, e);
        }

        /// <summary>
        /// Occurs when the scripting engine modifies a script reference.
        /// </summary>
        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        [Saved]
        public ScriptablePoint[] ScriptPoints
        {
            get { return this.scriptPoints; }
            set { this.scriptPoints = value; }
        }

        /// <summary>
        /// Attaches a script with the given name to this object.
        /// </summary>
        /// <param name="scriptName">The name of the script to attach.</param>
        /// <param name="script">The script object.</param>
        /// <param name="scriptDefinition">The script definition.</param>
        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            this.ScriptObjectCollection.AttachScript(scriptName, script, scriptDefinition);
        }

        /// <summary>
        /// Detaches the script with the given name from this object.
        /// </summary>
        /// <param name="scriptName">The name of the script to detach.</param>
        public void DetachScript(string scriptName)
        {
            this.ScriptObjectCollection.DetachScript(scriptName);
        }

        /// <summary>
        /// Retrieves the script object for the given script name.
        /// </summary>
        /// <param name="scriptName">The name of the script to retrieve.</param>
        /// <returns>The IScriptObject associated with the given name. <c>null</c>, if there is no script associated with the given name on this object.</returns>
        public IScriptObject GetScript(string scriptName)
        {
            return this.ScriptObjectCollection.GetScript(scriptName);
        }

        /// <summary>
        /// Retrieves the script definition for the given script name.
        /// </summary>
        /// <param name="scriptName">The name of the script to retrieve.</param>
        /// <returns>The IScriptDefinition associated with the given name. <c>null</c>, if there is no script associated with the given name on this object.</returns>
        public IScriptDefinition GetDefinition(string scriptName)
        {
            return this.ScriptObjectCollection.GetDefinition(scriptName);
        }

        /// <summary>
        /// Runs the script with the given name in the script collection.
        /// </summary>
        /// <param name="scriptName">The name of the script to run.</param>
        /// <param name="args">The arguments, in order, to execute the script with.</param>
        /// <returns>The result of the script.</returns>
        public object RunScript(string scriptName, params object[] args)
        {
            string ownerName = string.Empty;
            if (this.Handle != null)
            {
                ownerName = this.Handle.ShortName;
            }

            if (this.ScriptObjectCollection != null)
            {
                // The owner handle is set again before each run, so scripts see the current handle
                // even if it changed after registration.
                this.ScriptObjectCollection.ScriptOwnerHandle = this.Handle;

                // ownerName stays empty when the page has no handle yet.
                return this.ScriptObjectCollection.RunScriptWithLogging(scriptName, args, ownerName);
            }

            // Null is returned both when there is no collection and when the script itself returns
            // null.
            return null;
        }

        /// <summary>
        /// Method called when the object finished registering.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();

            // The handle is only valid once registration is complete, so scripts get their owner
            // at this point.
            this.ScriptObjectCollection.ScriptOwnerHandle = this.Handle;
        }

        /// <summary>
        /// Occurs when the protection state changes.
        /// </summary>
        public event ProtectionChangedEventHandler ProtectionChanged;

        /// <summary>
        /// Gets a value indicating whether this instance is protected.
        /// </summary>
        /// <value>
        /// <c>True</c> if this instance is protected; otherwise, <c>false</c>.
        /// </value>
        public bool IsProtected
        {
            get { return this.protectionController.IsProtected; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can be protected.
        /// </summary>
        /// <value>
        /// <c>True</c> if this instance can be protected; otherwise, <c>false</c>.
        /// </value>
        public bool CanBeProtected
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Protects this instance and raises the <see cref="ProtectionChanged"/> event with the supplied password.
        /// </summary>
        /// <param name="password">The password to protect this object with.</param>
        /// <exception cref="PasswordAlreadySetException">This exception is thrown if this object is already protected.</exception>
        /// <exception cref="PasswordTooLongException">The password exceeds the maximum length permitted.</exception>
        /// <exception cref="ArgumentNullException">The supplied password is <c>null</c>.</exception>
        public void Protect(string password)
        {
            // The controller runs first, so if it throws, for example because the page is already
            // protected or the password is too long, no event is raised.
            this.protectionController.Protect(password);
            var protectedHandler = this.ProtectionChanged;

            if (protectedHandler != null)
            {
                // The plain password is passed to the event handlers. SecurityKey holds only the
                // controller's encrypted form.
                protectedHandler(this, new ProtectionChangedEventArgs(password));
            }
        }

        /// <summary>
        /// Unprotects this instance and raises the <see cref="ProtectionChanged"/> event.
        /// </summary>
        /// <param name="password">The password to be protected.</param>
        /// <exception cref="InvalidPasswordException">The supplied password is not the correct password for this object.</exception>
        /// <exception cref="InvalidOperationException">This exception is thrown if this object is not protected.</exception>
        /// <exception cref="ArgumentNullException">This exception is thrown if the supplied password is <c>null</c>.</exception>
        public void Unprotect(string password)
        {
            // The event is raised only after the controller accepts the password.
            this.protectionController.Unprotect(password);
            var protectedHandler = this.ProtectionChanged;

            if (protectedHandler == null)
            {
                return;
            }

            // A null password in the event arguments marks the page as unprotected.
            protectedHandler(this, new ProtectionChangedEventArgs(null));
        }

        /// <summary>
        /// Determines whether the specified password is valid.
        /// </summary>
        /// <param name="password">The password to check the validity of.</param>
        /// <returns>
        ///   <c>True</c> if the specified password is valid; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPasswordValid(string password)
        {
            return this.protectionController.IsPasswordValid(password);
        }

        /// <summary>
        /// Gets the available binding targets.
        /// </summary>
        /// <value>The available binding targets.</value>
        public IEnumerable<IAutoTagBindTarget> BindingTargets
        {
            get { return this.ChildComponents.OfType<IAutoTagBindTarget>(); }
        }

        /// <summary>
        /// Gets a value indicating whether new binding targets can be created from this instance.
        /// </summary>
        /// <value>
        /// <c>True</c> if new binding targets can be created from this instance; otherwise, <c>false</c>.
        /// </value>
        public bool CanCreateBindingTarget => this.elementCreator != null;

        /// <summary>
        /// Creates the new binding target.
        /// </summary>
        /// <param name="bindingTargetType">The type supplied must exist in the collection of supported types.</param>
        /// <returns>The new binding target created.</returns>
        public IAutoTagBindTarget CreateBindingTarget(Type bindingTargetType)
        {
            if (this.elementCreator == null)
            {
                // Callers should check CanCreateBindingTarget first.
                throw new NotSupportedException("WebPage has no creator, can not create element.");
            }

            // The result is null when the created element is not an IAutoTagBindTarget.
            return this.elementCreator.CreateElement(bindingTargetType, this) as IAutoTagBindTarget;
        }

        private IEnumerable<Type> supportedNewBindingTargets;

        /// <summary>
        /// Gets the supported new binding targets.
        /// </summary>
        /// <value>The supported new binding targets.</value>
        public IEnumerable<Type> SupportedNewBindingTargets
        {
            get
            {
                if (this.supportedNewBindingTargets == null)
                {
                    // The query is cached but deferred, so the assembly's types are scanned again
                    // each time the sequence is enumerated. Only types in this page's assembly
                    // that carry AutoTagBindTargetAttribute are included.
                    this.supportedNewBindingTargets = this.GetType().Assembly.GetTypes().Where(p => p.GetCustomAttribute<AutoTagBindTargetAttribute>() != null);
                }

                return this.supportedNewBindingTargets;
            }
        }

        /// <summary>
        /// Notifies the created component that it is in the process of being added.
        /// </summary>
        /// <remarks>Adding/Added and Removing/Removed generally occur around an action in the
        /// IDE, as opposed to the Create and Register messages autmatically sent by the
        /// Core.</remarks>
        public void Adding()
        {
        }

        /// <summary>
        /// Notifies the created component that it has just been added.
        /// </summary>
        /// <remarks>Adding/Added and Removing/Removed generally occur around an action in the
        /// IDE, as opposed to the Create and Register messages autmatically sent by the
        /// Core.</remarks>
        public void Added()
        {
            // Two pages count as duplicates when they share a GUID, which can happen when a copy
            // is pasted beside its source. Only sibling WebPages under the same parent are
            // compared, and the page itself is skipped. The cast assumes the Parent is an
            // IProjectComponentContainer.
            var exists = ((IProjectComponentContainer)this.Parent).ChildComponents.OfType<WebPage>().Any(a => a != this && a.GUID==this.GUID);
            if (exists)
            {
                // Only the copy that has just been added gets new IDs. The page already in the
                // container keeps its own.
                this.ChangeGuids();
            }
        }

        /// <summary>
        /// Notifies the created component that it is in the process of being removed.
        /// </summary>
        /// <remarks>Adding/Added and Removing/Removed generally occur around an action in the
        /// IDE, as opposed to the Create and Register messages autmatically sent by the
        /// Core.</remarks>
        public void Removing()
        {
        }

        /// <summary>
        /// Notifies the created component that it has just been removed.
        /// </summary>
        /// <remarks>Adding/Added and Removing/Removed generally occur around an action in the
        /// IDE, as opposed to the Create and Register messages autmatically sent by the
        /// Core.</remarks>
        public void Removed()
        {
        }
    }
}
