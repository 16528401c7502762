using System.Collections.Generic;
using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// This interface represents a device which is capable of sending and receiving NDM messages
    /// </summary>
    public interface INDMProvider : ICommunicationDevice
    {
        /// <summary>
        /// Indicates that a live connection to a PLC exists.
        /// </summary>
        bool PlcConnectionUp { get; }

        /// <summary>
        /// The current state of the ndm communication protocol.
        /// </summary>
        EnumWrapper NdmProtocolStatus { get; }

        /// <summary>
        /// Read the PLC user data area in the device's memory.
        /// </summary>
        /// <param name="offset">The offset to the data to be read.</param>
        /// <param name="size">The number of bytes to be read.</param>
        /// <returns>The PLC user data with the specified size and offset.</returns>
        byte[] ReadPlcUserData(int offset, int size);

        #region Notification methods

        /// <summary>
        /// Notifies the vision system that the system is ready and working.
        /// </summary>
        /// <param name="systemReady">Whether the system is ready.</param>
        /// <param name="systemBusy">Whether the system is busy.</param>
        void NotifySystemStatus(bool systemReady, bool systemBusy);

        /// <summary>
        /// Notifies the vision system that it's running.
        /// </summary>
        void NotifyRunning();

        /// <summary>
        /// Notifies the vision system that changes in a given job have occurred.
        /// </summary>
        /// <param name="jobIDs">The jobs that have changes.</param>
        void NotifyJobState(params int[] jobIDs);

        /// <summary>
        /// Notifies the vision system of a general error ocurred in the equipment.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        void NotifyError(int errorCode);

        /// <summary>
        /// Notifies the vision system that asynchronous soft event request is completed.
        /// </summary>
        /// <param name="messageID">ID of the message that requested asynchronous soft event request.</param>
        /// <param name="softEventNumber">ID of the completed soft event.</param>
        void NotifyAsyncSoftEventComplete(long messageID, int softEventNumber);

        /// <summary>
        /// Notifies the vision system that a change in the movement of the acquisition trigger have occurred.
        /// </summary>
        /// <param name="cameraIndex">The index of the camera.</param>
        /// <param name="acquisitionID">The id of the acquisition.</param>
        void NotifyAcquisitionMovePart(int cameraIndex, int acquisitionID);

        /// <summary>
        /// Notifies the vision system that an image was acquisitioned.
        /// </summary>
        /// <param name="cameraIndex"></param>
        /// <param name="acquisitionID"></param>
        void NotifyAcquisitionComplete(int cameraIndex, int acquisitionID);

        /// <summary>
        /// Notifies the vision system that an acquisition has started.
        /// </summary>
        /// <param name="cameraIndex">The index of the camera.</param>
        /// <param name="acquisitionID">The id of the acquisition.</param>
        void NotifyAcquisitionStarted(int cameraIndex, int acquisitionID);

        /// <summary>
        /// Notifies the vision system that an acquisition is ready to be acquisitioned.
        /// </summary>
        /// <param name="cameraIndex">The index of the camera.</param>
        void NotifyAcquisitionReady(int cameraIndex);

        /// <summary>
        /// Notifies the vision system that an acquisition had an error.
        /// </summary>
        /// <param name="cameraIndex">The index of the camera.</param>
        void NotifyAcquisitionError(int cameraIndex);

        /// <summary>
        /// Notifies the vision system that an acquisition has been disabled.
        /// </summary>
        /// <param name="cameraIndex">The index of the camera.</param>
        void NotifyAcquisitionDisabled(int cameraIndex);

        /// <summary>
        /// Notifies the vision system that the equipment has stopped.
        /// </summary>
        /// <param name="stoppedCode">The code of the stop reason.</param>
        void NotifyStopped(EnumWrapper stoppedCode);

        /// <summary>
        /// Notifies the vision system that the inspection has completed.
        /// </summary>
        /// <param name="inspectionIndex">The index of the inspection in the VGE.</param>
        /// <param name="usedAcquisitionIDs">Acquisition ids used in the Inspection.</param>
        /// <param name="inspectionPassed">The inspection result.</param>
        /// <param name="resultCode">The resulting code.</param>
        /// <param name="resultData">The resulting data.</param>
        /// <param name="resultDataOffset">The offset for the resulting string data.</param>
        void NotifyInspectionComplete(int inspectionIndex, List<UsedAcquisitionID> usedAcquisitionIDs, bool inspectionPassed, int resultCode, byte[] resultData, int resultDataOffset);
        #endregion
    }
}
