/*
 * Declares an SLMP protocol that adds nothing to ReadOnlyPlcProtocol.
 */
namespace Cognex.Designer.Communications.DataFormatProviders
{
    public class SlmpPlcProtocol : ReadOnlyPlcProtocol
    {
    }
}
