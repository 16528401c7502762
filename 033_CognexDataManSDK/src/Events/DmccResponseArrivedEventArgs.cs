namespace Cognex.DataMan.SDK.Events
{
    /// <summary>
    /// Provides notification of a DmccResponseArrived event.  
    /// </summary>
    public class DmccResponseArrivedEventArgs : System.EventArgs
    {
        /// <summary>
        /// The id, status and data are stored exactly as they were passed to the constructor; none
        /// of them is parsed or checked here.
        /// </summary>
        private string _id;
        private string _status;
        private string _data;

        /// <summary>
        /// ID of the DMCC response that has arrived from a DataMan system.
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Status returned by the command.
        /// </summary>
        public string Status
        {
            get
            {
                return _status;
            }
        }

        /// <summary>
        /// Data of the DMCC response that has arrived from a DataMan system.
        /// </summary>
        public string Data
        {
            get
            {
                return _data;
            }
        }

        /// <summary>
        /// Constructs an instance of the DmccResponseArrivedEventArgs class.
        /// </summary>
        public DmccResponseArrivedEventArgs(string id, string status, string data)
        {
            _id = id;
            _status = status;
            _data = data;
        }
    }
}
