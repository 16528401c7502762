/*
 * Supplies documents for communication-card components. It accepts only requests with a blank
 * path, opens a PrioEventEditorWindow titled with the card's handle name, and provides a
 * CommCardPropertyEditor as the property pane with no toolbox pane. The window and the property
 * editor share the provider's ModeProvider.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using System.Composition;
using System.Runtime.CompilerServices;
using System.Windows;
namespace CommunicationCardDocuments
{
    /// <summary>
    /// Because it is marked Shared, the container reuses a single provider instance.
    /// </summary>
    [Export(typeof(IDocumentProvider)), Shared]
    class CommunicationCardDocumentProvider : DocumentProvider<ICommunicationCardComponent>
    {
         /// <summary>
         /// A non-blank path is refused even when the base class accepts the subject type.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanOpen(IApplicationComponent subject, string path = "") =>
            base.CanOpen(subject, path) && string.IsNullOrWhiteSpace(path);
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path = "")
        {
            var communicationCard = subject as ICommunicationCard;
            return new PrioEventEditorWindow((IPrecisionIOEventProvider)communicationCard, ModeProvider) { Title = communicationCard.Handle.Name };
        }
         [MethodImpl(MethodImplOptions.NoInlining)]
        protected override EditorContent GetPropertyEdit() => new CommCardPropertyEditor(ModeProvider);
		
         /// <summary>
         /// Returning null gives documents from this provider no toolbox pane.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
        protected override EditorContent GetToolboxEdit() => null;
    }
}
