using System;

namespace Cognex.Designer.Core
{
    /// <summary>
    /// A property of a component as the property grid shows and edits it.
    /// </summary>
    public interface ICustomProperty
    {
        event EventHandler ValueChanged;

        string Name { get; }

        string Path { get; }

        Type Type { get; }

        bool IsEditable { get; }

        bool IsReadOnly { get; }

        ICustomProperty Parent { get; set; }

        object Owner { get; }

        ICustomProperty ChildProperty(string name);

        object Value { get; set; }
    }
}
