/*
 * Declares what a date and time settings form exposes to the code that drives it. It holds
 * read-write values for time server names, update frequency, time zone choice, date and time, plus
 * enabled flags for each control and error text for the two server fields. The only method asks
 * the form to build its time zone list.
 */
using System;

using Cognex.Common;


namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IDateTimeSettingsView
    {
        bool AdjustForDaylightSavings
        { get; set; }

        bool UseSntpServices
        { get; set; }

        bool LocateUsingDhcp
        { get; set; }

        string PreferredServer
        { get; set; }

        string AlternateServer
        { get; set; }

        string LocatedServer
        { get; set; }

        int UpdateFrequency
        { get; set; }

        int NumberOfTimeZones
        { get; set; }

        /// <summary>
        /// TimeZoneIndex is an int, so it only makes sense against the entries of TimeZoneStrings.
        /// NumberOfTimeZones is a separate property and is not derived from that array here.
        /// </summary>
        int TimeZoneIndex
        { get; set; }

        string[] TimeZoneStrings
        { get; set; }

        DateTime Date
        { get; set; }

        DateTime Time
        { get; set; }

        string PreferredServerErrorInfo
        {
            get; set;
        }

        string AlternateServerErrorInfo
        {
            get; set;
        }

        bool OKEnabled
        { get; set; }

        bool SynchronizeEnabled
        { get; set; }

        bool AdjustForDSTEnabled
        { get; set; }

        bool UpdateFrequencyEnabled
        { get; set; }

        bool LocateUsingDhcpEnabled
        { get; set; }

        bool PreferredServerEnabled
        { get; set; }

        bool AlternateServerEnabled
        { get; set; }

        bool LocatedServerEnabled
        { get; set; }

        void BuildTimeZonesComboBoxList();
    }
}
