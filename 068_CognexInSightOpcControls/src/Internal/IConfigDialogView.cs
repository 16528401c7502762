/*
 * Config dialog view. Its set-only flags enable or disable the tag, sensor, refresh, view and save
 * commands, and two startup checkboxes can be read back. It also sets the display Language, warns
 * that a language change needs a restart, asks the user a question through GetDecision, and
 * toggles creation of new sensors.
 */
using Cognex.InSight.Opc.Server;

namespace Cognex.InSight.Opc.Controls.Internal
{
	internal interface IConfigDialogView
	{
		bool PasteTagsEnabled
		{
			set;
		}

		bool CopySelectedTagsEnabled
		{
			set;
		}

		bool NewTagEnabled
		{
			set;
		}

		bool EditTagEnabled
		{
			set;
		}

		bool RemoveTagEnabled
		{
			set;
		}

		bool SelectAllTagsEnabled
		{
			set;
		}

		bool RefreshEnabled
		{
			set;
		}

		bool ViewEnabled
		{
			set;
		}

		/// <summary>
		/// Unlike the Enabled flags, this can be read as well as set, so the toggle's pushed state
		/// can be queried.
		/// </summary>
		bool ViewPushed
		{
			get;
			set;
		}

		bool RemoveSensorEnabled
		{
			set;
		}

		bool EditSensorEnabled
		{
			set;
		}

		bool SaveEnabled
		{
			set;
		}

		bool LaunchServerOnStartupChecked
		{
			get;
			set;
		}

		bool ShowServiceMonitorOnStartupChecked
		{
			get;
			set;
		}

		void SetLanguage(Language language);

		void ShowLanguageChangeRestartWarning(Language language);

		SolmetorDialogResult GetDecision(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon);

		void NewSensorEnabled(bool enabled, bool useDialog);
	}
}
