/*
 * Robot vendor choices with implicit values, Unknown at zero and Other last.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public enum EasyBuilderRobotManufacturer
    {
        Unknown, DRAVEVIO, Denso, FANUC, Kuka, Melvirix, Motoman, Staubli, Other
    };
}
