namespace Cognex.DataMan.SDK.Events
{
	/// <summary>
	/// Provides notification of a GetConfig event. Amongst other things, this contains the XML that was returned
	/// from the DataMan system.
	/// </summary>
	public class GetConfigEventArgs : System.EventArgs
	{
		/// <summary>
		/// Constructs a new instance of the GetConfigEventArgs class.
		/// </summary>
        /// <param name="error">Indicates whether an error occurred when retrieving the configuration xml.</param>
        /// <param name="message">Overall configuration XML or error message in response to GetConfig request.</param>
		public GetConfigEventArgs(bool error, string message) 
		{
			// When the error flag is true, Message holds the error text and not the configuration
			// XML, so callers should check Error before they try to parse it.
			_error = error;
			_message = message;
		}

		private bool _error;
        /// <summary>
        /// Indicates whether an error occurred when sending the GetConfig request to the
		/// DataMan system.
        /// </summary>
		public bool Error
		{
			get
			{
				return _error;
			}
		}

		private string _message;
        /// <summary>
        /// Overall configuration XML or error message in response to GetConfig request.
        /// </summary>
		public string Message
		{
			get
			{
				return _message;
			}
        }
    }
}
