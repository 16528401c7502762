/*
 * Each base is stored as its radix, 16, 10 or 8; None is 0 and Unknown is -1.
 */
namespace Cognex.InSight.Controls.Display.Protocols
{
    public enum SolmetorMelsecAddressUnits
    {
        Hex = 16,
        Decimal = 10,
        Octal = 8,
        None = 0,
        Unknown = -1,
    }
}
