/*
 * Adds an Edit entry to the context menu. The entry is visible only when the subject is a
 * VisionProCamera, and it is always enabled while visible.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.VisionPro.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.Context
{
    [ExportContextMenuEntry(typeof(Properties.Resources),
                            "_Edit",
                            null,
                            OrderSet = 1.0,
                            CategorySet = "0Camera")]
    internal class EditCameraMenuItem : SingleSubjectMenuItem
    {
        readonly IDocumentManager _documentManager;

        /// <summary>
        /// The composition container supplies both services, and the mode provider is passed to the
        /// base menu item.
        /// </summary>
        [ImportingConstructor]
        public EditCameraMenuItem(IDocumentManager documentManager, IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            _documentManager = documentManager;
        }

        protected override void InternalExecuteDefault(object subject)
        {
            // Choosing the entry opens the subject in the document manager's editor with an empty
            // path.
            _documentManager.OpenEditor((IApplicationComponent)subject, string.Empty);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is VisionProCamera;
        }
    }
}
