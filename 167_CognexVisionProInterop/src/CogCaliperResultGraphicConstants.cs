/*
 * Flags that choose which result graphics to create. The value -1 sets every bit, so a bitwise
 * test finds both 1 and 2 in it.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Resources;

    public enum CogCaliperResultGraphicConstants
    {
        cogCaliperResultGraphicAll = -1,
        cogCaliperResultGraphicEdges = 2,
        cogCaliperResultGraphicTipText = 1
    }
}
