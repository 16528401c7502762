/*
 * Navigation target that defers to the IDE navigation service. Subclasses supply a component name,
 * a component path and a full name; CanNavigate asks the service about the name and path, and
 * Navigate hands it the full name.
 */
using Cognex.Designer.IDE.Internal.Search;
using QWhale.Syntax;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    public abstract class JsIDENavigationTarget : JsNavigationTarget
    {
        private readonly ISystemNavigationService _navService;

        protected JsIDENavigationTarget(ISystemNavigationService navigationService, ISyntaxNode node) :
            base(node)
        {
            _navService = navigationService;
        }

        public ISystemNavigationService NavigationService { get { return _navService; } }

        public abstract string FullName { get; }

        protected abstract string ComponentName { get; }
        protected abstract string ComponentPath { get; }

        public override bool CanNavigate()
        {
            return NavigationService.CanNavigateTo(ComponentName, ComponentPath);
        }

        /// <summary>
        /// Sealed, so subclasses change where navigation goes only through FullName; nothing here
        /// checks it against the name and path that CanNavigate tested.
        /// </summary>
        public sealed override void Navigate()
        {
            NavigationService.NavigateTo(FullName, null);
        }
    }
}
