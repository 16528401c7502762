using System;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// The register of the application's components: gives each a handle and finds it by name or handle.
    /// </summary>
    public interface IRegister
    {
        event EventHandler<ComponentEventArgs> ComponentAdded;

        event EventHandler<ComponentEventArgs> ComponentRemoved;

        event EventHandler<ComponentEventArgs> ComponentRemoving;

        event EventHandler<ComponentEventArgs> ComponentRenamed;

        event EventHandler<System.Collections.Specialized.NotifyCollectionChangedEventArgs> ComponentChanged;

        /// <summary>Gets the zone of components that name none of their own.</summary>
        string DefaultZone { get; }

        /// <summary>Tells whether a component in <paramref name="zone"/> may be reached from <paramref name="accessingZone"/>.</summary>
        bool IsAccessible(string zone, string accessingZone);

        /// <summary>Lets components in <paramref name="accessingZone"/> reach those in <paramref name="zone"/> from now on.</summary>
        void RegisterAccesibilityRule(string zone, string accessingZone);

        /// <summary>Starts the background reset of the register (part 200's register does it; part 223's session timer calls it).</summary>
        void ResetComponent(int index);

        /// <summary>Finds the handle of the component named <paramref name="name"/>; on a miss <paramref name="handle"/> keeps its value.</summary>
        bool TryGetHandle(string name, ref Handle handle);

        void ChangeComponentName(Handle handle, string newShortName);

        void ChangeComponentName(IApplicationComponent component, string newName);

        void ChangeComponentName(string oldName, string newName);

        /// <summary>Moves a registered component under another parent (null: the top level).</summary>
        void ChangeComponentPath(Handle handle, IApplicationComponent newParent);

        bool Exists(int handlePtr);

        bool Exists(string name);

        T[] FindComponents<T>();

        IApplicationComponent[] FindComponents(Type interfaceType);

        IApplicationComponent[] GetAll();

        T[] GetAll<T>() where T : IApplicationComponent;

        IApplicationComponent GetComponent(int handlePtr);

        IApplicationComponent GetComponent(string name);

        IApplicationComponent GetComponent(Type type);

        bool TryGetComponent(string name, out IApplicationComponent component);

        Handle GetHandle(string name);

        Handle GetHandleProxy(string name);

        void RegisterComponent(IApplicationComponent component);

        void RegisterComponent(IApplicationComponent component, string shortName);

        void RegisterComponent(IApplicationComponent component, IApplicationComponent parentComponent);

        void RegisterComponent(IApplicationComponent component, string shortName, IApplicationComponent parentComponent);

        void RemoveComponent(Handle handle);

        void RemoveComponent(IApplicationComponent component);

        void RemoveComponent(string name);
    }
}
