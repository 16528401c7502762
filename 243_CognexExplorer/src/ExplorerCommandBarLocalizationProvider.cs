/*
 * Supplies Explorer resource text for two Telerik command bar strings, the customize dialog's
 * close button and the overflow add/remove entry; other ids use the base provider.
 */
namespace Cognex.Explorer {
	using Telerik.WinControls.UI;

	internal class ExplorerCommandBarLocalizationProvider : CommandBarLocalizationProvider {
		public override string GetLocalizedString(string id) {
				switch(id) {
				case CommandBarStringId.CustomizeDialogCloseButtonText: return Resources.Explorer.Sandbar_CloseMenu;
				case CommandBarStringId.OverflowMenuAddOrRemoveButtonsText: return Resources.Explorer.Sandbar_AddRemoveButtons;
				default: return base.GetLocalizedString(id);
			}
		}
	}
}
