/*
 * Polls a 9602 line scan sensor for statistics by sending one EV command per counter on each
 * base-class timer tick, then publishes the result through Update; counters this sensor does not
 * report stay null.
 */
using Cognex.InSight.Extensions;
using System;

using CVX = Cognex.InSight.Sensor;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Provides line scan statistics for the "9, 5.6.0" line scan SOLMETOR.
  /// </summary>
  class SolmetorLineScanStatisticsProvider9602 : SolmetorLineScanStatisticsProviderBase
  {
    // resets the statistics to zero
    public override void ResetStatistics()
    {
      // The reply to the reset command is not checked; zeroed statistics and a null time between
      // acquisitions are published right away.
      SendEvCommand("LineScanStatReset(A0)");
      Update(new SolmetorLineScanStatistics(), null);
    }

    // called once each udpate interval to update the SOLMETOR line scan statistics
    protected override void UpdateStatistics()
    {
      if ((IspClient != null) && (IspClient.State != SolmetorIspClient.States.Invalid))
      {
        // Each getter is a separate EV command with the base class's 1000 ms timeout, so one tick
        // makes five round trips counting the elapsed-time query.
        SolmetorLineScanStatistics stats = new SolmetorLineScanStatistics
        {
          ExposureConflict = GetIntValue("GetLineScanExposureConflict"),
          BufferCount = GetIntValue("GetImageBufferCount"),
          BufferOverrunCount = GetIntValue("GetImageBufferOverrunCount"),
          AcqTime = GetFloatValue("GetLineScanAcqTime"),
          EncoderAcqTimeoutCount = null,
          LineOverrunCount = null,
          AcqEncoderSteps = null,
          EncoderSteps = null,
          AcqLineCount = null,
          LineCount = null,
          TimestampUsecLower = null,
          TimestampUsecUpper = null
        };

        var timeBetweenAcquisitions = SendGetTimeBetweenAcquisitions();

        Update(stats, timeBetweenAcquisitions);
      }
    }

    private Single? GetFloatValue(String getter)
    {
      string cmd = string.Format("{0}(A0)", getter);
      Single value;
      // A reply that does not parse as an invariant-culture float leaves that statistic null
      // rather than zero.
      return SendEvCommand(cmd).TryParseInvariant(out value) ? (Single?)value : null;
    }

    private int? GetIntValue(String getter)
    {
      Single? value = GetFloatValue(getter);
      // Values arrive as floats; the cast truncates toward zero, so 3.7 becomes 3.
      return value.HasValue ?
        (int?)value.Value
        : null;
    }
  }
}
