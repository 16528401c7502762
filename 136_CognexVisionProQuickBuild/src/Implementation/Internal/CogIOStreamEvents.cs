/*
 * Declares the handler signatures for stream error, connection-change and job-can-stop events,
 * each taking the sender and its matching event arguments.
 */
namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	public delegate void CogIOStreamErrorEventHandler(object sender, CogIOStreamErrorEventArgs eventArgs);

	public delegate void CogIOStreamConnectionChangedEventHandler(object sender, CogIOStreamConnectionChangedEventArgs eventArgs);

	public delegate void CogIOStreamJobCanStopEventHandler(object sender, CogIOStreamJobCanStopEventArgs eventArgs);
}
