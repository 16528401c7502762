/*
 * Extends the controller state with its clock setup: current time, whether time is set
 * automatically or manually, the selected zone, the full and filtered zone lists and the SNTP
 * server list. Copy and ToString both read the three lists, which the constructor creates empty so
 * they start non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Cognex.Launcher.Sdk.InSightController
{
    public class InSightControllerTimeSettings : InSightController
    {
        public enum TimeConfigurationType
        {
            None,
            Automatic,
            Manual
        }
        public DateTime CurrentTime { get; set; }
        public TimeConfigurationType Configuration { get; set; }
        public string TimeZone { get; set; }
        public List<string> TimeZones { get; set; }
        public List<string> TimeZonesFiltered { get; set; }
        public List<string> SntpServers { get; set; }

        public InSightControllerTimeSettings()
        {
            TimeZones = new List<string>();
            TimeZonesFiltered = new List<string>();
            SntpServers = new List<string>();
        }

        public override InSightController Copy()
        {
            InSightControllerTimeSettings clone = new InSightControllerTimeSettings();
            // Because clone is typed as InSightControllerTimeSettings, this call binds to the
            // overload below rather than to the base CopyTo.
            CopyTo(clone);
            return clone;
        }

        internal void CopyTo(InSightControllerTimeSettings copyTo)
        {
            copyTo.CurrentTime = CurrentTime;
            copyTo.Configuration = Configuration;
            // ToList gives the clone its own lists, so adding to or removing from them leaves this
            // instance's lists unchanged.
            copyTo.SntpServers = SntpServers.ToList();
            copyTo.TimeZone = TimeZone;
            copyTo.TimeZones = TimeZones.ToList();
            copyTo.TimeZonesFiltered = TimeZonesFiltered.ToList();
            base.CopyTo(copyTo);
        }

        public override string ToString()
        {
            string sntpServers;
            // Aggregate throws on an empty sequence, so the empty case is handled first; for
            // example, ["a", "b"] becomes "a, b".
            if (SntpServers.Any())
            {
                var sntpServersList = SntpServers.ToList();
                sntpServers = sntpServersList.Aggregate((c, n) => c + ", " + n);
            }
            else
            {
                sntpServers = "No Servers";
            }

            return $"CurrentTime: {CurrentTime}" +
                   $" Configuration: {Configuration}" +
                   $" TimeZone: {TimeZone}" +
                   $" SntpServers: {sntpServers}" +
                   $" TimeZonesCount: {TimeZones.Count}" +
                   $" TimeZonesFilteredCount: {TimeZonesFiltered.Count}";
        }
    }
}
