/*
 * Supplies document editors for configurable precision I/O devices. It accepts a component only
 * when the base check passes and no resource name is given. Such a component opens in an event
 * editor window titled with the device handle's name. The window is paired with a comm-card
 * property panel and has no toolbox panel.
 */
using System.Composition;

using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;

namespace PrecisionIoEditorDocuments
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    class PrecisionIoDocumentProvider : DocumentProvider<IConfigurablePrecisionIODevice>
    {
        [ImportingConstructor]
        public PrecisionIoDocumentProvider(IDevEnvModeProvider modeProvider) : base(modeProvider, false)
        {
        }

        public override bool CanOpen(IApplicationComponent component, string resource)
        {
            if (base.CanOpen(component, resource))
            {
                // Null, empty or whitespace-only resource names mean the device itself, and any
                // named resource is refused.
                return string.IsNullOrWhiteSpace(resource);
            }

            return false;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent component, string resource)
        {
            // The 'as' cast yields null for components of another type. In that case, reading
            // Handle for the title throws, so callers rely on CanOpen having passed first.
            return new PrioEventEditorWindow(component as IConfigurablePrecisionIODevice,ModeProvider)
            {
                Title = (component as IConfigurablePrecisionIODevice).Handle.Name
            };
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new CommCardPropertyEditor(ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            // Returning null means this document offers no toolbox content.
            return null;
        }
    }
}
