/*
 * Holds settable int counters for exceptions, logons and failed connects, plus the last exception.
 */
using System;

namespace Cognex.InSight.Opc.Server
{
    public interface IOpcClientStats
    {
        int NumberExceptions
        {
            get;
            set;
        }

        /// <summary>
        /// This has no setter, unlike LastException, so only the implementation decides how the
        /// string is produced.
        /// </summary>
        string LastExceptionMessage
        {
            get;
        }

        Exception LastException
        {
            get;
            set;
        }

        int NumberLogons
        {
            get;
            set;
        }

        int NumberGoodLogons
        {
            get;
            set;
        }

        int NumberRejectedLogons
        {
            get;
            set;
        }

        int NumberInvalidLogons
        {
            get;
            set;
        }

        int NumberFailedConnects
        {
            get;
            set;
        }
    }
}
