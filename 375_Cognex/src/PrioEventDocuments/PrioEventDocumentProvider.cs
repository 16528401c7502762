/*
 * Supplies editor documents for configurable precision IO devices, and accepts only requests with
 * a blank path. Each document is a PrioEventEditorWindow over the device, titled with the device's
 * handle name. Its property pane is a CommCardPropertyEditor, and it has no toolbox content.
 */
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Devices.IO.IDE.ViewModels;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;


namespace PrioEventDocuments
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    class PrioEventDocumentProvider : DocumentProvider<IConfigurablePrecisionIODevice>
    {
        /// <summary>
        /// The view manager comes from the importing constructor and is passed to every window
        /// created here.
        /// </summary>
        private readonly IDevEnvViewManager _viewManager;

        [ImportingConstructor]
        public PrioEventDocumentProvider(IDevEnvModeProvider modeProvider, IDevEnvViewManager viewManager) : base(modeProvider, false)
        {
            _viewManager = viewManager;
        }

        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // Null, empty or whitespace-only paths pass. Any other path is refused even when the
            // base check accepts the subject.
            return base.CanOpen(subject, path) && string.IsNullOrWhiteSpace(path);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            var device = subject as IConfigurablePrecisionIODevice;

            // The device must also implement IPrecisionIOEventProvider, because this direct cast
            // throws InvalidCastException otherwise.
            var window = new PrioEventEditorWindow((IPrecisionIOEventProvider)device, ModeProvider, _viewManager);
            window.Title = device.Handle.Name;
            return window;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new CommCardPropertyEditor(ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            // Returning null means these documents get no toolbox content.
            return null;
        }
    }
}
