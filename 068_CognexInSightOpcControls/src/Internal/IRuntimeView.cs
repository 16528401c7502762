/*
 * Runtime window view. It extends ISynchronizeInvoke, so a controller on another thread can move
 * calls onto the view. It sets the window state, asks questions, shows the client count, sensor
 * error, server mode and error text, and sets which commands are enabled or checked.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.Opc.Controls.Internal
{
	public interface IRuntimeView : ISynchronizeInvoke
	{
		void SetWindowState(FormWindowState state);

		SolmetorDialogResult GetDecision(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon);

		bool LargeIconsChecked
		{
			get;
		}

		int NumberOfConnectedClients
		{
			set;
		}

		string SensorError
		{
			set;
		}

		bool OnlineEnabled
		{
			set;
		}

		bool ConfigEditEnabled
		{
			set;
		}

		bool RefreshEnabled
		{
			set;
		}

		bool ExitEnabled
		{
			set;
		}

		/// <summary>
		/// Of the Enabled flags, only this one has a getter, so its state can be read back.
		/// </summary>
		bool WriteTagDataEnabled
		{
			get;
			set;
		}

		bool RunningChecked
		{
			set;
		}

		bool SuspendedChecked
		{
			set;
		}

		void Close();

		void Exit();

		string ServerMode
		{
			set;
		}

		string ErrorCondition
		{
			set;
		}
	}
}
