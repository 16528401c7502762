namespace Cognex.DataMan.SDK.Events
{
    /// <summary>
    /// Provides information about a graphic arriving from a DataMan system.
    /// </summary>
    public class GraphicArrivedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructs a new instance of the GraphicArrivedEventArgs class.
        /// </summary>
        /// <param name="id">The ID associated with a specific graphic.</param>
        /// <param name="data">Graphics overlay XML.</param>
        public GraphicArrivedEventArgs(string id, string data)
        {
            // The id and the overlay XML are stored as they were given, and neither is checked for
            // null or parsed.
            _id = id;
            _data = data;
        }

        private string _id;
        /// <summary>
        /// ID for a specific graphic.
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
        }

        private string _data;
        /// <summary>
        /// XML with graphics overlay information.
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
