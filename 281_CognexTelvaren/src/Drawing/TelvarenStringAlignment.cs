/*
 * Lists three positions, near, center and far, for aligning strings.
 */
namespace Cognex.Telvaren.Drawing
{
    public enum TelvarenStringAlignment
    {
        Near,
        Center,
        Far
    }
}
