using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    /// <summary>
    /// Helper class used by objects that implement IProjectComponentContainer.
    /// </summary>
    public class ProjectComponentContainerHelper : INotifyCollectionChanged
    {
        #region -- Constructors --

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProjectComponentContainerHelper(IProjectComponentContainer parent, Action<IProjectComponent> addAction, 
            Action<IProjectComponent> removeAction, Action<IProjectComponent> registrationAction, params Type[] supportedChildTypes)
        {
            // The add and remove actions may be null. The registration action is invoked without a
            // null check.
            m_parent = parent;
            m_addAction = addAction;
            m_removeAction = removeAction;
            m_registrationAction = registrationAction;
            m_supportedChildTypes = supportedChildTypes;
        }
        #endregion

        #region -- INotifyCollectionChanged Implementation --

        /// <summary>
        /// An event occurs when the collection changes.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        // the collection of all children.
        private readonly ObservableCollection<IProjectComponent> m_children = new ObservableCollection<IProjectComponent>();
        #endregion

        #region -- IProjectComponentContainer compatibles --

        /// <summary>
        /// Gets an enumerable of sub-components.
        /// </summary>
        public IEnumerable<IProjectComponent> Children { get { return m_children; } }

        /// <summary>
        /// Adds a new child to the container.
        /// </summary>
        /// <param name="component">The child to add</param>
        public virtual void AddChild(IProjectComponent component)
        {
            if (component == null)
                throw new ArgumentNullException(nameof(component));

            if (!CanContain(component.GetType()))
                throw new ArgumentException("Container can not contain a child of type", nameof(component));

            // Names are compared ignoring case, so "Main" and "main" collide.
            if (ContainsChild(component.Name))
                throw new ArgumentException("A component with the following name already exists: " + component.Name);
            
            m_children.Add(component);

            // Parent is set before registration so the registration action sees the child
            // attached.
            component.Parent = m_parent;
                        
            var applicationComponent = m_parent as IApplicationComponent;
            // Children are registered here only once the parent is an application component with a
            // Handle. Until then they wait for Registered(), so a child added before that point is
            // never registered twice.
            if (applicationComponent?.Handle != null)
            {
                try
                {
                    OnRegisterChild(component);
                }
                catch (AbortStartupException)
                {
                    // An AbortStartupException propagates unchanged, and the child stays in the
                    // collection with its Parent set.
                    throw;
                }
                catch (Exception)
                {
                    // The registration action may already have removed the child. RemoveChild also
                    // clears Parent, runs the remove action and raises Remove, even though no Add
                    // notification was raised.
                    if (m_children.Any(c => c == component))
                        RemoveChild(component);

                    throw;
                }
            }

            // The add action and the Add notification happen only after registration succeeds or
            // is skipped.
            m_addAction?.Invoke(component);

            // notify UI of the addition
            OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<IProjectComponent> { component }, -1));
        }

        /// <summary>
        /// Gets a value indicating whether the helper instance can contain a child instance of the specified type.
        /// </summary>
        /// <param name="childType">The type of object that is required to be added to the container.</param>
        /// <returns>true if the container can contain a child instance of the specified type.</returns>
        public virtual bool CanContain(Type childType)
        {
            // With no supported types given, this is always false and AddChild always throws.
            return m_supportedChildTypes.Any(supportedChildType => TypeHelper.IsSubType(childType, supportedChildType));
        }

        /// <summary>
        /// Gets whether the container contains a project component with the specified name.
        /// </summary>
        /// <param name="name">The name of the child to search for.</param>
        /// <returns>true if a project component with the specified name exists, otherwise false.</returns>
        public virtual bool ContainsChild(string name)
        {
            return Children.Any(c => String.Equals(name, c.Name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Gets the child of the project component container with the specified name.
        /// </summary>
        /// <param name="name">The name of the child to retrieve.</param>
        /// <returns>The child with the specified name, if one exists, otherwise null.  The name
        /// specified is not case-sensitive.</returns>
        public IProjectComponent GetChild(string name)
        {
            return m_children.FirstOrDefault(c => String.Equals(name, c.Name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Removes a child from the container.
        /// </summary>
        /// <param name="component">The child to remove</param>
        public virtual void RemoveChild(IProjectComponent component)
        {
            if (component == null)
                throw new ArgumentNullException(nameof(component));

            // remove from the internal list and loose our parent
            m_children.Remove(component);
            // A component that was not in the collection still has its Parent cleared and still
            // raises the remove action and notification.
            component.Parent = null;

            m_removeAction?.Invoke(component);
            
            // notify UI of the removal
            OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, new List<IProjectComponent> { component }, -1));
        }
        
        /// <summary>
        /// This should be called when IProjectComponent.Registered has been completed to allow child plugins to register.
        /// </summary>
        public void Registered()
        {
            // This iterates over a snapshot, because registration may add or remove children.
            // Changing m_children during enumeration would throw InvalidOperationException.
            foreach (var child in m_children.ToArray())
                OnRegisterChild(child);
        }

        /// <summary>
        /// Registers the specified child.
        /// </summary>
        /// <param name="child">The child component to register.</param>
        protected void OnRegisterChild(IProjectComponent child)
        {
            m_registrationAction(child);
        }
        #endregion
        
        /// <summary>
        /// Called when the collection changes to Notify the event subscribers.
        /// </summary>
        protected void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // This event is raised by the helper itself with index -1 (position unknown). It is
            // separate from the ObservableCollection's own event, which is not exposed.
            CollectionChanged?.Invoke(sender, e);
        }

        #region -- Variables --
        private readonly IProjectComponentContainer m_parent;
        private readonly Action<IProjectComponent> m_addAction;
        private readonly Action<IProjectComponent> m_removeAction;
        private readonly Action<IProjectComponent> m_registrationAction;
        private readonly Type[] m_supportedChildTypes;
        #endregion
    }
}
