using System.Composition;
using Cognex.Designer.Alarms;
using Cognex.Designer.Alarms.IDE.Documents;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.UI.Utils;

namespace AlarmDocuments
{
    /// <summary>
    /// Export of the Supported document types
    /// </summary>
    [Shared]
    [Export(typeof(IDocumentProvider))]
    internal class AlarmEventDocumentProvider
      : DocumentProvider<AlarmEventService>
    {
        /// <summary>
        /// Kept only to hand to every AlarmsEditor this provider creates.
        /// </summary>
        private readonly IWindowManager windowManager;
        [ImportingConstructor]
        public AlarmEventDocumentProvider(IDevEnvModeProvider modeProvider, IWindowManager windowManager)
          : base(modeProvider, false)
        {
            this.windowManager = windowManager;
        }

        /// <summary>
        /// Whether the base provider can open it and the path is not the excluded one.
        /// </summary>
        /// <param name="subject"></param>
        /// <param name="path"></param>
        /// <returns>True if editor can be opened for this part</returns>
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // The base check runs first, so the path is compared only once the base provider
            // accepts it. Equals is ordinal and case-sensitive, so only that exact value is
            // excluded. A null path reaching Equals would throw.
            return base.CanOpen(subject, path) && !path.Equals(ResourceStrings.jLrJ9723sX2NOJs5yu.AmCbIKYeJk(2098));
        }

        /// <summary>
        /// Default document to open
        /// </summary>
        /// <param name="subject"></param>
        /// <param name="path"></param>
        /// <returns>The Document Editor for that component</returns>
        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // The requested path is not passed on, so every editor created here gets an empty
            // Path.
            return new AlarmsEditor(ModeProvider, windowManager)
            {
                Subject = subject,
                Path = string.Empty,
            };
        }

        /// <summary>
        /// Allows to select an EditorContent
        /// </summary>
        /// <returns>The EditorContent for the Property Grid</returns>
        protected override EditorContent GetPropertyEdit()
        {
            // Returning null supplies no EditorContent for the property grid.
            return null;
        }

        /// <summary>
        /// Allows to select an EditorContent
        /// </summary>
        /// <returns>The EditorContent for the Toolbox Grid</returns>
        protected override EditorContent GetToolboxEdit()
        {
            // Returning null supplies no EditorContent for the toolbox.
            return null;
        }
    }
}
