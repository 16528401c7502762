using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Internal;

namespace Cognex.Explorer.Internal
{
	/// <summary>
	/// User Interface Options View definition.
	/// </summary>
	public interface IOptionsUserInterfaceView
	{
		/// <summary>
		/// Selected language index.
		/// </summary>
		int LanguageIndex { get; set; }

		/// <summary>
		/// Indicates if the ribbon display should use large icons.
		/// </summary>
		bool LargeIcons { get; set; }

		/// <summary>
		/// Indicates if the application tree icons should use large icons.
		/// </summary>
		bool LargeTreeIcons { get; set; }

		/// <summary>
		/// Whether or not the no flicker is on or off.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Fixing this does not bring value.")]
		bool NoFlicker { get; set; }

		/// <summary>
		/// Populates the language combobox with the list of factory-supported languages.
		/// </summary>
		void BuildLanguageComboBoxList();

		/// <summary>
		/// Indicates if Easy Builder should use English symbolic tags.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "to be", Justification = "This is needed to fit the string needed to state directive.")]
		bool UseEnglishSymbolicTagsForEasyBuilder { get; set; }

		/// <summary>
		/// Tells listeners the user interface options changed.
		/// </summary>
		void FireOptionsChanged();
		/// <summary>
		/// Modal message box, such as before a restart; returns the chosen button.
		/// </summary>
		SolmetorDialogResult ShowMessageBox(String message, String caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon);

		/// <summary>
		/// Name of the selected visual theme.
		/// </summary>
		String SelectedThemeName { get; set; }

		/// <summary>
		/// Indicates the app should restart after settings take effect.
		/// </summary>
		void RestartISE();
	}
}
