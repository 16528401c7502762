/*
 * Exported as a document provider for IConfigurablePrecisionIODevice components. It accepts a
 * request only when the key is blank. It opens the device in a PrioEventEditorWindow titled with
 * the device handle's name, uses CommCardPropertyEditor for properties and supplies no toolbox.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;

namespace DocumentProviders
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    class PrecisionIODocumentProvider : DocumentProvider<Cognex.Designer.Devices.IO.IConfigurablePrecisionIODevice>
    {
        [ImportingConstructor]
        public PrecisionIODocumentProvider(IDevEnvModeProvider modeProvider) : base(modeProvider, false)
        {
        }

        /// <summary>
        /// Any non-blank key is refused even when the base check passes.
        /// </summary>
        public override bool CanOpen(IApplicationComponent document, string key) => base.CanOpen(document, key) && string.IsNullOrWhiteSpace(key);

        public override DocumentEditor CreateDocument(IApplicationComponent document, string key)
        {
            var device = document as Cognex.Designer.Devices.IO.IConfigurablePrecisionIODevice;
            return new PrioEventEditorWindow(device, ModeProvider)
            {
                Title = device.Handle.Name
            };
        }

        protected override EditorContent GetPropertyEdit() => new CommCardPropertyEditor(ModeProvider);

        /// <summary>
        /// Returning null means this document has no toolbox content.
        /// </summary>
        protected override EditorContent GetToolboxEdit() => null;
    }
}
