/*
 * Holds settable int counters for parsing activity such as cells, cycles, name changes, job
 * status, updates and responses, plus the last exception message and a Reset.
 */
namespace Cognex.InSight.Opc.Server
{
    public interface IParserStats
    {
        int NumberCells
        {
            get;
            set;
        }

        int NumberCellsIgnored
        {
            get;
            set;
        }

        int NumberCycles
        {
            get;
            set;
        }

        int NumberNameChanges
        {
            get;
            set;
        }

        int NumberJobStatus
        {
            get;
            set;
        }

        int NumberUpdates
        {
            get;
            set;
        }

        int NumberUpdatesRequested
        {
            get;
            set;
        }

        int NumberUpdateJobStatusRequested
        {
            get;
            set;
        }

        int NumberExceptions
        {
            get;
            set;
        }

        int NumberResponses
        {
            get;
            set;
        }

        int NumberIgnores
        {
            get;
            set;
        }

        /// <summary>
        /// This is settable here, unlike the read-only message in IOpcClientStats, and no Exception
        /// object is kept beside it.
        /// </summary>
        string LastExceptionMessage
        {
            get;
            set;
        }

        /// <summary>
        /// It takes no arguments and returns nothing, and which members it clears is left to the
        /// implementation.
        /// </summary>
        void Reset();
    }
}
