/*
 * Holds the counters OpcParser updates while parsing: cells, cycles, responses, requests sent,
 * ignored nodes, exceptions and the last exception message. OpcParser writes these internal fields
 * directly, reads them back through its properties, and its Reset method calls Clear.
 */
using System.Windows.Forms;

namespace Cognex.InSight.Opc.Server 
{
    public class ParserStats
    {
		internal int    _NumberCells        = 0;
        internal int    _NumberCellsIgnored = 0;
		internal int    _NumberCycles       = 0;
		internal int    _NumberNameChanges  = 0;
        internal int    _NumberJobStatus    = 0;
        internal int    _NumberUpdates      = 0;
        internal int    _NumPrompts         = 0;
        internal int    _NumVersions        = 0;
		internal int    _NumberIgnores      = 0;
		internal int    _NumberUpdatesRequested = 0;
		internal int	_NumberUpdateJobStatusRequested = 0;
		internal int	_NumberResponses        = 0;
		internal int	_NumberExceptions     = 0;
        internal string _LastExceptionMessage = string.Empty;

        /// <summary>
        /// Internal, so only this assembly can create one; each OpcParser creates its own through a
        /// field initializer.
        /// </summary>
        internal ParserStats()
		{
			Clear();
		}

		/// <summary>
		/// Run by the constructor and by OpcParser.Reset.
		/// </summary>
		public void Clear()
		{
            _NumberCells        = 0;
			_NumberCycles       = 0;
			_NumberNameChanges  = 0;
			_NumberIgnores      = 0;
			_NumberJobStatus    = 0;
            _NumberUpdates      = 0;
            _NumPrompts         = 0;
            _NumVersions        = 0;
			_NumberUpdatesRequested = 0;
			_NumberUpdateJobStatusRequested = 0;
			_NumberResponses        = 0;
			_NumberExceptions       = 0;
			_LastExceptionMessage   = string.Empty;
		}
    }
}
