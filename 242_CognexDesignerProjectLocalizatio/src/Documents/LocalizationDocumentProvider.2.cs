/*
 * Builds the project localization document for the IDE. CreateDocument constructs a
 * LocalizationEditor from the provider's inherited services, then assigns the requested subject
 * and path to it. The provider offers neither property nor toolbox content.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.ProjectLocalization.IDE.View;

namespace Cognex.Designer.ProjectLocalization.IDE.Documents
{
    /// <summary>
    /// Creates documents for the project localization.
    /// </summary>
    [Export(typeof(IDocumentProvider))]
    [Shared]
    internal class LocalizationDocumentProvider : DocumentProvider<IProjectLocalizationService>
    {
        /// <inheritdoc />
        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            var doc = new LocalizationEditor(ModeProvider, EditorLocalization, NotificationWindow, YesNoCancelDialog, DialogService,
                Configuration, ExceptionHandling);

            // The subject is set only after construction, so the editor gets it through its
            // Subject property rather than through its constructor.
            doc.Subject = subject;
            doc.Path = path;

            return doc;
        }

        /// <summary>
        /// Returning null means this document supplies no property-editing content.
        /// </summary>
        protected override EditorContent GetPropertyEdit()
        {
            return null;
        }

        /// <inheritdoc />
        protected override EditorContent GetToolboxEdit()
        {
            return null;
        }
    }
}
