/*
 * Acts as the shared, exported document provider for WebPage subjects, and supplies the editor,
 * property panel and toolbox panel for a web page document. CreateDocument builds a
 * WebUIDocumentEditor with the caller's path and subject. The two panels are built with the same
 * ModeProvider as the editor. The toolbox lists components implementing IWebElement and turns each
 * dropped item into a DragDropItem carrying both the designer type and a script type name.
 */
#pragma warning disable 1591

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors {
    using System;
    using System.Composition;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.ToolWindows;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.WebHMI.Controls;

    /// <summary>
    /// Provides document support for <see cref="T:Cognex.Designer.WebHMI.Controls.WebPage"/>.
    /// </summary>
    [Export(typeof(IDocumentProvider))]
    [Shared]
    public class WebUIDocumentProvider : DocumentProvider<WebPage> {

        /// <summary>
        /// The editor is created with this provider's ModeProvider so that it works with the same
        /// modes as the property grid and toolbox built below.
        /// </summary>
        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path) {
            var node = new WebUIDocumentEditor(this.ModeProvider) {
                Path = path,
                Subject = subject
            };
            return node;
        }
        
        protected override EditorContent GetPropertyEdit() {
            return new WebUIPropertyGrid(this.ModeProvider);
        }

        protected override EditorContent GetToolboxEdit() {
            return new ToolBoxControl(
                this.ModeProvider,
                Repository.FindComponents(typeof(IWebElement)),
                false) {
                    // Dropped toolbox items are expected to be ComponentMetadata, because the cast
                    // throws for anything else.
                    ConvertDroppedItem = item => {
                        Type type = ((ComponentMetadata)item).Type;
                        // The script-side type name comes from the TypeNameAttribute declared on
                        // the component's type.
                        string jsType = AttributeManager.GetAttribute<TypeNameAttribute>(type).TypeName;
                        return new DragDropItem { DesignerType = type, JSType = jsType };
                    }
                };
        }
    }
}

#pragma warning restore 1591
