/*
 * Declares the callbacks and the internal contract for an OPC server layer: notification events
 * for reads, writes, removals, unknown items, rate changes, disconnects and messages, plus calls
 * that start and stop it, create, update and remove tags, and report completed device writes.
 */
namespace Cognex.InSight.Opc.Server
{
    public delegate void ParseEventHandler(object sender, ParseEventArgs e);

    internal delegate void ItemEventHandler(object sender, ItemEventArgs e);

    internal delegate void ServerItemEventHandler(object sender, ServerItemEventArgs e);

    public delegate void ItemUpdatedHandler(object sender, ItemUpdatedEventArgs e);

    /// <summary>
    /// newValue, quality and timestamp are passed by ref, so a handler fills them in for the
    /// caller; with several handlers attached, each sees the previous one's writes and the caller
    /// keeps the last.
    /// </summary>
    public delegate void ReadNotificationHandler(int itemHandle, ref object newValue, ref uint quality, ref long timestamp);

    public delegate void RemoveItemNotificationHandler(int itemHandle, string path, string name);

    public delegate void UnknownItemNotificationHandler(string path, string name);

    public delegate void RateChangeHandler(int itemHandle, uint rate);

    /// <summary>
    /// newValue and sensorError are passed by ref, so handlers can change the value and report an
    /// error back to the caller.
    /// </summary>
    public delegate void WriteNotificationHandler(int itemHandle, ref object newValue, ref uint sensorError, int asyncHandle);

    internal enum ThreadingModel
    {
        MultiThreaded = 0,

        ApartmentThreaded = 2
    };

    internal interface IWinTech
    {
        event ReadNotificationHandler ReadNotification;

        event DisconnectNotificationHandler DisconnectNotification;

        event RemoveItemNotificationHandler RemoveNotification;

        event UnknownItemNotificationHandler UnknownItemNotification;

        event RateChangeHandler RateChange;

        event EventMessagesHandler EventMessageNotification;

        event WriteNotificationHandler WriteNotification;

        int NumberOfClientConnections
        {
            get;
        }

        event ItemUpdatedHandler TagUpdated;

        OpcServerState ServerState
        {
            set;
        }

        bool InitWTOPCsvr(uint serverRate);

        bool UninitWTOPCsvr();

        bool RefreshAllClients();

        void RequestDisconnect();

        bool RemoveTag(int tagHandle);

        bool SetTagProperties(int tagHandle, uint propertyID, string description, object tagValue);

        /// <summary>
        /// It returns an int, the same type the other tag methods take as their tag handle.
        /// </summary>
        int CreateTag(string name, object tagValue, OpcQuality initialQuality, bool isWritable);

        bool UpdateTag(int tagHandle, object tagValue, OpcQuality quality);

        bool UpdateTag(IItem item);

        bool WriteDeviceComplete(int TagHandle, int RequestHandle, int Result);

        bool SetVendorInfo(string vendorDescription);
    }
}
