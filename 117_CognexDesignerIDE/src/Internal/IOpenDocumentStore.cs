using System;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// Interface for the open document local store
    /// </summary>
    internal interface IOpenDocumentStore
    {
        /// <summary>
        /// Get the open documents stored for a given component/user/view/dev mode
        /// </summary>
        /// <param name="settings">Component</param>
        /// <param name="view">User view</param>
        /// <param name="devEnvMode">Dev environment mode</param>
        OpenDocuments GetOpenDocuments(IGeneralProjectSettings settings, IUserView view, DevEnvMode devEnvMode);

        /// <summary>
        /// Stores the open documents for the given component/user/view/dev mode
        /// </summary>
        /// <param name="setting">Component</param>
        /// <param name="view">User view</param>
        /// <param name="devEnvMode">Dev environment mode</param>
        /// <param name="openDocuments">Set of open documents</param>
       void StoreOpenDocuments(IGeneralProjectSettings setting, IUserView view, DevEnvMode devEnvMode, OpenDocuments openDocuments);

        /// <summary>
        /// Updating the last activation time for a given open document to be able to restore the correct heirachal state of the
        /// open windows in the given context
        /// </summary>
        /// <param name="setting">Componenet</param>
        /// <param name="view">User view</param>
        /// <param name="mode">Dev enviromnemnt mode</param>
        /// <param name="document">The id of the open document</param>
        /// <param name="time">Last activation time</param>
        void UpdateLastActivationTime( IGeneralProjectSettings setting, IUserView view, DevEnvMode mode, string document, DateTime time )
;
   }
}
