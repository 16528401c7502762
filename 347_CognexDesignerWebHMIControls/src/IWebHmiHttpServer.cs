namespace Cognex.Designer.WebHMI.Controls {
    /// <summary>
    /// An interface used for interacting with the WebHMI HTTP server.
    /// </summary>
    public interface IWebHmiHttpServer {
        /// <summary>
        /// Address used to access the WebHMI HTTP server via a regular connection.
        /// </summary>
        string HttpAddress { get; }

        /// <summary>
        /// Address used to access the WebHMI HTTP server via a secure connection.
        /// </summary>
        string HttpsAddress { get; }

        /// <summary>
        /// Indicates whether the HTTP server is enabled.
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// Indicates whether HTTPS is enabled.
        /// </summary>
        bool IsHttpsEnabled { get; }

        /// <summary>
        /// Indicates whether HTTP server is listening.
        /// </summary>
        bool IsListening { get; }
    }
}
