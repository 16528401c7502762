/*
 * Supplies the editor for VisionProToolBlock components. It is exported as a shared document
 * provider and accepts a tool block only when no path is given. The injected window manager and
 * sequence-runner factory are stored and handed to each new ToolBlockEditor. The provider also
 * returns a property-grid pane and a tool block toolbox.
 */
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    internal class ToolBlockDocumentProvider : DocumentProvider<VisionProToolBlock>
    {
        /// <summary>
        /// Held only to be forwarded to each editor this provider creates.
        /// </summary>
        private readonly IWindowManager m_WindowManager;
        private readonly ISequenceRunnerFactory m_Factory;
        [ImportingConstructor]
        public ToolBlockDocumentProvider(IDevEnvModeProvider modeProvider, IWindowManager windowManager, ISequenceRunnerFactory factory) : base(modeProvider, false)
        {
            this.m_WindowManager = windowManager;
            this.m_Factory = factory;
        }

        public override bool CanOpen(Cognex.Designer.Core.IApplicationComponent subject, string path)
        {
            // A null or empty path is required, so tool blocks open from the component itself and
            // never from a file.
            return base.CanOpen(subject, path) && string.IsNullOrEmpty(path);
        }

        public override DocumentEditor CreateDocument(Cognex.Designer.Core.IApplicationComponent subject, string path)
        {
            ToolBlockEditor editor = new ToolBlockEditor(base.ModeProvider, this.m_WindowManager, m_Factory);
            editor.Subject = subject;

            return editor;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new PropertyGridToolbox(base.ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            // A new toolbox instance is created on each call.
            return new ToolBlockToolBox(base.ModeProvider);
        }
    }
}
