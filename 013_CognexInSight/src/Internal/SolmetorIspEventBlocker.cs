/*
 * Blocks ISP client events for the life of a using scope: the constructor calls BlockEvents and
 * Dispose calls UnblockEvents.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.InSight.Internal
{
	class SolmetorIspEventBlocker : IDisposable
    {
        private SolmetorIspClient mIsp;

		public SolmetorIspEventBlocker(SolmetorIspClient isp)
        {
            mIsp = isp;
            mIsp.BlockEvents();
        }

 		/// <summary>
 		/// Pending window messages are pumped before unblocking, and an unblock failure is traced
 		/// rather than thrown; clearing mIsp makes later Dispose calls do nothing.
 		/// </summary>
 		void IDisposable.Dispose()
        {
            // Allow any windows messages still in the queue to be processed
            Application.DoEvents();
            if (mIsp != null)
            {
                try
                {
                    mIsp.UnblockEvents();
                }
                catch (Exception e)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceException(e);
                }
                mIsp = null;
            }
        }
    }
}
