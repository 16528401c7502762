/*
 * Declares a delegate type that maps one message string to another string.
 */
namespace Cognex.VisionView.Platform.Diagnostics
{
    internal delegate string ProcessMessage(string message);
}
