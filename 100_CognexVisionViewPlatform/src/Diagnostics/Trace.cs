/*
 * Declares a delegate that takes one message string and returns another.
 */
namespace Cognex.VisionView.Platform.Diagnostics
{
    internal delegate string ProcessMessage(string message);
}
