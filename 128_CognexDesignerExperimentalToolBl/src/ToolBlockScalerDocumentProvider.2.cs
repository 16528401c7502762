/*
 * Supplies the IDE with an editor for ToolBlockScaler components, exported through MEF as a single
 * shared IDocumentProvider. CanOpen accepts a subject only when no sub-path is given.
 * CreateDocument then builds a PrimaryToolBlockEditor bound to that subject. The property-grid and
 * tool-palette tool windows shown next to the document come from the two Get overrides.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using System;
using System.Composition;

namespace Cognex.Designer.Experimental.ToolBlockScaler.IDE
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    class ToolBlockScalerDocumentProvider : DocumentProvider<ToolBlockScaler>
    {
        readonly IWindowManager _windowManager;

        [ImportingConstructor]
        public ToolBlockScalerDocumentProvider(IDevEnvModeProvider modeProvider, IWindowManager windowManager)
            : base(modeProvider, false)
        {
            _windowManager = windowManager;
        }

        #region Overrides
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // Both the base check and an empty or null path are required; any non-empty path is
            // refused.
            return base.CanOpen(subject, path) && String.IsNullOrEmpty(path);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // The object initializer sets Subject after the constructor has created the WinForms
            // editor, so OnSubjectChanged finds it ready.
            return new PrimaryToolBlockEditor(ModeProvider, _windowManager) { Subject = subject };
        }

        protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetPropertyEdit()
        {
            return new PropertyGridToolbox(ModeProvider);
        }

        protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetToolboxEdit()
        {
            // The toolbox follows the active subject and feeds its PrimaryToolBlock to a VisionPro
            // tool palette.
            return new ToolBlockToolBox(ModeProvider);
        }
        #endregion
    }
}
