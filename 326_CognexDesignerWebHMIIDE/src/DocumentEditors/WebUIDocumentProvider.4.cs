/*
 * Registers a shared document provider for WebPage subjects that supplies the editor, property
 * grid and toolbox panes. The toolbox lists components implementing IWebElement. Items dropped
 * from it become DragDropItem values carrying both the designer type and the JavaScript type name.
 */
using System;

using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.Internal;

using System.IO;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using System.Windows;
using Cognex.Designer.IDE.Explorer;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    public class WebUIDocumentProvider : DocumentProvider<WebPage>
    {
        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // The editor shares the provider's mode provider, and its path and subject come from
            // the caller.
            var page = new WebUIDocumentEditor(base.ModeProvider)
            {
                Path = path,
                Subject = subject
            };

            return page;
        }

        override protected EditorContent GetPropertyEdit()
        {
            return new WebUIPropertyGrid(ModeProvider);
        }

        override protected EditorContent GetToolboxEdit()
        {
            // Only components whose types implement IWebElement are offered in the toolbox.
            ComponentProvider componentProvider = ExplorerComponentsFilter.FindComponents(typeof(IWebElement));
            return new ToolBoxControl(ModeProvider, componentProvider, false, null)
            {
                ConvertDroppedItem = dropped =>
                {
                    var c = dropped as ComponentMetadata;
                    // The JavaScript type name comes from the TypeNameAttribute declared on the
                    // component's type, so a droppable element type needs that attribute.
                    var jstype = AttributeManager.GetAttribute<TypeNameAttribute>(c.Type).TypeName;

                    var draggedComponent = new DragDropItem()
                    {
                        DesignerType = c.Type,
                        JSType = jstype
                    };
                    return draggedComponent;
                }
            };
        }
    }
}
