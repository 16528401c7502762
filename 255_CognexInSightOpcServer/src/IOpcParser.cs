/*
 * ParseStream takes a connection and an item set; StartupRequestsDisabled is write-only.
 */
namespace Cognex.InSight.Opc.Server
{
    public interface IOpcParser
    {
        bool StartupRequestsDisabled
        {
            set;
        }

        bool ParseStream(IInSightConnection connection, IOpcItemSet items);
    }
}
