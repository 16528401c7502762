/*
 * Supplies the document provider that opens an editor for SampleCamera components, exported once
 * as a shared MEF part. CanOpen narrows the base check to requests with no path. CreateDocument
 * then builds a SampleCameraEditor, passing it the mode provider and the window manager captured
 * at construction.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using System.Composition;


namespace Cognex.Designer.ExampleCamera.IDE.Documents
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    public class SampleCameraDocumentProvider : DocumentProvider<SampleCamera>
    {
        private readonly IWindowManager _windowManager;

        [ImportingConstructor]
        public SampleCameraDocumentProvider(IDevEnvModeProvider modeProvider, IWindowManager windowManager) : 
            base(modeProvider, false)
        {
            _windowManager = windowManager;
        }

        public override bool CanOpen(IApplicationComponent subject, string path="")
        {
            // Only handle single camera editor opening not a camera editor table opening.
            return base.CanOpen(subject, path) && string.IsNullOrEmpty(path);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            return new SampleCameraEditor(ModeProvider, _windowManager) { Subject = subject, Path = path };
        }

        /// <summary>
        /// Both overrides return null, so this provider supplies no property or toolbox content of
        /// its own.
        /// </summary>
        protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetPropertyEdit() => null;
        protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetToolboxEdit() => null;
    }
}
