/*
 * String packet terminators for TCP: CR LF, CR, LF, or a null character.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public enum EasyBuilderTcpPacketType
    {
        StringCrLf, StringCr13, StringLf10, StringNullchar0
    }
}
