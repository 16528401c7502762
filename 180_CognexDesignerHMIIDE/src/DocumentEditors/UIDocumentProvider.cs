using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
    /// <summary>
    /// Document editor factory for UI pages.
    /// </summary>
    [Export(typeof(IDocumentProvider))]
    [Shared]
    public class UIDocumentProvider : DocumentProvider<Page>
    {
        /// <summary>
        /// The export is shared, so every editor it creates uses this one manager and locator.
        /// </summary>
        private readonly IComponentLocator _componentLocator;
        private readonly IDocumentManager _manager;

        /// <summary>
        /// Initializes a new instance of the <see cref="UIDocumentProvider"/> class.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="modeProvider">The mode provider.</param>
        /// <param name="componentLocator">The component locator.</param>
        [ImportingConstructor]
        public UIDocumentProvider(
            IDocumentManager documentManager,
            IDevEnvModeProvider modeProvider,
            IComponentLocator componentLocator)
            : base(modeProvider, false)
        {
            _manager = documentManager;
            _componentLocator = componentLocator;
        }

        /// <summary>
        /// Tells if can open the specified file path.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <param name="path">The file path.</param>
        /// <returns><c>True</c> if can open the specified path.</returns>
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // A page editor opens only when the base check passes and a file path is given; a null
            // or empty path is refused even for an openable subject.
            return base.CanOpen(subject, path) && !string.IsNullOrEmpty(path);
        }

        /// <summary>
        /// Show the <see cref="UIEditor"/>.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <param name="path">The file path.</param>
        /// <returns>The <see cref="UIEditor"/>.</returns>
        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // Each call builds a new editor. Subject and Path are set by the initializer after the
            // constructor runs, so the constructor cannot use them.
            return new UIEditor(_manager, ModeProvider)
            {
                Subject = subject,
                Path = path,
            };
        }

        /// <summary>
        /// Gets the property grid edit content.
        /// </summary>
        /// <returns>The <see cref="UIPropertyGrid"/>.</returns>
        protected override EditorContent GetPropertyEdit()
        {
            return new UIPropertyGrid(ModeProvider);
        }

        /// <summary>
        /// Gets the tool box edit content.
        /// </summary>
        /// <returns>The <see cref="ToolBoxControl"/>.</returns>
        protected override EditorContent GetToolboxEdit()
        {
            // The toolbox lists every component the locator finds for IElement, and the lookup
            // runs again each time toolbox content is requested.
            return new ToolBoxControl(
                ModeProvider,
                _componentLocator.FindComponents(typeof(IElement)),
                false,
                (ComponentProvider)null);
        }
    }
}
