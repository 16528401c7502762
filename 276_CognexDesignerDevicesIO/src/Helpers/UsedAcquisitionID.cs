namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// One acquisition that an inspection used: its ID and the index of the camera that took it.
    /// </summary>
    public class UsedAcquisitionID
    {
        public object AcquisitionId { get; set; }

        public int CameraIndex { get; set; }
    }
}
