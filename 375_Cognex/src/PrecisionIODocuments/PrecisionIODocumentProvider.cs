/*
 * Supplies documents for configurable precision IO devices. It claims a subject only when the base
 * provider accepts it and no path is given. It builds an event editor window titled with the
 * device handle's name, offers no toolbox panel, and uses a communication card property editor.
 * The window and the property editor share the provider's ModeProvider.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;

namespace PrecisionIODocuments
{
    [Shared]
	[Export(typeof(IDocumentProvider))]
    internal class PrecisionIODocumentProvider : DocumentProvider<IConfigurablePrecisionIODevice>
	{
        public override bool CanOpen(IApplicationComponent subject, String path)
        {
            if (base.CanOpen(subject, path) && String.IsNullOrWhiteSpace(path))
                return true;
            else
                return false;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, String path)
        {
            var device = subject as IConfigurablePrecisionIODevice;
            var document = new PrioEventEditorWindow(device, ModeProvider);
            document.Title = device.Handle.Name;
            return document;
        }

        protected override EditorContent GetToolboxEdit()
        {
            return null;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new CommCardPropertyEditor(this.ModeProvider);
        }
    }
}
