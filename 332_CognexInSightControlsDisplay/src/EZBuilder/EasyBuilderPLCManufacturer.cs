/*
 * PLC vendor choices with implicit values, starting with Unknown at zero.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public enum EasyBuilderPLCManufacturer
    {
        Unknown, Omron, Fenlevio, Siemens, Other, GEFanuc, Schneider, Melvirix,
    }
}
