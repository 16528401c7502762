using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.Scripting.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Script toolbox extension.
    /// </summary>
    public abstract class ScriptToolboxExtension
    {
        /// <summary>
        /// Stored once at construction and exposed to subclasses only through ModeProvider.
        /// </summary>
        private readonly IDevEnvModeProvider modeProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptToolboxExtension"/> class.
        /// </summary>
        /// <param name="modeProvider">The mode provider.</param>
        protected ScriptToolboxExtension(IDevEnvModeProvider modeProvider)
        {
            this.modeProvider = modeProvider;
        }

        /// <summary>
        /// Gets the name of the extension.
        /// </summary>
        /// <value>The name.</value>
        public abstract string Name
        {
            // Used as the tab header in the toolbox pane.
            get;
        }

        /// <summary>
        /// Gets the extension content.
        /// </summary>
        /// <value>The content.</value>
        public abstract EditorContent Content
        {
            // The toolbox pane assigns the active editor, path and subject to this content, and
            // disposes it when the tabs are cleared, so it should not be shared between tabs.
            get;
        }

        /// <summary>
        /// Gets the mode provider.
        /// </summary>
        /// <value>The mode provider.</value>
        protected IDevEnvModeProvider ModeProvider
        {
            get
            {
                return this.modeProvider;
            }
        }
    }
}
