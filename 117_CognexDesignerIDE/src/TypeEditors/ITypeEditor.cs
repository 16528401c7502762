using System;
using System.Windows;

namespace Cognex.Designer.IDE.TypeEditors
{
    /// <summary>
    /// The interface for a single type editor. There are currently 3 sub interfaces you can inherit from depending on the result.
    /// These are: <see cref="UIElementTypeEditor"/>, <see cref="EditorTemplateTypeEditor"/> and <see cref="ContentPresenterTypeEditor"/>.
    /// </summary>
    public interface ITypeEditor
    {
        /// <summary>
        /// If the editor has a parent editor, the parent editor. This can currently only be used for the enum based on bool editor.
        /// </summary>
        ITypeEditor ParentEditor
        {
            // ParentEditor may be null for editors that have no parent.
            get;
            // The setter lets a parent editor link a child editor it creates.
            set;
        }

        /// <summary>
        /// Attaches the editor to a specific type, value and optional list of values for enums.
        /// </summary>
        /// <param name="initialValue">The initial editor value. This can be an actual int value, a byte[] value or anything else.</param>
        /// <param name="expectedDataType">The data type that this editor is going to work on.</param>
        /// <param name="options">An optional object list of options. Needed in case of an enum editor. All other editors can safely ignore this.</param>
        void Attach(object initialValue, Type expectedDataType, object[] options);

        /// <summary>
        /// Should prepare the editor using the passed attached values in one of its sub interfaces.
        /// </summary>
        /// <returns>FrameworkElement - an own implementation of the value based editor.</returns>
        FrameworkElement ResolveEditor();

        /// <summary>
        /// Binds the editor to its own attached value from <see cref="Attach"/> to its own editing value which usually is called EditorValue.
        /// </summary>
        /// <param name="source">The source to bind to. This is intended to be the context, in which the editors's binding path has to be looked up.</param>
        /// <param name="path">The full path to look up.</param>
        void Bind(object source, string path);

        /// <summary>
        /// Access to the final editing value, which can be either an int for an enum, a byte[] for an IP Adrress etc.
        /// </summary>
        /// <returns>The value</returns>
        object GetEditorValue();
    }
}
