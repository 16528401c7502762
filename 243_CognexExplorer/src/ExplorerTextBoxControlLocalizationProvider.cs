/*
 * Maps the five text box context menu ids (copy, cut, paste, delete, select all) to Explorer
 * resource strings and leaves every other id to the base Telerik provider.
 */
namespace Cognex.Explorer {
	using Telerik.WinControls.UI;

	/// <summary>
	/// Used in textboxes.
	/// </summary>
	internal class ExplorerTextBoxControlLocalizationProvider : TextBoxControlLocalizationProvider {
		public override string GetLocalizedString(string id) {
			// Ids are matched by exact, case-sensitive string comparison.
			switch(id) {
			case "ContextMenuCopy": return Resources.Explorer.Copy;
			case "ContextMenuCut": return Resources.Explorer.Cut;
			case "ContextMenuPaste": return Resources.Explorer.Paste;
			case "ContextMenuDelete": return Resources.Explorer.Delete;
			case "ContextMenuSelectAll": return Resources.Explorer.SelectAll;
			default: return base.GetLocalizedString(id);
			}
		}
	}
}
