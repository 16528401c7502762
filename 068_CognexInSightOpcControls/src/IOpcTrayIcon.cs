/*
 * Tray icon contract: an image picked from OpcTrayIconType, a Text string, get/set flags for
 * checked and enabled menu states, and a call that opens a runtime form.
 */
namespace Cognex.InSight.Opc.Controls
{
	internal interface IOpcTrayIcon
	{
		/// <summary>
		/// Takes one of the four OpcTrayIconType values.
		/// </summary>
		OpcTrayIconType Icon
		{
			get;
			set;
		}

		string Text
		{
			get;
			set;
		}

		bool RunningEnabled
		{
			get;
			set;
		}

		bool RunningChecked
		{
			get;
			set;
		}

		bool LaunchOnStartupChecked
		{
			get;
			set;
		}

		bool ShowMonitorOnStartupChecked
		{
			get;
			set;
		}

		bool StartupServerEnabled
		{
			get;
			set;
		}

		bool ShutdownServerEnabled
		{
			get;
			set;
		}

		void ShowRuntimeForm();
	}
}
