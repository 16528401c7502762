namespace Cognex.DataMan.SDK.Imaging
{
    /// <summary>
    /// The underlying values 0 to 3 step down by a factor of four for each level: full, a quarter,
    /// a sixteenth, then a sixty-fourth.
    /// </summary>
    public enum DataManImageSize
    {
        Full = 0,
        Quarter = 1,
        Sixteenth = 2,
        Sixtyforth = 3,
    }

    /// <summary>
    /// Specifies the resolution of the DataMan system's image to be transferred to the host.
    /// </summary>
    public enum DataManImageQuality
    {
        /// <summary>
        /// Each quality level is stored as a number on a 0 to 100 scale, so Low is 10, Medium is 50
        /// and High is 90.
        /// </summary>
        Low = 10,
        Medium = 50,
        High = 90,
    }

    /// <summary>
    /// Specifies the image format of the DataMan system's image to be transferred.
    /// </summary>
    public enum DataManImageFormat
    {
        /// <summary>
        /// The lowercase member names are part of the public interface, so renaming them would
        /// break the code that uses them.
        /// </summary>
        bitmap = 0,
        jpeg = 1,
    }

    /// <summary>
    /// Specifies which images of the DataMan system are transferred to the host.
    /// </summary>
    public enum DataManImageType
    {
        /// <summary>
        /// All is 0, so a value that has not been set selects every image.
        /// </summary>
        All = 0,
        NoRead = 1,
        Read = 2,
    }
 
    #region IDataManImaging

    /// <summary>
    /// Interface for interacting with a DataMan system's imager.
    /// </summary>
    public interface IDataManImaging
    {
        /// <summary>
        /// Controls whether all images obtained during the DataMan's BurstScriptExecuted event will be sent to the host, or
        /// only the last. Defaults to false.
        /// </summary>
        bool TransferAllBurstImages { get; set; }

        /// <summary>
        /// Controls what images will be sent to the host during the DataMan's BurstScriptExecuted or ScriptExecuted events.
        /// </summary>
        DataManImageType ImageTransferType { get; set; }

        /// <summary>
        /// Gets the object that controls live images from the DataMan system.
        /// </summary>
        IDataManImagingLive Live { get; }

        /// <summary>
        /// Gets the object that controls the ProcessMonitor video stream from the DataMan system. This is the video stream
        /// that occurs during the DataMan's ScriptExecuted or BurstScriptExecuted events.
        /// </summary>
        IDataManImagingProcessMonitor ProcessMonitor { get; }
    }

    #endregion IDataManImaging

    #region IDataManImagingLive

    /// <summary>
    /// Interface for controlling live images from a DataMan system.
    /// </summary>
    public interface IDataManImagingLive
    {
        /// <summary>
        /// Specifies the size of the live image.
        /// </summary>
        DataManImageSize Size { get; set; }
        
        /// <summary>
        /// Specifies the resolution of the live image.
        /// </summary>
        DataManImageQuality Quality { get; set; }
        
        /// <summary>
        /// Specifies the format of the live image.
        /// </summary>
        DataManImageFormat Format { get; set; }
        
        /// <summary>
        /// Specifies whether or not live images are enabled.
        /// </summary>
        bool Enabled { get; set; }
    }

    #endregion IDataManImagingLive

    #region IDataManImagingProcessMonitor

    /// <summary>
    /// Interface for controlling the DataMan system's image transfers triggered by a ScriptExecuted or BurstScriptExecuted event.
    /// </summary>
    public interface IDataManImagingProcessMonitor
    {
        /// <summary>
        /// Specifies the size of the live image.
        /// </summary>
        DataManImageSize Size { get; set; }

        /// <summary>
        /// Specifies the resolution of the live image.
        /// </summary>
        DataManImageQuality Quality { get; set; }

        /// <summary>
        /// Specifies the format of the live image.
        /// </summary>
        DataManImageFormat Format { get; set; }
    }

    #endregion IDataManImagingProcessMonitor
}
