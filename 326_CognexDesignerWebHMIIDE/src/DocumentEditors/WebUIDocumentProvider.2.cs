/*
 * Supplies the editor for a document when the base check accepts the subject and the path is empty
 * or whitespace, and builds its side panels: a property grid and a toolbox, all sharing the base
 * class's ModeProvider. The toolbox lists the components found for IWebElement. Each item dropped
 * from it becomes a DragDropItem holding the component's type and the name from its
 * TypeNameAttribute.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.IDE.Controls.Internal;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    [Shared]
    [Export(typeof(IDocumentProvider))]
    public class WebUIDocumentProvider : DocumentProvider<WebPage>
    {
        public override bool CanOpen(IApplicationComponent subject, string path = "")
        {
            // Both checks must pass, so a non-blank path such as "page.html" makes this return
            // false even when the base check accepts the subject.
            return base.CanOpen(subject, path) && string.IsNullOrWhiteSpace(path);
        }
        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            var documentEditor = new WebUIDocumentEditor(ModeProvider);

            documentEditor.Path = path;
            documentEditor.Subject = subject;

            return documentEditor;
        }
        protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetPropertyEdit()
        {
            return new WebUIPropertyGrid(ModeProvider);
        }

        protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetToolboxEdit()
        {
            return new ToolBoxControl(ModeProvider, Cognex.ServiceLocator.Locator.Current.GetInstance<IComponentLocator>().FindComponents(typeof(IWebElement)), false, null)
            {
                ConvertDroppedItem = item =>
                {
                    // The cast assumes each dropped item is ComponentMetadata; any other object
                    // throws InvalidCastException.
                    var comp = (ComponentMetadata)item;
                    var type = comp.Type;
                    // JSType is taken from the TypeNameAttribute on the component type, not from
                    // the CLR type's own name.
                    string name = (string)AttributeManager.GetAttribute<TypeNameAttribute>(type).TypeName;

                    return new DragDropItem() { DesignerType = type, JSType = name };
                }
            };
        }    
    }
}
