/*
 * Builds line-scan statistics by sending one EV command per value, then hands the set and the
 * elapsed time to the base class. The base class stores them and raises StatisticsChanged. Fields
 * that have no matching command stay null.
 */
using Cognex.InSight.Extensions;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Line Scan statistics for pre-ISP protocol.
	/// Applies to command supported with family 9602, 5600 and 5603.
	/// </summary>
	internal class SolmetorLineScanStatisticsProvider9602 : SolmetorLineScanStatisticsProviderBase
	{
		public override void ResetStatistics()
		{
			SendEvCommand("LineScanStatReset(A0)");
			// Publishes an all-default statistics value with no elapsed time after the reset
			// command, whether or not that command got a reply.
			Update(new SolmetorLineScanStatistics(), null);
		}

		protected override void UpdateStatistics()
		{
			if (IspClient != null && IspClient.State != SolmetorInSightState.NotConnected)
			{
				SolmetorLineScanStatistics stats = new SolmetorLineScanStatistics
				{
					ExposureConflict = this.GetIntValue("GetLineScanExposureConflict"),
					BufferCount = this.GetIntValue("GetImageBufferCount"),
					BufferOverrunCount = this.GetIntValue("GetImageBufferOverrunCount"),
					AcqTime = this.GetFloatValue("GetLineScanAcqTime"),

					// not available via EV commands directly
					EncoderAcqTimeoutCount = null,
					LineOverrunCount = null,
					AcqEncoderSteps = null,

					EncoderSteps = null,
					AcqLineCount = null,
					LineCount = null,
					TimestampUsecLower = null,
					TimestampUsecUpper = null
				};

				double? elapsedTime = SendGetTimeBetweenAcquisitions();

				Update(stats, elapsedTime);
			}
		}

		private float? GetFloatValue(string getter)
		{
			string cmd = string.Format("{0}(A0)", getter);
			string response = this.SendEvCommand(cmd);
			float val;
			return response.TryParseInvariant(out val) ? (float?)val : null;
		}

		private int? GetIntValue(string getter)
		{
			// The float reply is cast to int, which truncates toward zero, so "12.9" gives 12. A
			// missing or unparsable reply gives null.
			return GetFloatValue(getter) is float value ? (int?)value : null;
		}
	}
}
