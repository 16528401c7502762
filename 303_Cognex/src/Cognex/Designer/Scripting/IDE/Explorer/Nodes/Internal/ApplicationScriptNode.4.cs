namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    using System;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.Scripting.Internal.Model;

    /// <summary>
    /// The ApplicationScriptNode class.
    /// </summary>
    /// <seealso cref="Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal.ScriptNode" />
    public class ApplicationScriptNode : ScriptNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationScriptNode"/> class.
        /// </summary>
        /// <param name="script">The script.</param>
        /// <param name="parentType">Type of the parent.</param>
        /// <param name="modeProvider">The modeProvider.</param>
        /// <param name="register">The register.</param>
        public ApplicationScriptNode(
            ScriptItem script,
            Type parentType,
            IDevEnvModeProvider modeProvider,
            IRegister register)
            : base(script, parentType, modeProvider, register)
        {
        }

        /// <inheritdoc />
        public override bool CanRename
        {
            get
            {
                // Renaming is blocked because the startup script is fixed by its category rather
                // than chosen by name.
                return false;
            }
        }

        /// <inheritdoc />
        public override bool ShowRename
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc />
        public override bool CanDelete()
        {
            // Delete is refused so the startup category always keeps its one script.
            return false;
        }
    }
}
