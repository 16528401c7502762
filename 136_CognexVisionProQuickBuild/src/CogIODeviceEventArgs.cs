/*
 * Declares the handler signature for events that deliver a received stream message with
 * CogIOStreamMessageEventArgs.
 */
namespace Cognex.VisionPro.QuickBuild
{
    public delegate void CogIOStreamMessageEventHandler(object sender, CogIOStreamMessageEventArgs eventArgs);
}
