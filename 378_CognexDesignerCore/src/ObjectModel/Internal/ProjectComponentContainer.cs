/*
 * Base class for project components that hold child components. It keeps the children in a
 * ProjectComponentContainerHelper and adds argument checks, trace logging, notifications to each
 * child and CollectionChanged events around the helper's work. Both constructors hand the helper
 * this instance and the OnAddChild, OnRemoveChild and OnRegisterChild methods as callbacks. They
 * also get the publisher, component factory and register services from the current service
 * locator. Removal cleans up nested children, deletes registered components through the factory
 * and disposes disposable ones. Registration registers and publishes children that have no handle
 * yet.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System;
using System.Composition;
using System.Linq;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    public abstract class ProjectComponentContainer : ApplicationComponent, IProjectComponentContainer
    {

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        protected ProjectComponentContainer()
        {
            // Without supported child types, the helper alone decides what CanContain accepts.
            Container = new ProjectComponentContainerHelper(this, OnAddChild, OnRemoveChild, OnRegisterChild);

            IServiceLocator locator = Locator.Current;
            publisher = locator.GetInstance<IPublisher>();
            componentFactory = Locator.Current.GetInstance<IComponentFactory>();
            register = Locator.Current.GetInstance<IRegister>();
        }

        /// <summary>
        /// Same as the parameterless constructor, except the helper is also given the child types
        /// to allow.
        /// </summary>
        protected ProjectComponentContainer(params Type[] supportedChildTypes)
        {
            Container = new ProjectComponentContainerHelper(this, OnAddChild, OnRemoveChild, OnRegisterChild, supportedChildTypes);

            IServiceLocator locator = Locator.Current;
            publisher = locator.GetInstance<IPublisher>();
            componentFactory = Locator.Current.GetInstance<IComponentFactory>();
            register = Locator.Current.GetInstance<IRegister>();
        }

        public new string Name
        {
            // Once a handle exists, its ShortName wins and the stored name is ignored, so setting
            // Name only shows while Handle is null.
            get { return (Handle != null) ? Handle.ShortName : name; }
            set { name = value; }
        }

        string name;

        public IProjectComponentContainer Parent {get; set;}

        public IEnumerable<IProjectComponent> ChildComponents => Container.Children;

        public void AddChild(IProjectComponent component)
        {
            if(component == null)
                throw new ArgumentNullException("component");

            // CanContain is virtual, so a subclass's override decides here, not only the helper.
            if(!CanContain(component.GetType()))
                throw new ArgumentException("Child of this type is not supported as a child.", "component");

            // This hook runs before the child is notified or stored, so a subclass can throw here
            // and nothing changes.
            OnAddingChild(component);

            Logger.Trace("Adding child {0} to {1}", component.Name, Name);

            INotifyProjectComponent toNotify;
            if ((toNotify = component as INotifyProjectComponent) != null)
                toNotify.Adding();

            Container.AddChild(component);

            // The event fires after the helper has stored the child but before the child's Added
            // call.
            OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<IProjectComponent> { component }));

            Logger.Trace("Added child {0} to {1}", component.Name, Name);

            if ((toNotify = component as INotifyProjectComponent) != null)
                toNotify.Added();
        }

        public virtual bool CanContain(Type childType, ProjectContent childComponent = null)
        {
            // The default check uses only the type, and childComponent is ignored.
            return Container.CanContain(childType);
        }

        public virtual void Clear()
        {
            // ChildComponents is read again on each pass, and the first child is removed until
            // none are left, so each child gets the full removal sequence.
            while(ChildComponents.ToArray().Any())
                RemoveChild(ChildComponents.First());
        }

        public bool ContainsChild(string name)
        {
            return Container.ContainsChild(name);
        }

        public T[] GetAll<T>()
        {
            return ChildComponents.OfType<T>().ToArray();
        }

        public IProjectComponent GetChild(string name) 
        {
            return Container.GetChild(name);
        }

        public void RemoveChild(IProjectComponent component)
        {
            if (component == null)
                throw new ArgumentNullException("component");

            Logger.Trace("Removing child {0} from {1}", component.Name, Name);

            INotifyProjectComponent toNotify;
            // Removal runs in the opposite order to adding: the child hears Removing before the
            // OnRemovingChild hook runs.
            if ((toNotify = component as INotifyProjectComponent) != null)
                toNotify.Removing();

            OnRemovingChild(component);

            Container.RemoveChild(component);

            // Listeners get the Remove event before the child's Removed call.
            OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, new List<IProjectComponent> { component }));

            Logger.Trace("Removed child {0} from {1}", component.Name, Name);

            if ((toNotify = component as INotifyProjectComponent) != null)
                toNotify.Removed();
        }

        public void RemoveChild(string name)
        {
            IProjectComponent child = GetChild(name);
            // A name with no matching child throws KeyNotFoundException, not ArgumentException.
            if(child == null)
                throw new KeyNotFoundException();

            RemoveChild(child);
        }

        protected override void OnRegisterComplete()
        {
            // Tells the helper when this container's own registration has finished.
            Container.Registered();
        }

        protected virtual void OnAddingChild(IProjectComponent component) { }

        protected virtual void OnAddChild(IProjectComponent component) { }

        protected virtual void OnRemovingChild(IProjectComponent component) { }

        protected virtual void OnRemoveChild(IProjectComponent component)
        {
            IProjectComponentContainer container;
            if ((container = component as IProjectComponentContainer) != null)
            {

                // The children are copied to an array first, because each removal changes the
                // collection being looped over. Each child goes through the nested container's
                // RemoveChild, so it gets its own notifications and events.
                IProjectComponent[] children = container.ChildComponents.ToArray();
                for (int i = 0; i < children.Length; i++)
                {
                    IProjectComponent child = children[i];
                    container.RemoveChild(child);
                }
            }

            IApplicationComponent comp;
            // Only components that have a handle are deleted through the factory, and unregistered
            // ones are skipped.
            if ((comp = component as IApplicationComponent) != null
                && comp.Handle != null)
            {
                componentFactory.DeleteComponent(comp);
            }

            if (component is IDisposable toDispose)
                toDispose.Dispose();
        }

        protected virtual void OnRegisteringChild(IProjectComponent component) { }

        protected virtual void OnRegisterChild(IProjectComponent component)
        {
            IApplicationComponent comp;
            // A child that already has a handle is skipped. Otherwise it is registered under its
            // Name with this container as its parent and then published.
            if ((comp = component as IApplicationComponent) != null
                && comp.Handle == null)
            {
                register.RegisterComponent(comp, component.Name, this);

                publisher.PublishAll(comp);
            }
        }

        protected void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Checking for null lets adds and removes work when no one has subscribed.
            if (CollectionChanged != null)
                CollectionChanged(sender, e);
        }

        static readonly ILogger Logger = LogManager.GetLogger(typeof(ProjectComponentContainer));

        readonly ProjectComponentContainerHelper Container;

        IPublisher publisher;
        IComponentFactory componentFactory;
        IRegister register;
    }
}
