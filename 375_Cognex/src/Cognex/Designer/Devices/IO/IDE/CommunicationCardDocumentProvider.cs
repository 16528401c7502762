/*
 * Opens communication card components in a PrioEventEditorWindow whose title tracks the
 * component's name. CanOpen decides whether a component and string qualify, CreateDocument builds
 * the editor for the card, and neither property nor toolbox content is supplied.
 */
using System.ComponentModel.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.IDE.Editors;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using DocumentProvider = Cognex.Designer.IDE.Documents.DocumentProvider;

namespace Cognex.Designer.Devices.IO.IDE
{
    internal class CommunicationCardDocumentProvider : DocumentProvider
    {
        /// <summary>
        /// Returns true only when d is an ICommunicationCardComponent and e is null, empty or
        /// whitespace; any other text in e declines the component.
        /// </summary>
        public override bool CanOpen(IApplicationComponent d, string e)
        {
            return d is global::Cognex.Designer.Devices.IO.ICommunicationCardComponent 
                && string.IsNullOrWhiteSpace(e);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent d, string e)
        {
            // Cast with as, so a component not implementing ICommunicationCard yields null here.
            var subject = (d as global::Cognex.Designer.Devices.IO.ICommunicationCard);
            
            var editor = new Editors.Controls.PrioEventEditorWindow(subject);

            editor.Title = ((IApplicationComponent)subject).Handle.Name;
            
            ((IApplicationComponent)subject).Handle.NameChanged += (s, e2) => 
            {
                // The title uses Name, both initially and on renames. The handler keeps the
                // editor alive for as long as the component exists.
                editor.Title = (d as IApplicationComponent).Handle.Name;
            };
            
            return editor;
        }

        /// <summary>
        /// Supplies null as this document's property content.
        /// </summary>
        protected override EditorContent GetPropertyEdit()
        {
            return null;
        }

        /// <summary>
        /// Supplies null as this document's toolbox content.
        /// </summary>
        protected override EditorContent GetToolboxEdit()
        {
            return null;
        }
    }
}
