/*
 * Supplies the encoder-specific pieces that EncoderInfoBase calls: error logging through an
 * optional Logger, an encoder count read from the scanner setting, and cleanup of four encoder
 * setting objects after the base disposes.
 */
using System;
using System.Threading.Tasks;
using Cognex.Tuna.Common;
using Cognex.InSight;
using Cognex.InSight.Runtime.ViewModels.Tuna;
using Cognex.Diagnostics.Logging;

namespace Cognex.InSight.Runtime.ViewModels.Acq
{
    ///<summary>
    /// An enhanced version of EncoderInfoBase that adds encoder behavior to the simple base.
    ///</summary>
    public partial class EncoderInfo : EncoderInfoBase
    {
        protected override void LogErrorException(string message, Exception e)
        {
            // With no logger set, the error is dropped rather than thrown.
            if (Logger != null)
            {
                Logger.ErrorException(message, e);
            }
        }

        protected override async Task<uint?> GetEncoderCount()
        {
            // A missing scanner setting yields null instead of an exception.
            return m_ScannerSetting == null ? (uint?)null : await m_ScannerSetting.GetEncoderCount();
        }

        /// <summary>
        /// Releases all resources used by the <see cref="EncoderInfo"/> instance.
        /// </summary>
        public override void Dispose()
        {
            // Each setting is disposed and its field cleared, so a repeated Dispose skips them.
            base.Dispose();
            m_EncoderResetSetting?.Dispose();
            m_EncoderResetSetting = null;

            if (m_EncoderChannelSetting != null)
            {
                m_EncoderChannelSetting.Dispose();
            }

            m_EncoderChannelSetting = null;

            m_EncoderDirectionSetting?.Dispose();
            m_EncoderDirectionSetting = null;
            m_EncoderResolutionSetting?.Dispose();
            m_EncoderResolutionSetting = null;
        }
    }
}
