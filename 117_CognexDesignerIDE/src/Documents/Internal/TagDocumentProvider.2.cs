/*
 * Exports a single shared MEF document provider for MemoryTagService subjects, which opens them in
 * a TagEditor. The editor is built from the base class's mode provider and the view manager and
 * supported-types service injected here. The provider adds a tag property pane and offers no
 * toolbox content.
 */
using System.Composition;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.ToolWindows.Internal;

namespace Cognex.Designer.IDE.Documents.Internal
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    internal class TagDocumentProvider : DocumentProvider<MemoryTagService>
    {
        private readonly ISupportedTypes _typeProvider;
        private readonly IDevEnvViewManager _viewManager;

        [ImportingConstructor]
        public TagDocumentProvider(IDevEnvModeProvider modeProvider, IDevEnvViewManager viewManager, ISupportedTypes typeProvider)
            : base(modeProvider, false)
        {
            this._viewManager = viewManager;
            this._typeProvider = typeProvider;
        }

        public override DocumentEditor CreateDocument(Core.IApplicationComponent subject, string path)
        {
            // Each call builds a new editor. The subject and path are set after construction, so
            // the editor's constructor cannot rely on them.
            var result = new TagEditor(this.ModeProvider, this._viewManager, this._typeProvider);
            result.Subject = subject;
            result.Path = path;
            return result;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new TagProperties(this.ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            // Returning null means tag documents get no toolbox pane.
            return null;
        }
    }
}
