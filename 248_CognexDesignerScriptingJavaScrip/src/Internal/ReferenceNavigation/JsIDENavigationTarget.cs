namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    using Cognex.Designer.IDE.Internal.Search;

    using QWhale.Syntax;

    /// <summary>
    /// Abstract base class for JavaScript goto destinations that have names and paths.
    /// </summary>
    public abstract class JsIDENavigationTarget : JsNavigationTarget
    {
        /// <summary>
        /// Service to assist navigation of namespaces, controls and other top-level script items.
        /// </summary>
        private readonly ISystemNavigationService _navigationService;

        /// <summary>
        /// Initializes a new instance of the <see cref="JsIDENavigationTarget"/> class.
        /// </summary>
        /// <param name="navigationService">Service to navigate to javascript definitions for scripts.</param>
        /// <param name="node">The token start node.</param>
        protected JsIDENavigationTarget(ISystemNavigationService navigationService, ISyntaxNode node) : base(node)
        {
            // CanNavigate and Navigate both go through this one service.
            this._navigationService = navigationService;
        }

        /// <summary>
        /// Gets the ISystemNavigationService being used for navigation.
        /// </summary>
        public ISystemNavigationService NavigationService => this._navigationService;

        /// <summary>
        /// Gets the full destination path for the IDE navigation service.
        /// </summary>
        public abstract string FullName { get; }

        /// <summary>
        /// Gets the component name portion of the full name.
        /// </summary>
        protected abstract string ComponentName { get; }

        /// <summary>
        /// Gets the component path portion of the full name.
        /// </summary>
        protected abstract string ComponentPath { get; }

        /// <inheritdoc />
        public override bool CanNavigate()
        {
            // The check uses the component name and path separately, while Navigate passes only
            // FullName. A subclass must keep FullName pointing at the place these two parts
            // describe.
            return this.NavigationService.CanNavigateTo(this.ComponentName, this.ComponentPath);
        }

        /// <inheritdoc />
        public sealed override void Navigate()
        {
            // This is sealed, so every IDE target navigates by FullName alone and always passes
            // null as the second argument.
            this.NavigationService.NavigateTo(this.FullName, null);
        }
    }
}
