using System;

namespace Cognex.Designer.IDE.TypeEditors
{
    /// <summary>
    /// Interface for the editor service.
    /// </summary>
    public interface ITypeEditorService
    {
        /// <summary>
        /// Tests if an editor exists for the given editor id.
        /// </summary>
        /// <param name="id">The id of the specific editor.</param>
        /// <returns>true, if an editor has been registered for the type, otherwise false.</returns>
        bool ContainsEditorForID(string id);

        /// <summary>
        /// Tests if an editor exists for the given type.
        /// </summary>
        /// <param name="type">The datatype to test for an editor.</param>
        /// <returns>true, if an editor has been registered for the type, otherwise false.</returns>
        bool ContainsEditorForType(Type type);

        /// <summary>
        /// The initial editor creation is based upon type. If the initial editor changes to another one it is done directly via this method.
        /// This is done for performance reasons. Else the whole binding procedures would need to be looked up in the observablevalue path in the viewmodel.
        /// </summary>
        /// <param name="type">The <see cref="Type"/> to create an editor for.</param>
        /// <returns>A <see cref="ITypeEditor"/></returns>
        ITypeEditor CreateEditorByType(Type type);

        /// <summary>
        /// Creates an editor for a specific id if such an editor is known. Use the <see cref="ContainsEditorForID"/> method to check if such an editor exists.
        /// </summary>
        /// <param name="id">The editor id to look up.</param>
        /// <returns>A <see cref="ITypeEditor"/></returns>
        ITypeEditor CreateEditorById(string id);
    }

}
