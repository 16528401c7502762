using System.Composition;

using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Templates.IDE.Internal;

using BooleanExpression = Cognex.Designer.Sequences.Internal.BooleanExpression;
using ExecutionBlock = Cognex.Designer.Sequences.Internal.ExecutionBlock;
using Timer = Cognex.Designer.Sequences.Internal.Timer;
using ValueExpression = Cognex.Designer.Sequences.Internal.ValueExpression;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    /// <summary>
    /// Menu item for editing block.
    /// </summary>
    // ReSharper disable once UnusedMember.Global
    [ExportContextMenuEntry(typeof(Resources), "_Edit", CategorySet = "1New", OrderSet = 0.0)]
    [Shared]
    internal class EditBlockMenuItem : SingleSubjectMenuItem
    {
        private readonly IDocumentManager _documentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditBlockMenuItem"/> class.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="modeProvider">The mode provider.</param>
        [ImportingConstructor]
        public EditBlockMenuItem(IDocumentManager documentManager, IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            _documentManager = documentManager;
        }

        /// <summary>
        /// Executes the default.
        /// </summary>
        /// <param name="subject">The subject.</param>
        protected override void InternalExecuteDefault(object subject)
        {
            // Precondition: the subject must be an IApplicationComponent, because this direct cast
            // throws InvalidCastException otherwise.
            _documentManager.OpenEditor((IApplicationComponent)subject, "");
        }

        /// <summary>
        /// Internals the get is visible.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <returns><c>true</c> if this instance is visible; otherwise <c>false</c>.</returns>
        protected override bool InternalGetIsVisible(object subject)
        {
            // Checked first so in/out blocks stay hidden even if they also pass the SubTask or
            // IBlock tests below.
            if (subject is SubTaskInOutBlock)
            {
                return false;
            }

            if (subject is SubTask)
            {
                return true;
            }

            if (!(subject is IBlock))
            {
                return false;
            }

            // Sequences that pass the block test are still hidden.
            return !(subject is Sequences.Internal.Sequence);
        }

        /// <summary>
        /// Internals the get is enabled.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <returns><c>true</c> if this instance is enabled; otherwise <c>false</c>.</returns>
        protected override bool InternalGetIsEnabled(object subject)
        {
            // Uses the same arguments that Execute passes to OpenEditor, so the item is enabled
            // only when the document manager reports it can open that editor. The same cast
            // precondition applies here.
            var result = _documentManager.CanEdit((IApplicationComponent)subject, "");
            return result;
        }
    }
}
