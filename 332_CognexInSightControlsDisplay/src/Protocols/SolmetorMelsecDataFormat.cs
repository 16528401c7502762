/*
 * Gives the Bit and Word formats fixed values, with None as 0 and Unknown as -1.
 */
namespace Cognex.InSight.Controls.Display.Protocols
{
    public enum SolmetorMelsecDataFormat
    {
        Bit = 1,
        Word = 8,
        None = 0,
        Unknown = -1,
    }
}
