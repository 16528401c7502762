namespace Cognex.NetworkServer.ServiceBase.Internal
{
    /// <summary>
    /// All object that have a CognexUID implement this interface
    /// </summary>
    public interface IHasCognexUID
    {
        /// <summary>
        /// CognexUID is a weird url like string that represent the COM object ID
        /// </summary>
        string CognexUID { get; set; }
    }
}
