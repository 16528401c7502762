/*
 * Hosts a set of child elements on a WPF canvas and manages their lifetime as a page of the HMI.
 * An ElementComponentContainer owns the child list and receives AddToCanvas, RemoveFromCanvas and
 * RegisterChild as callbacks, which put element content on CanvasHost or take it off, and register
 * and publish new elements. Enabling or disabling the page passes down to every child and runs the
 * Page_Activated and Page_Deactivated scripts. Freezing switches child bindings off and on again.
 * Password protection goes through a ProtectionController. Auto-tag binding targets are created
 * centred on the page, from Element subtypes found by reflection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Properties;
using Cognex.Designer.Implementation.ObjectModel;
using Cognex.Designer.Scripting;

namespace Cognex.Designer.HMI.Controls.Internal {
    using Resources = Cognex.Designer.HMI.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [ManagedAttribute]
    [TypeNameAttribute("Page")]
    public partial class Page : Element, IElement, IRectangle, IApplicationComponent, IProjectComponent, IBindableObject, IProjectComponentContainer, INotifyCollectionChanged, IElementContainer, IDisplayFolder, IProtectable, IAutoTagBindContainer {
        private readonly IComponentFactory componentFactory;
        private readonly ElementComponentContainer elementContainer;
        private readonly IPublisher publisher;
        private readonly IRegister register;
        private readonly ISystemInformation systemInformation;
        private string displayFolder;
        private bool isActive;
        private NotifyCollectionChangedEventHandler collectionChanged;
        private EventHandler<NameChangedEventArgs> displayFolderChanged;
        private string internalTitle;
        private bool isDefault;
        private bool isFrozen;
        private PageMode mode;
        private IProjectComponentContainer parent;
        /// <summary>
        /// Static cache shared by every Page instance. SupportedNewBindingTargets fills it on its
        /// first read and never resets it.
        /// </summary>
        private static IEnumerable<Type> supportedBindingTargetTypes;
        /// <summary>
        /// Holds the protection state. SecurityKey, IsProtected, Protect and Unprotect all delegate
        /// to it.
        /// </summary>
        private readonly ProtectionController protectionController = new ProtectionController();
        private ProtectionChangedEventHandler protectionChanged;

        public Page(IComponentFactory factory, IRegister register, IPublisher objectPublisher, ISystemInformation systemInfo) {
            componentFactory = factory;
            this.register = register;
            publisher = objectPublisher;
            systemInformation = systemInfo;
            InitializeComponent();
            // The type list limits the container to IElement children, and the three private
            // methods are handed over as its callbacks.
            elementContainer = new ElementComponentContainer(this, AddToCanvas, RemoveFromCanvas, RegisterChild, new Type[] {typeof(IElement)});
            Focusable = true;
            X = 0d;
            Y = 0d;
        }

        /// <summary>
        /// Lock-free subscription: build a new combined delegate from the current one, and store it
        /// only if the field still holds the value that was read; otherwise retry, so concurrent
        /// subscribers never overwrite each other.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged {
            add {
                var event1 = collectionChanged;
                NotifyCollectionChangedEventHandler event2;
                do {
                    event2 = event1;
                    var event3 = (NotifyCollectionChangedEventHandler)Delegate.Combine(event2, value);
                    event1 = Interlocked.CompareExchange(ref collectionChanged, event3, event2);
                } while(event1 != event2);
            }
            remove {
                var event1 = collectionChanged;
                NotifyCollectionChangedEventHandler event2;
                do {
                    event2 = event1;
                    var event3 = (NotifyCollectionChangedEventHandler)Delegate.Remove(event2, value);
                    event1 = Interlocked.CompareExchange(ref collectionChanged, event3, event2);
                } while(event1 != event2);
            }
        }

        /// <summary>
        /// Same compare-and-swap loop as CollectionChanged.
        /// </summary>
        public event EventHandler<NameChangedEventArgs> DisplayFolderChanged {
            add {
                var event1 = displayFolderChanged;
                EventHandler<NameChangedEventArgs> event2;
                do {
                    event2 = event1;
                    var event3 = (EventHandler<NameChangedEventArgs>)Delegate.Combine(event2, value);
                    event1 = Interlocked.CompareExchange(ref displayFolderChanged, event3, event2);
                } while(event1 != event2);
            }
            remove {
                var event1 = displayFolderChanged;
                EventHandler<NameChangedEventArgs> event2;
                do {
                    event2 = event1;
                    var event3 = (EventHandler<NameChangedEventArgs>)Delegate.Remove(event2, value);
                    event1 = Interlocked.CompareExchange(ref displayFolderChanged, event3, event2);
                } while(event1 != event2);
            }
        }

        [CategoryAttribute(typeof(Resources), "Appearance")]
        [DisplayNameAttribute(typeof(Resources), "Background")]
        [EditableAttribute(false)]
        public System.Windows.Media.Color BackgroundColor {
            get {
                // Requires the canvas background to be a SolidColorBrush. Any other brush fails
                // the cast, and a null background leads to a null reference when Color is read.
                return ((SolidColorBrush)CanvasHost.Background).Color;
            }
            set {
                // Replaces the brush with a new one rather than changing the existing brush.
                CanvasHost.Background = new SolidColorBrush(value);
            }
        }

        public Canvas Canvas {
            get {
                return CanvasHost;
            }
        }

        public IEnumerable<IProjectComponent> ChildComponents {
            get {
                // Returns the container's own child sequence, not a copy.
                return elementContainer.Children;
            }
        }

        public IEnumerable<IElement> ChildElements {
            get {
                return ChildComponents.OfType<IElement>();
            }
        }

        [SavedAttribute]
        public string DisplayFolder {
            get {
                return displayFolder;
            }
            set {
                // Assigning the current value is a no-op and raises no event.
                if(value == displayFolder) {
                    return;
                }
                // Keeps the old value so the event carries both names. For example, "A" to "B"
                // raises NameChangedEventArgs("A", "B").
                var text1 = displayFolder;
                displayFolder = value;
                // Copies the handler to a local so it cannot become null between the check and the
                // call.
                var event1 = displayFolderChanged;
                if(event1 != null) {
                    event1(this, new NameChangedEventArgs(text1, displayFolder));
                }
            }
        }

        [SavedAttribute]
        public string InternalTitle {
            get {
                return internalTitle;
            }
            set {
                // Raises no change notification; SetTitle raises the one for Title.
                internalTitle = value;
            }
        }

        [PublishedAttribute]
        public bool IsActive {
            get {
                return isActive;
            }
            private set {
                // PropertyChanged is raised only when the value actually changes.
                if(value != isActive) {
                    isActive = value;
                    OnPropertyChanged("IsActive");
                }
            }
        }

        [EditableAttribute(false)]
        public bool IsDefault {
            get {
                return isDefault;
            }
            set {
                isDefault = value;
            }
        }

        public bool IsFrozen {
            get {
                return isFrozen;
            }
            private set {
                // Raises nothing itself; Freeze, Unfreeze, InternalEnable and InternalDisable
                // raise IsFrozen afterwards.
                isFrozen = value;
            }
        }

        [SavedAttribute]
        public PageMode Mode {
            get {
                return mode;
            }
            set {
                mode = value;
            }
        }

        [PublishedAttribute]
        public string PageName {
            get {
                // Read from the handle's short name; OnNameChanged raises a change for it after a
                // rename.
                return Handle.ShortName;
            }
        }

        [PublishedAttribute]
        public string Title {
            get {
                return InternalTitle;
            }
        }

        IProjectComponentContainer IProjectComponent.Parent {
            get {
                return parent;
            }
            set {
                parent = value;
            }
        }

        public void AddChild(IProjectComponent component) {
            // Off the UI thread, Dispatcher.Invoke re-runs this call synchronously on the
            // dispatcher thread, and the outer call then returns without adding twice.
            if(!Dispatcher.CheckAccess()) {
                Dispatcher.Invoke(() => AddChild(component));
                return;
            }
            elementContainer.AddChild(component);
            // Raises a single-item Add notification. RemoveChild and Clear raise no
            // CollectionChanged event.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new[] {
                component
            }));
        }

        public void BringToFront(IElement element) {
            elementContainer.MoveElementToFront(element);
        }

        /// <summary>
        /// childContent is not used.
        /// </summary>
        public bool CanContain(Type childType, ProjectContent childContent = null) {
            // True only for IElement subtypes that are not Page subtypes, so a page cannot contain
            // another page.
            if(!TypeHelper.IsSubType(childType, typeof(IElement))) {
                return false;
            }
            return !TypeHelper.IsSubType(childType, typeof(Page));
        }

        public void Clear() {
            // Takes a snapshot first so removals do not change the sequence being walked. Unlike
            // RemoveChild, Clear does not switch to the dispatcher thread.
            var numArray1 = ChildComponents.ToArray();
            for(var index1 = 0; index1 < numArray1.Length; index1++) {
                var component = numArray1[index1];
                elementContainer.RemoveChild(component);
            }
        }

        public void Freeze() {
            // Calling this again while frozen does nothing; Unfreeze mirrors this guard.
            if(IsFrozen) {
                return;
            }
            using(var enumerator = ChildElements.GetEnumerator()) {
                while(enumerator.MoveNext()) {
                    // Only elements currently in the page are affected. A child added later keeps
                    // its bindings on.
                    enumerator.Current.BindingsEnabled = false;
                }
            }
            IsFrozen = true;
            OnPropertyChanged("IsFrozen");
        }

        public void RemoveChild(IProjectComponent component) {
            if(!Dispatcher.CheckAccess()) {
                Dispatcher.Invoke(() => RemoveChild(component));
                return;
            }
            elementContainer.RemoveChild(component);
        }

        public void RemoveChild(string name) {
            // Looks the component up by name, then takes the dispatcher-aware path of the other
            // overload.
            RemoveChild(GetChild(name));
        }

        public bool ContainsChild(string name) {
            return elementContainer.ContainsChild(name);
        }

        public IProjectComponent GetChild(string name) {
            return elementContainer.GetChild(name);
        }

        public T[] GetAll<T>() {
            // Returns an array snapshot of the children assignable to T.
            return ChildComponents.OfType<T>().ToArray();
        }

        public void ResetScale() {
            // Dropping the transform removes any scaling applied to the canvas.
            CanvasHost.RenderTransform = null;
        }

        public void SendToBack(IElement element) {
            elementContainer.MoveElementToBack(element);
        }

        public void SetTitle(string newTitle) {
            InternalTitle = newTitle;
            OnPropertyChanged("Title");
        }

        public void SetZIndex(IElement element, int index) {
            elementContainer.SetZIndex(element, index);
        }

        public void Unfreeze() {
            if(!IsFrozen) {
                return;
            }
            using(var enumerator = ChildElements.GetEnumerator()) {
                while(enumerator.MoveNext()) {
                    enumerator.Current.BindingsEnabled = true;
                }
            }
            IsFrozen = false;
            OnPropertyChanged("IsFrozen");
        }

        protected override ScriptablePoint[] GetAllScriptPoints() {
            // Declares two script entry points: InternalEnableComplete runs Page_Activated and
            // InternalDisable runs Page_Deactivated.
            return new[] {
                new ScriptablePoint {
                    Id = "Page_Activated",
                    DisplayName = "Page_Activated"
                },
                new ScriptablePoint {
                    Id = "Page_Deactivated",
                    DisplayName = "Page_Deactivated"
                }
            };
        }

        protected override bool GetContainerSupport() {
            return true;
        }

        protected override void InternalDisable(bool designMode) {
            // Children are disabled before the page's own state changes.
            using(var enumerator = ChildElements.GetEnumerator()) {
                while(enumerator.MoveNext()) {
                    enumerator.Current.Disable(designMode);
                }
            }
            IsFrozen = false;
            OnPropertyChanged("IsFrozen");
            // The deactivation script runs while IsActive is still true; IsActive is cleared only
            // afterwards.
            RunScript("Page_Deactivated", Array.Empty<object>());
            IsActive = false;
        }

        protected override void InternalEnable(bool designMode) {
            // Enables every child first, then clears the frozen state and marks the page active.
            // Page_Activated is not run here but in InternalEnableComplete.
            using(var enumerator = ChildElements.GetEnumerator()) {
                while(enumerator.MoveNext()) {
                    enumerator.Current.Enable(designMode);
                }
            }
            IsFrozen = false;
            IsActive = true;
            OnPropertyChanged("IsFrozen");
        }

        protected override void InternalEnableComplete() {
            base.InternalEnableComplete();
            // Runs after the base completion, so the script sees the page after enabling has
            // finished.
            RunScript("Page_Activated", Array.Empty<object>());
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
            // The handler is copied to a local before invocation, as in DisplayFolder.
            var event1 = collectionChanged;
            event1?.Invoke(this, e);
        }

        protected override void OnNameChanged(object sender, NameChangedEventArgs e) {
            base.OnNameChanged(sender, e);
            // PageName comes from the handle, so a rename must also notify PageName.
            OnPropertyChanged("PageName");
        }

        private void AddToCanvas(IProjectComponent c) {
            // A component still owned by another container is first removed from it, because a WPF
            // element may have only one visual parent.
            if(!Equals(c.Parent, this)) {
                c.Parent.RemoveChild(c);
            }
            switch(c) {
                // Only IElement components get content on the canvas; other component types are
                // ignored here.
                case IElement element1:
                CanvasHost.Children.Add(element1.Content);
                break;
            }
        }

        private void RegisterChild(IProjectComponent c) {
            switch(c) {
                case IElement element1:
                // An element that already has a handle is already registered and is skipped, so
                // registration happens only once.
                if(element1.Handle != null) {
                    break;
                }
                // Order matters: register under the component's name with this page as owner, then
                // publish its members, then let it prepare.
                register.RegisterComponent(element1, c.Name, this);
                publisher.PublishAll(element1);
                element1.Prepare();
                break;
            }
        }

        private void RemoveFromCanvas(IProjectComponent c) {
            switch(c) {
                case IElement element1:
                // Only registered elements (non-null handle) are deleted through the factory; the
                // content leaves the canvas either way.
                if(element1.Handle != null) {
                    componentFactory.DeleteComponent(element1);
                }
                CanvasHost.Children.Remove(element1.Content);
                break;
            }
        }

        void IApplicationComponent.Registered() {
            // Forwards the registration notice to the container.
            elementContainer.Registered();
        }

        public IEnumerable<IAutoTagBindTarget> BindingTargets {
            get {
                // Children that can take an auto-tag binding.
                return ChildComponents.OfType<IAutoTagBindTarget>();
            }
        }

        public bool CanCreateBindingTarget {
            get {
                // True whenever the constructor was given a factory.
                return componentFactory != null;
            }
        }

        public IAutoTagBindTarget CreateBindingTarget(Type bindingTargetType) {
            // Creates the element with an empty name and this page as owner. A target type that is
            // not an Element makes the factory call fail.
            var component = componentFactory.CreateComponent<Element>(bindingTargetType, "", this);
            // Centres the element. For example, page width 800 and element width 200 give X = (800
            // − 200) / 2 = 300.
            component.X = (Width - component.Width) / 2;
            component.Y = (Height - component.Height) / 2;
            // Goes through AddChild, so the dispatcher switch and the Add notification apply.
            AddChild(component);
            return component;
        }

        public IEnumerable<Type> SupportedNewBindingTargets {
            get {
                var type1 = typeof(Element);
                // Only the first read scans the assemblies. Later reads, from any Page, reuse the
                // result even if the assembly list has changed since.
                if(supportedBindingTargetTypes == null) {
                    var list1 = new List<Type>();
                    foreach(var assembly in systemInformation.Assemblies) {
                        // Keeps every type deriving from Element, excluding Element itself.
                        list1.AddRange(assembly.GetTypes().Where((Type t) => {
                            if(t != type1) {
                                return type1.IsAssignableFrom(t);
                            }
                            return false;
                        }));
                    }
                    // Stores a deferred query, so the attribute filter re-runs over the fixed list
                    // each time the result is enumerated.
                    supportedBindingTargetTypes = list1.Where((Type ct) => {
                        return ct.GetCustomAttribute<AutoTagBindTargetAttribute>() != null;
                    });
                }
                return supportedBindingTargetTypes;
            }
        }

        /// <summary>
        /// Same compare-and-swap subscription loop as CollectionChanged.
        /// </summary>
        public event ProtectionChangedEventHandler ProtectionChanged {
            add {
                ProtectionChangedEventHandler event1;
                var event2 = protectionChanged;
                do {
                    event1 = event2;
                    var event3 = (ProtectionChangedEventHandler)Delegate.Combine(event1, value);
                    event2 = Interlocked.CompareExchange(ref protectionChanged, event3, event1);
                } while(event2 != event1);
            }
            remove {
                ProtectionChangedEventHandler event1;
                var event2 = protectionChanged;
                do {
                    event1 = event2;
                    var event3 = (ProtectionChangedEventHandler)Delegate.Remove(event1, value);
                    event2 = Interlocked.CompareExchange(ref protectionChanged, event3, event1);
                } while(event2 != event1);
            }
        }

        public bool CanBeProtected {
            get {
                // Pages always support protection.
                return true;
            }
        }

        public bool IsProtected {
            get {
                return protectionController.IsProtected;
            }
        }

        [SavedAttribute]
        public string SecurityKey {
            get {
                return protectionController.EncryptedPassword;
            }
            set {
                protectionController.EncryptedPassword = value;
            }
        }

        public bool IsPasswordValid(string password) {
            // The check is made by the controller; the result is passed through.
            return protectionController.IsPasswordValid(password);
        }

        public void Protect(string password) {
            // ProtectionChanged is raised only after the controller call returns, with null event
            // args.
            protectionController.Protect(password);
            var event1 = protectionChanged;
            event1?.Invoke(this, null);
        }

        public void Unprotect(string password) {
            // Same pattern as Protect: change through the controller first, then notify with null
            // args.
            protectionController.Unprotect(password);
            var event1 = protectionChanged;
            event1?.Invoke(this, null);
        }
    }
}
