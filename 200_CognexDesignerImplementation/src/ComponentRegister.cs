using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using NLog;
using ComponentEventArgs = Cognex.Designer.Core.ObjectModel.Internal.ComponentEventArgs;

namespace Cognex.Designer.Implementation
{
    /// <summary>
    /// Thread-safe implementation of the IRegister interface.
    /// </summary>
    public partial class ComponentRegister : IRegister
    {

        #region Nested type: Reader

        private sealed partial class Reader : IDisposable
        {
            private enum MethodExecutionState
            {
                Disposed = 0,
                ReleasedReader = 1,
                ReleasedWriter = 2,
                DowngradedFromWriter = 3
            }

            private readonly ReaderWriterLock rwLock;
            private Boolean disposed;
            private LockCookie lockCookie;
            private MethodExecutionState state;

            #region Instance Control

            /// <summary>
            /// Implements the IDisposable interface for the reader.
            /// </summary>
            public void Dispose()
            {
                // A second Dispose leaves the lock alone, so the lock is never released twice.
                if (!disposed) {
                    disposed = true;
                    // Each state undoes exactly what was acquired. DowngradedFromWriter uses the
                    // saved cookie to return to the reader lock held before the upgrade, so the
                    // outer reader stays held.
                    switch (state) {
                        case MethodExecutionState.DowngradedFromWriter:
                            rwLock.DowngradeFromWriterLock(ref lockCookie);
                            break;
                        case MethodExecutionState.ReleasedWriter:
                            rwLock.ReleaseWriterLock();
                            break;
                        case MethodExecutionState.ReleasedReader:
                            rwLock.ReleaseReaderLock();
                            break;
                    }
                    this.state = MethodExecutionState.Disposed;
                }
                GC.SuppressFinalize(this);
            }

            #endregion /Instance Control
        }

        #endregion /Nested type: Reader

        private readonly ReaderWriterLock rwLock;
        private readonly WeakEvent<EventHandler<ComponentEventArgs>> componentAdded;
        private readonly WeakEvent<EventHandler<ComponentEventArgs>> componentRemoved;
        private readonly WeakEvent<EventHandler<ComponentEventArgs>> componentRemoving;
        /// <summary>
        /// This is a plain event, unlike the three weak events above, so its subscribers are held
        /// strongly until they unsubscribe.
        /// </summary>
        private event EventHandler<ComponentEventArgs> componentRenamed;

        private readonly Dictionary<Int32, IApplicationComponent> regPool;
        private readonly Dictionary<String, Handle> groupComponents;

        /// <summary>
        /// Registry log.
        /// </summary>
        private static readonly Logger Logger = SystemLog.GetCurrentClassLogger();


        #region Events

        /// <summary>
        /// Raised after a component is added to the register.
        /// </summary>
        public event EventHandler<ComponentEventArgs> ComponentAdded
        {
            add { componentAdded.Add(value); }
            remove { componentAdded.Remove(value); }
        }

        /// <summary>
        /// Raised after a component is removed from the register.
        /// </summary>
        public event EventHandler<ComponentEventArgs> ComponentRemoved
        {
            add { componentRemoved.Add(value); }
            remove { componentRemoved.Remove(value); }
        }

        /// <summary>
        /// Raised just before a component is removed from the register.
        /// </summary>
        public event EventHandler<ComponentEventArgs> ComponentRemoving
        {
            add { componentRemoving.Add(value); }
            remove { componentRemoving.Remove(value); }
        }

        /// <summary>
        /// Raised after a component is renamed inside 
        /// the register.
        /// </summary>
        public event EventHandler<ComponentEventArgs> ComponentRenamed
        {
            add { componentRenamed += value; }
            remove { componentRenamed -= value; }
        }

        /// <summary>
        /// Raised after a component's handle is added to, removed from or moved inside the
        /// register; the items of the arguments are the handles.
        /// </summary>
        public event EventHandler<NotifyCollectionChangedEventArgs> ComponentChanged;

        #endregion


        #region Instance Control

        /// <summary>
        /// Creates and returns a new instance of the register.
        /// </summary>
        /// <returns>The new register instance.</returns>
        public static IRegister Create()
        {
            // The returned instance is the concurrent subclass, not this class itself.
            return new ConcurrentComponentRegister();
        }

        #endregion /Instance Control

        #region Methods

        /// <summary>
        /// Helper for raising the <c>ComponentAdded</c> event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        public void ComponentAdded_RaiseEvent(object sender,
                                              ComponentEventArgs e)
        {
            componentAdded.Raise(sender, e);
            ComponentChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, e.Handle));
        }

        /// <summary>
        /// Helper for raising the <c>ComponentRemoved</c> event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        public void ComponentRemoved_RaiseEvent(object sender,
                                                ComponentEventArgs e)
        {
            componentRemoved.Raise(sender, e);
            ComponentChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, e.Handle));
        }

        /// <summary>
        /// Helper for raising the <c>ComponentRemoving</c> event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        public void ComponentRemoving_RaiseEvent(object sender,
                                                 ComponentEventArgs e)
        {
            componentRemoving.Raise(sender, e);
        }


        /// <summary>
        /// Moves a registered component to a different group component.
        /// </summary>
        /// <param name="handle">Specifies the registered component to move.</param>
        /// <param name="newParent">Specifies the group component where the component 
        /// should be moved to.</param>
        public void ChangeComponentPath(Handle handle,
                                        IApplicationComponent newParent)
        {
            var newHandle = newParent != null ? newParent.Handle : null;
            // Handles are compared by reference. Moving to the current parent (including null for
            // the top level) does nothing and raises no event.
            if (newHandle == handle.Parent) {

                // nothing changed; handle is already in newGroup
                return;
            }

            using (CreateWriter()) {
                // The short name is made unique inside the target group before anything is
                // removed, so a clash there gets a different short name instead of an error.
                var shortName = GetUniqueShortName(newParent, handle.ShortName);
                var newFullName = GetFullName(newParent, shortName);

                // remove the names of the branch from the register
                RemoveChildNames(handle);
                // The child names are removed while the handle still has its old parent. This way
                // the keys being removed are the old paths. Doing it after Move would look up the
                // new paths instead.
                Remove(handle.Name);

                // insert handle in new parent
                try {
                    Move(handle, newHandle);
                } catch (ArgumentException) {
                    // the handle was not moved; restore the names of the branch
                    InsertHandle(handle.Name, handle.ShortName, handle);
                    AddChildNames(handle);
                    throw;
                }

                // This runs after Move, so the inserted key and the re-added child names use the
                // new parent's path.
                InsertHandle(newFullName, shortName, handle);
                // The children are re-keyed under their new full names, which now derive from the
                // moved handle.
                AddChildNames(handle);

                OnComponentNameChanged(handle);
            }
            ComponentChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, handle, -1, -1));
        }

        /// <summary>
        /// Changes the name of the specified component handle.
        /// </summary>
        /// <param name="handle">The handle of the component to rename.</param>
        /// <param name="newShortName">The new name for the component handle.</param>
        public void ChangeComponentName(Handle handle,
                                        String newShortName)
        {

            #region Validate parameter

            if (handle == null) {
                throw new ArgumentNullException("handle");
            }

            if (newShortName == null) {
                throw new ArgumentNullException("newName");
            }

            #endregion /Validate parameter

            // Example: a parent named "Cam" with the new short name "Tool" gives "Cam/Tool". A
            // handle without a parent gives just "Tool".
            var newFullName = GetFullName((Handle)handle.Parent, newShortName);

            // The key matches ignoring case, so the dictionary entry is still valid and no
            // re-keying or lock is needed. Only the stored casing of the short name may change.
            if (string.Equals(handle.Name, newFullName, StringComparison.OrdinalIgnoreCase)) {

                // only the casing differs; the register key stays valid
                if (!string.Equals(handle.Name, newFullName, StringComparison.Ordinal)) {
                    handle.ShortName = newShortName;
                }
                OnComponentNameChanged(handle);
                return;
            }

            using (CreateWriter()) {
                // Because the lookup ignores case, a name that differs from an existing one only
                // in casing also counts as taken.
                if (groupComponents.ContainsKey(newFullName)) {
                    throw new ArgumentException("A component with the same name already exists.");
                }

                // Old names are dropped before the new ones are inserted, so the handle's own old
                // key never collides with its new children's keys.
                RemoveChildNames(handle);
                Remove(handle.Name);

                // update components handle
                InsertHandle(newFullName, newShortName, handle);
                AddChildNames(handle);
            }
            // The renamed event is raised after the writer lock is released, so handlers can call
            // back into the register.
            OnComponentNameChanged(handle);
        }

        /// <summary>
        /// Changes the name of the specified component handle.
        /// </summary>
        /// <param name="component">The aplication component 
        /// whose handle specifies the name.</param>
        /// <param name="newName">The new name for the component handle.</param>
        public void ChangeComponentName(IApplicationComponent component,
                                        String newName)
        {

            #region Validate parameter

            if (component == null) {
                throw new ArgumentNullException("component");
            }

            if (component.Handle == null) {
                throw new ArgumentException("Component is not registered.",
                                            "component");
            }

            if (newName == null) {
                throw new ArgumentNullException("newName");
            }

            #endregion /Validate parameter

            ChangeComponentName((Handle)component.Handle, newName);
        }

        /// <summary>
        /// Changes the name of the specified component handle.
        /// </summary>
        /// <param name="oldName">The old name of the component handle.</param>
        /// <param name="newName">The new name of the component handle.</param>
        public void ChangeComponentName(String oldName,
                                        String newName)
        {

            #region Validate parameter

            if (oldName == null) {
                throw new ArgumentNullException("oldName");
            }

            if (newName == null) {
                throw new ArgumentNullException("newName");
            }

            #endregion /Validate parameter

            // The reader lock is held while the nested rename takes the writer lock. Releasing it
            // here restores the lock to how it was on entry.
            using (CreateReader()) {
                Handle handle;

                // The lookup ignores case, so oldName may differ from the registered name in
                // casing.
                if (!groupComponents.TryGetValue(oldName, out handle)) {
                    throw new ArgumentException("Component is not registered in the register.",
                                                "oldName");
                }


                // Perform the rename of the handle.
                ChangeComponentName(handle, newName);
            }   // dispose of the lock, release reader lock
        }

        /// <summary>
        /// Gets the zone of components that name none of their own; none by default.
        /// </summary>
        public string DefaultZone { get; set; }

        /// <summary>
        /// A component without a zone is reached from anywhere; one with a zone from that zone and
        /// from the zones a rule lets in.
        /// </summary>
        public bool IsAccessible(string zone, string accessingZone)
        {
            if (string.IsNullOrEmpty(zone) || string.Equals(zone, accessingZone, StringComparison.OrdinalIgnoreCase))
                return true;
            lock (accessibilityRules)
                return accessibilityRules.Contains(AccessibilityRuleKey(zone, accessingZone));
        }

        /// <summary>
        /// Lets components in the accessing zone reach those in the zone (names compared without case).
        /// </summary>
        public void RegisterAccesibilityRule(string zone, string accessingZone)
        {
            lock (accessibilityRules)
                accessibilityRules.Add(AccessibilityRuleKey(zone, accessingZone));
        }

        private static string AccessibilityRuleKey(string zone, string accessingZone)
        {
            return (zone ?? string.Empty).ToUpperInvariant() + "\n" + (accessingZone ?? string.Empty).ToUpperInvariant();
        }

        private readonly HashSet<string> accessibilityRules = new HashSet<string>();

        /// <summary>
        /// Checks whether a component is already in the register.
        /// </summary>
        /// <param name="handlePtr">The pointer of the component handle to check.</param>
        /// <returns>Returns true if the component already exists; otherwise false.</returns>
        public Boolean Exists(Int32 handlePtr)
        {
            using (CreateReader()) {
                return regPool.ContainsKey(handlePtr);
            }   // dispose of the lock, release reader lock
        }

        /// <summary>
        /// Checks whether a component is already in the register.
        /// </summary>
        /// <param name="name">The name of the component handle to check.</param>
        /// <returns>Returns true if the component already exists; otherwise false.</returns>
        public Boolean Exists(String name)
        {

            #region Validate parameter

            // Null and empty names are never registered keys, so false is returned without taking
            // the lock.
            if (String.IsNullOrEmpty(name)) {
                return false;
            }

            #endregion /Validate parameter

            using (CreateReader()) {
                return groupComponents.ContainsKey(name);
            }   // dispose of the lock, release reader lock
        }
        
        /// <summary>
        /// Retrieves all components of a given type from a register.
        /// </summary>
        /// <typeparam name="T">The type of component to retrieve.</typeparam>
        /// <returns>Returns an array of all application components of 
        /// type T registered in the register.</returns>
        public T[] FindComponents<T>()
        {
            using (CreateReader()) {
                // OfType drops null entries as well as components of other types.
                return regPool.Values.OfType<T>().ToArray();
            }   // dispose of the lock, release reader lock
        }

        /// <summary>
        /// Retrieves all components that support a certain interface 
        /// or are derived from a certain type from a register.
        /// </summary>
        /// <param name="interfaceType">The type of the interface or 
        /// derived type.</param>
        /// <returns>Returns an array of the components supporting the
        /// interface.</returns>
        public IApplicationComponent[] FindComponents(Type interfaceType)
        {
            using (CreateReader()) {
                return (regPool.Values
                               .Where(component => component != null
                                                   && TypeHelper.IsSubType(component.GetType(), interfaceType))
                               .ToArray());
            }   // dispose of the lock, release reader lock
        }

        /// <summary>
        /// Retrieves all of the components that are registered with the register.
        /// </summary>
        /// <returns>Returns an array of components registered with the register.
        /// </returns>
        public IApplicationComponent[] GetAll()
        {
            using (CreateReader()) {
                return regPool.Values.ToArray();
            } // dispose of the lock, release reader lock
        }

        /// <summary>
        /// Retrieves all registered components of type T.
        /// </summary>
        public T[] GetAll<T>() where T : IApplicationComponent
        {
            return FindComponents<T>();
        }

        /// <summary>
        /// Retrieves a specific component from a register.
        /// </summary>
        /// <param name="handlePtr">The pointer of the handle that belongs to the
        /// component to retrieve.</param>
        /// <returns>Returns the specified component.</returns>
        public IApplicationComponent GetComponent(Int32 handlePtr)
        {
            using (CreateReader()) {
                // An unknown Ptr throws KeyNotFoundException from the dictionary indexer.
                return regPool[handlePtr];
            }   // dispose of the lock, release reader lock
        }

        /// <summary>
        /// Retrieves a specific component from a register.
        /// </summary>
        /// <param name="name">The name of the component to retrieve.</param>
        /// <returns>Returns the specified component.</returns>
        public IApplicationComponent GetComponent(String name)
        {
            using (CreateReader()) {
                Handle handle;

                // A null name throws ArgumentNullException from the dictionary, not
                // KeyNotFoundException.
                if (groupComponents.TryGetValue(name, out handle)) {
                    return regPool[handle.Ptr];
                } else {
                    throw new KeyNotFoundException(String.Concat(
                                                       "Component registry key not found: ",
                                                       name));
                }
            }   // dispose of the lock, release reader lock
        }

        /// <summary>
        /// Retrieves a component by name; false (and null) when no component has that name.
        /// </summary>
        public bool TryGetComponent(string name, out IApplicationComponent component)
        {
            using (CreateReader()) {
                Handle handle;
                component = name != null && groupComponents.TryGetValue(name, out handle) ? regPool[handle.Ptr] : null;
                return component != null;
            }
        }

        /// <summary>
        /// Retrieves the first registered component of a type (or derived from it), or null.
        /// </summary>
        public IApplicationComponent GetComponent(Type type)
        {
            return FindComponents(type).FirstOrDefault();
        }

        /// <summary>
        /// Retrieves a specific handle from a register.
        /// </summary>
        /// <param name="name">The name of the handle to retrieve.</param>
        /// <returns>Returns the specified handle or null if there is no 
        /// handle with the specified name.</returns>
        public Handle GetHandle(String name)
        {
            using (CreateReader()) {
                Handle handle;
                
                // A miss leaves handle null. A null name makes the dictionary throw
                // ArgumentNullException.
                this.groupComponents.TryGetValue(name, out handle);
                return handle;
            }   // dispose of the lock, release reader lock
        }

        /// <summary>
        /// Retrieves a specific handle proxy from a register.
        /// </summary>
        /// <param name="name">The name of the handle to retrieve.</param>
        /// <returns>Returns the specified handle or null if there is no 
        /// handle with the specified name.</returns>
        public Handle GetHandleProxy(String name)
        {
            using (CreateReader()) {
                // The proxy is built from the name alone; nothing checks that the name is
                // registered.
                return new HandleProxy(name);
            }   // dispose of the lock, release reader lock
        }

        /// <summary>
        /// Adds a component to a register.
        /// </summary>
        /// <param name="component">The component to add.</param>
        public void RegisterComponent(IApplicationComponent component)
        {
            RegisterComponent(component, null, null);
        }

        /// <summary>
        /// Adds a component to a register.
        /// </summary>
        /// <param name="component">The component to add.</param>
        /// <param name="shortName">The short name of the component to add.</param>
        public void RegisterComponent(IApplicationComponent component, 
                                      String shortName)
        {
            RegisterComponent(component, shortName, null);
        }

        /// <summary>
        /// Adds a component to a register.
        /// </summary>
        /// <param name="component">The component to add.</param>
        /// <param name="parentComponent">The component that represents the parent.</param>
        public void RegisterComponent(IApplicationComponent component, 
                                      IApplicationComponent parentComponent)
        {
            RegisterComponent(component, null, parentComponent);
        }

        /// <summary>
        /// Adds a component to a register.
        /// </summary>
        /// <param name="component">The component to add.</param>
        /// <param name="shortName">The short name of the component.</param>
        /// <param name="parentComponent">The component that represents the parent.</param>
        public void RegisterComponent(IApplicationComponent component, 
                                      String shortName, 
                                      IApplicationComponent parentComponent)
        {

            #region Validate parameter

            if (component == null) {
                throw new ArgumentNullException("component");
            }

            if (component.Handle != null) {
                throw new ArgumentException("Component is already registered.",
                                            "component");
            }

            if (String.IsNullOrEmpty(shortName)) {
                shortName = GetDefaultShortName(component);
            }

            #endregion /Validate parameter

            Handle handle;
            using (CreateWriter()) {

                // Add to register and update handle first to make sure events use the valid handle
                shortName = GetUniqueShortName(parentComponent, shortName);
                Logger.Trace("register component [{0}]", shortName);
                handle = Handle.Create(shortName);
                // The handle is set on the component inside the lock, so a concurrent registration
                // of the same component is rejected by the Handle check.
                component.Handle = handle;
                if (parentComponent != null) {
                    // The parent is attached before the name is inserted, so the key includes the
                    // parent's path. With no parent, the key is the bare short name.
                    Move(component.Handle, parentComponent.Handle);
                }
                
                // A duplicate Ptr throws here after the handle has already been attached and the
                // component's Handle has already been set.
                regPool.Add(handle.Ptr, component);
                InsertHandle(handle.Name, handle.ShortName, handle);
            }

            // New component has been registered.
            component.Registered();

            // Registered and ComponentAdded run outside the lock, after both indexes hold the
            // component.
            ComponentAdded_RaiseEvent(component,
                                      new ComponentEventArgs(handle));
        }

        /// <summary>
        /// Removes a component handle from the register.
        /// </summary>
        /// <param name="handle">The handle of the component to remove.</param>
        public void RemoveComponent(Handle handle)
        {
            #region Validate parameter 

            if (null == handle) {
                throw new ArgumentNullException("handle");
            }

            #endregion /Validate parameter 

            using (CreateWriter()) {
                // The children list is copied first because each recursive removal deletes itself
                // from this handle's Children. Children are removed depth-first before their
                // parent.
                foreach (var secondLevelHandle in ((List<Handle>)handle.Children).ToArray()) {
                    RemoveComponent(secondLevelHandle);
                }

                // This throws KeyNotFoundException if the handle's Ptr is not in the pool, before
                // any event is raised.
                IApplicationComponent component = regPool[handle.Ptr];

                // Raise the removing event before the component is removed from the register.
                ComponentRemoving_RaiseEvent(component,
                                             new ComponentEventArgs(handle));

                if (Logger.IsTraceEnabled) {
                    Logger.Trace("removing component '{0}'", handle.Name);
                }

                // Remove component handle.
                component.Handle = null;

                // The component is removed from both indexes: by Ptr and by name.
                regPool.Remove(handle.Ptr);
                Remove(handle.Name);
                handle.Disconnect();

                // Detaching from the parent's list keeps the parent's Children consistent for
                // later moves and removals.
                if (handle.Parent != null) {
                    ((List<Handle>)handle.Parent.Children).Remove(handle);
                }

                // Raise the removed event after the component has been removed from the register.
                ComponentRemoved_RaiseEvent(component,
                                            new ComponentEventArgs(handle));
            }   // dispose of the lock, release writer lock
        }

        /// <summary>
        /// Removes a component from the register.
        /// </summary>
        /// <param name="component">The component to be removed from the register.</param>
        public void RemoveComponent(IApplicationComponent component)
        {

            #region Validate parameter

            if (component == null) {
                throw new ArgumentNullException("component");
            }

            Handle handle = (Handle)component.Handle;
            if (handle == null) {
                throw new ArgumentException("Component is not registered.",
                                            "component");
            }

            #endregion /Validate parameter

            RemoveComponent(handle);

        }

        /// <summary>
        /// Removes a component from the register.
        /// </summary>
        /// <param name="name">The name of the component to be removed from the register.</param>
        public void RemoveComponent(String name)
        {
            // The reader lock is held across the lookup and the nested removal, so the handle
            // found cannot be removed in between.
            using (CreateReader()) {
                var handle = GetHandle(name);
                if (null == handle) {

                    // name is not registered within the register
                    throw new ArgumentException(String.Concat(
                                               "Component registry key not found: "
                                               , name)
                                               , "name");
                }

                RemoveComponent(handle);

            }   // dispose of the lock, release reader lock
        }

        /// <summary>
        /// Gets the handle associated with the specified name from the register.
        /// </summary>
        /// <param name="name">The name to search for in the register.</param>
        /// <param name="handle">The handle of the component.</param>
        /// <returns>Returns true if there is handle associated with the 
        /// specified name; otherwise false.</returns>
        public Boolean TryGetHandle(String name,
                                    ref Handle handle)
        {
            using (CreateReader()) {
                Handle dic_handle;
                
                // On a miss the ref argument keeps whatever value the caller passed in.
                if (groupComponents.TryGetValue(name, out dic_handle)) {
                    handle = dic_handle;
                    return true;
                }
            }   // dispose of the lock, release reader lock
            return false;
        }

        /// <summary>
        /// Starts a background task that takes the writer lock of the register.
        /// </summary>
        /// <param name="index"></param>
        public void ResetComponent(Int32 index)
        {
            // A negative index starts no task.
            if (index < 0) {
                return;
            }

            var task = new System.Threading.Tasks.Task(ResetComponentTask);
            task.Start();
        }
        #endregion /Methods

        #region Implementation

        /// <summary>
        /// Adds a handle to the register.
        /// </summary>
        private void InsertHandle(String fullName, String shortName, Handle handle)
        {
            groupComponents.Add(fullName, handle);

            // ShortName is assigned only when the handle's current name differs from the key, so
            // re-inserting under an unchanged name leaves the handle as it is.
            if (!String.Equals(handle.Name, fullName)) {
                handle.ShortName = shortName;
            }
        }

        /// <summary>
        /// Generates the full name path depending the layout level.
        /// </summary>
        private static String GetFullName(Handle handle, String shortName)
        {
            if (handle == null)
                return shortName;

            // The full name is the parent's full name, a slash, and the short name. A parent
            // "Cam/Group" with "Tool" gives "Cam/Group/Tool".
            return handle.Name + '/' + shortName;
        }

        /// <summary>
        /// Generates the full name path depending the layout level.
        /// </summary>
        private String GetFullName(IApplicationComponent component, String shortName)
        {
            if (component == null)
                return shortName;

            if (component.Handle == null) { 
                throw new ArgumentException("Parameter cannot be null."
                                   , "component.Handle");
            }

            var handle = (Handle)component.Handle;
            return GetFullName(handle, shortName);
        }

        /// <summary>
        /// Checks whether a name is not yet used in the register.
        /// </summary>
        private Boolean IsNameAvailable(String name)
        {
            return !groupComponents.ContainsKey(name);
        }

        #region Construction

        /// <summary>
        /// Creates a new instance of the register.
        /// </summary>
        public ComponentRegister()
        {
            componentAdded = new WeakEvent<EventHandler<ComponentEventArgs>>();
            componentRemoved = new WeakEvent<EventHandler<ComponentEventArgs>>();
            componentRemoving = new WeakEvent<EventHandler<ComponentEventArgs>>();

            this.rwLock = new ReaderWriterLock();
            this.regPool = new Dictionary<Int32, IApplicationComponent>();
            // Names are keyed case-insensitively, so "Cam/Tool" and "cam/tool" are the same entry.
            // Every name check and lookup in this class follows that rule.
            this.groupComponents = new Dictionary<String, Handle>(StringComparer.OrdinalIgnoreCase);
        }

        #endregion /Construction

        private Reader CreateWriter()
        {
            return new Reader(rwLock, true);
        }

        private Reader CreateReader()
        {
            return new Reader(rwLock, false);
        }

        /// <summary>
        /// Takes the writer lock and visits the registered components.
        /// </summary>
        private void ResetComponentTask()
        {
            var writer = CreateWriter();
            var visited = 0;

            for (var index = 0; index < this.regPool.Keys.Count; index++) {
                visited++;
            }

            GC.KeepAlive(writer);
        }

        /// <summary>
        /// Adds the names of all sub branches of a handle to the register recursively.
        /// </summary>
        /// <param name="handle">handle whose branches are added.</param>
        private void AddChildNames(Handle handle)
        {
            // Keys come from each child's current Name. A name that is already registered makes
            // Add throw ArgumentException partway through the branch.
            foreach (Handle child in (List<Handle>)handle.Children) {
                groupComponents.Add(child.Name, child);
                AddChildNames(child);
            }
        }

        /// <summary>
        /// Removes the names of all sub branches of a handle from the register recursively.
        /// </summary>
        /// <param name="handle">handle whose branches are removed.</param>
        private void RemoveChildNames(Handle handle)
        {
            foreach (Handle child in (List<Handle>)handle.Children) {
                // Missing names are ignored, since Dictionary.Remove just returns false.
                groupComponents.Remove(child.Name);
                RemoveChildNames(child);
            }
        }

        private void Remove(String name)
        {
            this.groupComponents.Remove(name);
        }

        private void OnComponentNameChanged(Handle handle)
        {
            var handler = this.componentRenamed;
            if (handler != null) {
                // The sender is always null; handlers get the handle only through the event
                // arguments.
                handler.Invoke(null, new ComponentEventArgs(handle));
            }
        }

        private void Move(Handle handle, Handle newParent)
        {
            // Same-parent moves return before the cycle check, so they are always accepted.
            if (handle.Parent == newParent) {
                return;
            }

            if (newParent == handle) {
                throw new ArgumentException("cannot be the same", "newParent");
            }

            // The walk goes up from the new parent through its ancestors. Finding the handle there
            // would make it its own ancestor and create a cycle.
            Handle clone = newParent;
            while(clone != null) {
                if (clone == handle)
                    throw new ArgumentException("cannot be a sub branch", "newParent");
                clone = (Handle)clone.Parent;
            }
            // The handle is detached from the old parent's list before Parent is reassigned, so it
            // is never listed under two parents.
            if (handle.Parent != null)
                ((List<Handle>)handle.Parent.Children).Remove(handle);

            handle.Parent = newParent;

            if (handle.Parent != null)
                ((List<Handle>)handle.Parent.Children).Add(handle);
        }
        #endregion /Implementation
    }
}
