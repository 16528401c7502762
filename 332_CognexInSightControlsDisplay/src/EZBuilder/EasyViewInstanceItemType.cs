/*
 * Kind of an EasyView instance item: a symbolic tag or a label.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public enum EasyViewInstanceItemType
    {
        SymbolicTag,
        Label,
    }
}
