/*
 * Adds an Edit entry to the explorer context menu, in the "0Camera" category, that opens the
 * document manager's editor for the selected subject with an empty path. The entry is visible only
 * when the subject is a VisionProCamera, and it is always enabled once shown.
 */
using Cognex.Designer.Core;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using System.Composition;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.Context
{
    [ExportContextMenuEntry(typeof(Properties.Resources),"_Edit", CategorySet = "0Camera", OrderSet = 1d)]
    internal class EditCameraMenuItem : SingleSubjectMenuItem
    {
        private readonly IDocumentManager _documentManager;

        [ImportingConstructor]
        public EditCameraMenuItem(IDocumentManager documentManager, IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            _documentManager = documentManager;
        }

        protected override void InternalExecuteDefault(object subject)
        {
            // The subject is cast directly to IApplicationComponent, so a subject that is not one
            // throws here.
            _documentManager.OpenEditor((IApplicationComponent)subject, "");
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // Visibility alone filters subjects, so any entry that is shown can also be clicked.
            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is VisionProCamera;
        }
    }
}
