using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Cognex.Designer.Core
{
    /// <summary>
    /// A project component that holds other project components by name.
    /// </summary>
    public interface IProjectComponentContainer : IProjectComponent
    {
        event NotifyCollectionChangedEventHandler CollectionChanged;

        IEnumerable<IProjectComponent> ChildComponents { get; }

        void AddChild(IProjectComponent component);

        bool CanContain(Type childType, ProjectContent childComponent = null);

        void Clear();

        bool ContainsChild(string name);

        T[] GetAll<T>();

        IProjectComponent GetChild(string name);

        void RemoveChild(IProjectComponent component);

        void RemoveChild(string name);
    }
}
