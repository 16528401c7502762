/*
 * Defines two edge directions a transition can have: rising and falling.
 */
namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
    public enum NdmTransition
    {
        RisingEdge,
        FallingEdge,
    }
}
