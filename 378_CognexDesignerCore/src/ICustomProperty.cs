using System;

namespace Cognex.Designer.Core
{
    /// <summary>
    /// A property of a component as the property grid shows and edits it.
    /// </summary>
    public interface ICustomProperty
    {
        event EventHandler ValueChanged;

        event EventHandler ChildPropertiesChanged;

        event EventHandler DisplayNameChanged;

        event EventHandler ReadOnlyChanged;

        event EventHandler EditorOptionsChanged;

        string DisplayName { get; }

        string Description { get; }

        string Category { get; }

        CategoryInfo CategoryInfo { get; }

        int Order { get; }

        bool IsBindable { get; }

        bool IsExpandable { get; }

        string EditorType { get; }

        object[] EditorOptions { get; }

        object DevelopmentModeValue { get; }

        ICustomProperty[] ChildProperties { get; }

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
