/*
 * Menu action that switches the IDE to the default user view and puts the spreadsheet into its
 * advanced view. It raises a change notification for its display name when the user view mode
 * changes, and security features decide whether it is shown.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports.MenuItems
{
    using Cognex.Designer.IDE.MainMenu;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.InSight.Multicam.IDE.Properties;
    using Cognex.SoftwareController.Common;
    using System.Composition;

    [ExportAttribute(typeof(IMenuAction))]
    internal class AdvancedViewMenuAction : MenuActionBase
    {
        private readonly IDocumentManager _documentManager;

        private readonly IDevEnvViewManager _viewManager;

        private readonly UserViewManager _userViewManager;

        private readonly ISpreadsheetContentUpdater _spreadSheet;

        private void OnUserViewModeChanged(object sender, UserViewModeChanged e)
        {
            // Only the display name is refreshed, so a menu bound to it can re-read its label
            // after a view mode change.
            this.OnPropertyChanged((string)"DisplayName");
        }

        protected override void OnExecute(object obj)
        {
            this._viewManager.ChangeView(this._userViewManager.GetDefault());
            this._spreadSheet.SwitchToAdvancedView();
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }

        public override bool IsVisible
        {
            get
            {
                // The item is visible when the base allows it and advanced view is available.
                // Otherwise development mode alone decides, even if the base value is false: with
                // base false and development mode available, the getter still returns true.
                if (base.IsVisible)
                {
                    if (SecurityFeature.IsAdvancedViewAvailable)
                    {
                        return true;
                    }
                }

                return SecurityFeature.IsDevelopmentModeAvailable;
            }

            protected set
            {
                base.IsVisible = value;
            }
        }
    }
}
