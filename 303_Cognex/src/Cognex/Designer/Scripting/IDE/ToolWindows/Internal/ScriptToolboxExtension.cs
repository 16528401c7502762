namespace Cognex.Designer.Scripting.IDE.ToolWindows.Internal
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.ToolWindows;

    /// <summary>Represents the extensions that are placed into the tabs that are docked into the scripting toolbox.</summary>
    public abstract class ScriptToolboxExtension
    {
        /// <summary>
        /// Set once by the constructor and reached by subclasses only through ModeProvider. No null
        /// check is made, so a null provider is stored as given.
        /// </summary>
        private readonly IDevEnvModeProvider modeProvider;

        /// <summary>Gets the name that should be displayed in the user interface.</summary>
        public abstract string Name { get; }

        /// <summary>Gets the content that should be displayed.</summary>
        public abstract EditorContent Content { get; }

        /// <summary>Initializes a new instance of the <see cref="ScriptToolboxExtension" /> class.</summary>
        /// <param name="modeProvider">Applications provider for the current <see cref="IDevEnvMode" />.</param>
        protected ScriptToolboxExtension(IDevEnvModeProvider modeProvider)
        {
            this.modeProvider = modeProvider;
        }

        /// <summary>
        /// Provides the service for getting the current <see cref="IDevEnvMode"/>.
        /// </summary>
        protected IDevEnvModeProvider ModeProvider
        {
            get { return this.modeProvider; }
        }
    }
}
