/*
 * Supplies encoder details by reading the encoder count from the object in m_lineScanAcq and
 * logging errors only when a logger is present. Dispose runs the base cleanup, then releases four
 * disposable members.
 */
using System;
using System.Threading.Tasks;
using Cognex.Diagnostics.Logging;

namespace Cognex.InSight.Runtime.ViewModels.Acq
{
    public partial class EncoderInfo : Cognex.Tuna.Common.EncoderInfoBase
    {
        protected override void LogErrorException( string message, Exception e )
        {
            // Copying Log into a local means the null check and the call use the same reference.
            var logger = Log;
            if( null != logger )
            {
                logger.ErrorException( message, e );
            }
        }

        protected override async Task<uint?> GetEncoderCount()
        {
            var lineScanAcq = m_lineScanAcq;
            // With no acquisition object set, callers get null instead of a count.
            if( null == lineScanAcq )
            {
                return null;
            }

            return await lineScanAcq.GetEncoderCount();
        }

        public override void Dispose()
        {
            // Each member is set to null after disposal, so a repeated Dispose call skips it.
            base.Dispose();

            if( acquiring != null )
            {
                acquiring.Dispose();
                acquiring = null;
            }

            if( acquiringStatus != null )
            {
                acquiringStatus.Dispose();
                acquiringStatus = null;
            }

            if( encoderMode != null )
            {
                encoderMode.Dispose();
                encoderMode = null;
            }

            if( encoderDirection != null )
            {
                encoderDirection.Dispose();
                encoderDirection = null;
            }
        }
    }
}
