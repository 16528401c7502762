/*
 * Registers the comm-card document provider with the document manager, then maps four types to
 * their type editors when the initializer runs.
 */
namespace Cognex.Designer.Devices.IO.IDE
{
    using System.Xml.Serialization;

    using Cognex.Designer.Core;
    using Cognex.Designer.Devices.IO;
    using Cognex.Designer.Devices.IO.Helpers;
    using Cognex.Designer.Devices.IO.IDE;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.TypeEditors;

    using IDE.Editors;

    public class Initialization : IInitialization
	{
		public bool Initialize()
		{
			DocumentManager.RegisterDocumentProvider(new global::CommCardDocuments.CommCardDocumentProvider());

			TypeEditorLibrary.RegisterEditorByType(typeof(ICommunicationCardComponent), typeof(global::CommCardDocuments.CommCardDocumentProvider));
			TypeEditorLibrary.RegisterEditorByType(typeof(PinCollectionVisibility), typeof(PinCollectionVisibilityEditor));
			TypeEditorLibrary.RegisterEditorByType(typeof(EditablePrioEventID), typeof(EditablePrioEventIDEditor));
			TypeEditorLibrary.RegisterEditorByType(typeof(NotificationSettings), typeof(NotificationSettingsEditor));

            // Returns true without checking the outcome of any registration call.
            return true;
		}
	}
}
