/*
 * Adds a read-only exception count and last-exception text to IOpcItemSet.
 */
namespace Cognex.InSight.Opc.Server
{
    public interface IOpcItemSetTest : IOpcItemSet
    {
        int NumberExceptions
        {
            get;
        }

        string LastException
        {
            get;
        }
    }
}
