/*
 * Lets a view be asked to close, answering with a CloseRequestResult, or told it is closing.
 */
namespace Cognex.InSight.Controls.UI.Views
{
	public interface IClosableView
	{
		event System.Action<RequestCloseReason> Closing;
		event System.Func<RequestCloseReason, CloseRequestResult> CloseRequested;

		CloseRequestResult RequestClose(RequestCloseReason reason);
		void OnClosing(RequestCloseReason reason);
	}
}
