namespace Cognex.DataMan.SDK.Events
{
    /// <summary>
    /// Provides notification of a ResultArrived event.  
    /// </summary>
    public class ResultArrivedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructs an instance of the ResultArrivedEventArgs class.
        /// </summary>
        public ResultArrivedEventArgs(string result, string id, string data)
        {
            // The result string is the first constructor argument even though the id property is
            // declared first, so callers must pass the arguments in the order result, id, data.
            _result = result;
            _id = id;
            _data = data;
        }

        private string _id;
        private string _result;
        private string _data;
        /// <summary>
        /// ID of the result that has arrived from a DataMan system.
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// The decoded result of the DataMan system's reading.
        /// </summary>
        public string Result
        {
            get
            {
                return _result;
            }
        }

        /// <summary>
        /// The data of the DataMan system's reading.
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
