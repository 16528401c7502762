using Cognex.InSight.Sensor;


namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Provides a variety of methods for EasyBuilderProtocol objects.
    /// </summary>
    public static class EasyBuilderProtocolExtensions
    {
        #region Public methods

        /// <summary>
        /// Determines whether a protocol object is an exclusive protocol.
        /// </summary>
        /// <param name="protocol">The protocol.</param>
        /// <param name="info">The protocol services information.</param>
        /// <returns>true if the protocol is mutually exclusive of other protocols; otherwise false.</returns>
        public static bool IsExclusive(this EasyBuilderProtocol protocol, SolmetorProtocolServicesInfo info)
        {
            // A null protocol is neither exclusive nor inclusive.
            return protocol != null && IsExclusive(protocol.Manager, info);
        }

        /// <summary>
        /// Determines whether the EasyBuilderProtocolMgr is an exclusive protocol manager.
        /// </summary>
        /// <param name="protocolMgr">The protocol manager.</param>
        /// <param name="info">The protocol services information.</param>
        /// <returns>true if the EasyBuilderProtocolMgr is an exclusive protocol manager; otherwise false.</returns>
        public static bool IsExclusive(this EasyBuilderProtocolMgr protocolMgr, SolmetorProtocolServicesInfo info)
        {
            // A null manager gives false.
            return (protocolMgr != null && protocolMgr.IsExclusiveProtocol(info));
        }

        /// <summary>
        /// Determines whether a protocol object is an inclusive protocol.
        /// </summary>
        /// <param name="protocol">The protocol.</param>
        /// <param name="info">The protocol services information.</param>
        /// <returns>true if the protocol is mutually inclusive of other protocols; otherwise false.</returns>
        public static bool IsInclusive(this EasyBuilderProtocol protocol, SolmetorProtocolServicesInfo info)
        {
            // A null protocol gives false here too, so IsInclusive is not simply the negation of
            // IsExclusive.
            return protocol != null && IsInclusive(protocol.Manager, info);
        }

        /// <summary>
        /// Determines whether the EasyBuilderProtocolMgr is an inclusive protocol manager.
        /// </summary>
        /// <param name="protocolMgr">The protocol manager.</param>
        /// <param name="info">The protocol services information.</param>
        /// <returns>true if the EasyBuilderProtocolMgr is an inclusive protocol manager; otherwise false.</returns>
        public static bool IsInclusive(this EasyBuilderProtocolMgr protocolMgr, SolmetorProtocolServicesInfo info)
        {
            // Inclusive means a non-null manager that is not exclusive for this info.
            return (protocolMgr != null && !protocolMgr.IsExclusiveProtocol(info));
        }

        #endregion
    }
}
