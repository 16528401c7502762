/*
 * Names the four z-order moves; their values run from 0 to 3 in declaration order.
 */
namespace Cognex.Designer.WebHMI.IDE.Commands
{
    public enum ZOrderCommand : int
    {
        SendToBottom,
        SendBackward,
        BringForward,
        BringToTop
    }
}
