namespace Cognex.DataMan.SDK.Events
{
    /// <summary>
    /// Provides notification of a StatisticArrived event.  
    /// </summary>
    public class StatsArrivedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructs an instance of the StatsArrivedEventArgs class.
        /// </summary>
        public StatsArrivedEventArgs(string data)
        {
            // The statistics XML is stored exactly as it arrives, without being parsed.
            _data = data;
        }

        private string _data;
        /// <summary>
        /// Statistic results in XML format that have arrived from a DataMan system.
        /// </summary>
        public string Data
        {
            get
            {
                return _data;
            }
        }
    }
}
