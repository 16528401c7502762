/*
 * Edit outcome levels ordered Pass, Warn, Fail, with the values 0, 1 and 2.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public enum EasyEditStatus
    {
        Pass,
        Warn,
        Fail,
    }
}
