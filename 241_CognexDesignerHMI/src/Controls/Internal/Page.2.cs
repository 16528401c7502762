using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.Implementation.ObjectModel;
using Cognex.Designer.Scripting;
using Cognex.Diagnostics;
using Cognex.ServiceLocator;
using Cognex.Designer.HMI.Properties;

namespace Cognex.Designer.HMI.Controls.Internal
{
    using Resources = Cognex.Designer.HMI.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Represents a root container element.
    /// </summary>
    [Managed]
    [TypeName("Page")]
    public partial class Page : Element, IApplicationComponent, IElementContainer, INotifyCollectionChanged, IDisplayFolder, IAutoTagBindContainer, IProtectable
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event EventHandler<NameChangedEventArgs> DisplayFolderChanged;

        private readonly IComponentFactory componentFactory;
        private readonly ElementComponentContainer children;
        private readonly IPublisher publisher;
        private readonly IRegister register;
        private readonly ISystemInformation systemInformation;
        string displayFolder;
        private bool isActive;

        string title;
        bool isDefault;
        bool isFrozen;
        private PageMode mode;
        private IProjectComponentContainer parent;
        private static IEnumerable<Type> supportedNewBindingTargets;

        private readonly ProtectionController protectionController;

        /// <summary>
        /// Gets or sets the color of the gradient used to paint the background of the element.
        /// </summary>
        [Category(typeof(Resources), "Appearance")]
        [Editable(false)]
        [DisplayName(typeof(Resources), "Background")]
        public Color BackgroundColor
        {
            // Assumes the canvas background is a SolidColorBrush. Any other brush, or none, makes
            // this cast throw.
            get { return ((SolidColorBrush)CanvasHost.Background).Color; }
            set { CanvasHost.Background = new SolidColorBrush(value); }
        }

        /// <summary>
        /// Gets the root canvas element.
        /// </summary>
        public Canvas Canvas => CanvasHost;

        /// <summary>
        /// Gets the child components.
        /// </summary>
        public IEnumerable<IProjectComponent> ChildComponents => children.Children;
        public IEnumerable<IElement> ChildElements => ChildComponents.OfType<IElement>();

        /// <summary>
        /// Gets or sets the display folder.
        /// </summary>
        [Saved]
        public string DisplayFolder
        {
            get { return displayFolder; }
            set
            {
                // The event is raised only on a real change. Setting the same value again is a
                // no-op.
                if (value == displayFolder)
                {
                    return;
                }
                var oldfolder = displayFolder;
                displayFolder = value;
                this.DisplayFolderChanged?.Invoke(this, new NameChangedEventArgs(oldfolder, displayFolder));
            }
        }

        /// <summary>
        /// Gets or sets the title of the page.
        /// </summary>
        [Saved]
        public string InternalTitle
        {
            get { return title; }
            // Setting this property does not raise a change notification. SetTitle is the path
            // that does.
            set { title = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the page is active.
        /// </summary>
        [Published]
        public bool IsActive
        {
            get { return isActive; }
            private set
            {
                if (value != isActive)
                {
                    isActive = value;
                    OnPropertyChanged(nameof(IsActive));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the page is the default.
        /// </summary>
        [Editable(false)]
        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the page is frozen.
        /// </summary>
        public bool IsFrozen
        {
            get { return isFrozen; }
            private set { isFrozen = value; }
        }

        /// <summary>
        /// Gets or sets the mode class.
        /// </summary>
        [Saved]
        public PageMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        /// <summary>
        /// Gets the name of the page.
        /// </summary>
        [Published]
        public string PageName => Handle.ShortName;

        /// <summary>
        /// Gets the title of the page.
        /// </summary>
        [Published]
        public string Title => InternalTitle;

        IProjectComponentContainer IProjectComponent.Parent
        {
            get { return this.parent; }
            set { this.parent = value; }
        }

        public void AddChild(IProjectComponent component)
        {
            // Calls made from other threads are marshalled synchronously to the UI thread, because
            // the child list and the canvas belong to it. The caller blocks until the add has
            // finished.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => AddChild(component));
                return;
            }
            this.children.AddChild(component);
            // Only additions raise CollectionChanged here. RemoveChild and Clear do not raise it.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(
                NotifyCollectionChangedAction.Add,
                new[] { component }));
        }

        /// <summary>
        /// Brings an element to the front.
        /// </summary>
        /// <param name="element">The element.</param>
        public void BringToFront(IElement element)
        {
            this.children.MoveElementToFront(element);
        }

        /// <summary>
        /// Check if this page can contain the specified type.
        /// </summary>
        /// <param name="childType">Type name of element being added.</param>
        /// <param name="childContent">The current content why add a element. </param>
        /// <returns>True if the type is supported; false, otherwise.</returns>
        public bool CanContain(Type childType, ProjectContent childContent = null)
        {
            return TypeHelper.IsSubType(childType, typeof(IElement)) &&
                   !TypeHelper.IsSubType(childType, typeof(Page));
        }

        /// <summary>
        /// Clears the page.
        /// </summary>
        public void Clear()
        {
            // A snapshot is taken because removing children while enumerating the live child list
            // would invalidate the enumeration.
            var elements = this.ChildComponents.ToArray();
            for (int i = 0; i < elements.Length; i++)
            {
                var element = elements[i];
                this.children.RemoveChild(element);
            }
        }

        /// <summary>
        /// Freezes the page contents.
        /// </summary>
        public void Freeze()
        {
            // Freeze and Unfreeze are idempotent. Repeating either call neither touches the
            // bindings nor raises a notification.
            if (this.IsFrozen)
            {
                return;
            }
            using (var enumerator = this.ChildElements.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    // Freezing only turns off data bindings. The elements remain visible and
                    // enabled.
                    enumerator.Current.BindingsEnabled = false;
                }
            }

            this.IsFrozen = true;
            OnPropertyChanged(nameof(this.IsFrozen));
        }

        public void RemoveChild(IProjectComponent component)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(() => this.RemoveChild(component));
                return;
            }
            this.children.RemoveChild(component);
        }

        /// <summary>
        /// Resets the canvas scale.
        /// </summary>
        public void ResetScale()
        {
            CanvasHost.RenderTransform = null;
        }

        /// <summary>
        /// Sends an element to the back.
        /// </summary>
        /// <param name="element">The element.</param>
        public void SendToBack(IElement element)
        {
            this.children.MoveElementToBack(element);
        }

        /// <summary>
        /// Sets the title of the page.
        /// </summary>
        /// <param name="newTitle">The new title.</param>
        public void SetTitle(string newTitle)
        {
            InternalTitle = newTitle;
            // The notification names InternalTitle, even though Title reads from the same field.
            OnPropertyChanged(nameof(this.InternalTitle));
        }

        /// <summary>
        /// Sets the Z index of the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="index">The new Z index.</param>
        public void SetZIndex(IElement element, int index)
        {
            this.children.SetZIndex(element, index);
        }

        /// <summary>
        /// Unfreezes the page contents.
        /// </summary>
        public void Unfreeze()
        {
            if (!this.IsFrozen)
            {
                return;
            }
            using (var enumerator = this.ChildElements.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.BindingsEnabled = true;
                }
            }

            this.IsFrozen = false;
            OnPropertyChanged(nameof(this.IsFrozen));
        }

        /// <summary>
        /// Gets the scriptable points for the element.
        /// </summary>
        /// <returns>
        /// A collection of scriptable points.
        /// </returns>
        protected override ScriptablePoint[] GetAllScriptPoints()
        {
            // These Ids must match the names passed to RunScript in InternalEnableComplete and
            // InternalDisable.
            return new[]
                   {
                       new ScriptablePoint
                           {
                               Id = "EnableComplete",
                               DisplayName = "EnableComplete"
                           },
                       new ScriptablePoint
                           {
                               Id = "Disable",
                               DisplayName = "Disable"
                           }
                   };
        }

        /// <summary>
        /// Returns a value indicating whether the element supports containers. This method is called
        /// only once during the <see cref="Element.PrepareContainerSupport"/> call.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the element supports containers; <see langword="false"/>, otherwise.
        /// </returns>
        protected override bool GetContainerSupport()
        {
            return true;
        }

        /// <summary>
        /// Called when the element is to be disabled.
        /// </summary>
        /// <param name="designMode">Indicates whether the element is being disabled as part of a design-time operation.</param>
        protected override void InternalDisable(bool designMode)
        {
            // Children are disabled before the Disable script runs and before IsActive becomes
            // false. The script therefore sees the page still active, with its children already
            // disabled.
            foreach (var child in ChildElements)
            {
                child.Disable(designMode);
            }
            // Disabling always clears the frozen state, but it does not turn the children's
            // bindings back on.
            IsFrozen = false;
            OnPropertyChanged(nameof(this.IsFrozen));
            RunScript("Disable");
            IsActive = false;
        }

        /// <summary>
        /// Called when the element is to be enabled.
        /// </summary>
        /// <param name="designMode">Indicates whether the element is being enabled as part of a design-time operation.</param>
        protected override void InternalEnable(bool designMode)
        {
            // Enabling also clears the frozen state. The page is marked active only after every
            // child has been enabled.
            foreach (var child in ChildElements)
            {
                child.Enable(designMode);
            }
            IsFrozen = false;
            IsActive = true;
            OnPropertyChanged(nameof(this.IsFrozen));
        }

        protected override void InternalEnableComplete()
        {
            // The EnableComplete script runs after the base completion logic, so it sees a fully
            // enabled page.
            base.InternalEnableComplete();
            RunScript("EnableComplete");
        }

        /// <summary>
        /// Called when the child collection has been modified.
        /// </summary>
        /// <param name="e">The arguments.</param>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            this.CollectionChanged?.Invoke(this, e);
        }

        protected override void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            base.OnNameChanged(sender, e);
            // PageName is derived from the handle's short name, so a rename has to re-announce it.
            OnPropertyChanged(nameof(this.PageName));
        }

        /// <summary>
        /// Wired as the add hook of the child container: moves the component onto this page's
        /// canvas, taking it away from any previous parent first.
        /// </summary>
        private void AddRenderingElement(IProjectComponent c)
        {
            // A component that still reports another parent is detached from it, so one element is
            // never hosted by two containers at once. When the parent is already this page,
            // nothing is removed.
            if (!object.Equals(c.Parent, this))
            {
                c.Parent.RemoveChild(c);
            }

            // Components that are not elements have no visual content and are held in the child
            // list without being drawn.
            var elem = c as IElement;
            if (elem != null)
            {
                this.CanvasHost.Children.Add(elem.Content);
            }
        }

        /// <summary>
        /// Only elements that have not been registered yet (Handle is null) are registered,
        /// published and prepared. An element that already has a handle, for example one moved from
        /// another page, keeps its existing registration.
        /// </summary>
        private void AttachComponentFactory(IProjectComponent c)
        {
            var ele = c as IElement;
            if (ele == null)
            {
                return;
            }
            if (ele.Handle == null)
            {
                // Registration must come before publishing and Prepare, because publishing and
                // preparation rely on the element having a handle.
                this.register.RegisterComponent(ele, c.Name, this);
                this.publisher.PublishAll(ele);
                ele.Prepare();
            }
        }

        /// <summary>
        /// Counterpart of AttachComponentFactory: deletes the component only if it was registered,
        /// but always takes its content off the canvas, even when Handle is null.
        /// </summary>
        private void DetachComponentFactory(IProjectComponent c)
        {
            var ele = c as IElement;
            if (ele == null)
            {
                return;
            }
            if (ele.Handle != null)
            {
                this.componentFactory.DeleteComponent(ele);
            }
            this.CanvasHost.Children.Remove(ele.Content);
        }

        #region IApplicationComponent Members

        void IApplicationComponent.Registered()
        {
            children.Registered();
        }
        #endregion

        #region IAutoTagBindContainer Members

        public IEnumerable<IAutoTagBindTarget> BindingTargets => ChildComponents.OfType<IAutoTagBindTarget>();

        public bool CanCreateBindingTarget => componentFactory != null;

        public IAutoTagBindTarget CreateBindingTarget(Type bindingTargetType)
        {
            // The new element gets an empty name, which leaves naming to the component factory.
            // When componentFactory is null this call throws, so callers check
            // CanCreateBindingTarget first.
            Element newElement = componentFactory.CreateComponent<Element>(bindingTargetType, "", this);
            // Centers the element on the page. For example, Width 800 and element width 100 give X
            // = 350. An element larger than the page gets a negative offset.
            newElement.X = (Width - newElement.Width) / 2;
            newElement.Y = (this.Height - newElement.Height) / 2;
            AddChild(newElement);
            return newElement;
        }

        public IEnumerable<Type> SupportedNewBindingTargets
        {
            get
            {
                // The result is cached in a static field and shared by all pages, so assemblies
                // reported by systemInformation after the first call are never scanned. Two
                // threads reaching this check together may both build the list, and the last
                // assignment wins.
                if (supportedNewBindingTargets == null)
                {
                    Type baseType = typeof(Element);
                    List<Type> allTypes = new List<Type>();
                    foreach (var assembly in systemInformation.Assemblies)
                    {
                        // GetTypes throws ReflectionTypeLoadException if any type in an assembly
                        // cannot be loaded. Element itself is excluded, and any subclass, abstract
                        // ones included, passes this filter.
                        allTypes.AddRange(assembly.GetTypes().Where(t => (t != baseType) && baseType.IsAssignableFrom(t)));
                    }
                    // This Where is lazy and is re-evaluated on every enumeration. The attribute
                    // lookup therefore runs again each time callers iterate, but over the already
                    // fixed list of types.
                    supportedNewBindingTargets = allTypes.Where(ct => ct.GetCustomAttribute<AutoTagBindTargetAttribute>() != null);
                }

                return supportedNewBindingTargets;
            }
        }
        #endregion

        #region IProtectable Members

        /// <summary>
        /// Signals that the instance's protection status has changed.
        /// </summary>
        public event ProtectionChangedEventHandler ProtectionChanged;

        /// <summary>
        /// Gets a value indicating whether the object can be protected by providing a password.
        /// </summary>
        public bool CanBeProtected => true;

        /// <summary>
        /// Gets a value indicating whether the instance is protected by a password.
        /// </summary>
        public bool IsProtected => protectionController.IsProtected;

        /// <summary>
        /// Gets or sets the encrypted key used for the protectable instance.
        /// </summary>
        [Saved]
        public string SecurityKey
        {
            get { return protectionController.EncryptedPassword; }
            set { protectionController.EncryptedPassword = value; }
        }

        /// <summary>
        /// Returns a value indicating whether the password is valid for unprotecting the instance.
        /// </summary>
        /// <param name="password">The password being tested.</param>
        /// <returns><see langword="true"/> if the password is valid; otherwise, <see langword="false"/>.</returns>
        public bool IsPasswordValid(string password)
        {
            return this.protectionController.IsPasswordValid(password);
        }

        /// <summary>
        /// Protects the instance with the specified password.
        /// </summary>
        /// <param name="password">The password to be used for protection.</param>
        /// <remarks>The password should be stored in the <see cref="SecurityKey"/> property.</remarks>
        public void Protect(string password)
        {
            this.protectionController.Protect(password);
            ProtectionChangedEventHandler handler = this.ProtectionChanged;
            // The event is raised with null arguments, so handlers must not dereference them. If
            // the controller throws, as Unprotect does for a wrong password, no event is raised.
            if (handler == null)
            {
                return;
            }

            handler(this, null);
        }

        /// <summary>
        /// Unprotects a component that is configured with a password. Throws a <see cref="NotAuthorizedToAccessComponentException"/> if the password is invalid.
        /// </summary>
        /// <param name="password">The password to test.</param>
        public void Unprotect(string password)
        {
            this.protectionController.Unprotect(password);
            ProtectionChangedEventHandler handler = this.ProtectionChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, null);
        }
        #endregion
    }
}
