namespace Cognex.InSight.Controls.Display.Network
{
    using System.Net;
    using Cognex.InSight.Sensor;

    /// <summary>
    /// Interface definition for the Edit IPsec Rule dialog view.
    /// Exposed properties read/write the IPsec Rule data and simplify the
    /// interface for our controller class.
    /// </summary>
    interface IIPsecRuleControlView
    {
        // entity holding our current rule
        string IPsecRuleName { get; set; }

        string Description { get; set; }

        IPAddress DestIPAddress { get; set; }

        /// <summary>
        /// The Last fields end the ranges that start at the matching first fields, so the first
        /// value should not be greater than the last.
        /// </summary>
        IPAddress DestIPAddressLast { get; set; }

        string DestDeviceName { get; set; }

        int SrcPort { get; set; }

        /// <summary>
        /// The source and destination port ranges each run from the first value to the Last value.
        /// </summary>
        int SrcPortLast { get; set; }

        int DestPort { get; set; }

        int DestPortLast { get; set; }

        SolmetorProtocols Protocol { get; set; }

        SolmetorEncryptionAlgorithms EncryptionAlgorithm { get; set; }

        SolmetorAuthenticationAlgorithms AuthenticationAlgorithm { get; set; }

        /// <summary>
        /// Secret shared by both ends of the rule.
        /// </summary>
        string PresharedKey { get; set; }

        bool RuleEnabled { get; set; }

        bool Outbound { get; set; }

        // Update control enables
        void UpdateEnables(bool enabled);

        /// <summary>
        /// Shows whether the device name entered by the user is valid.
        /// </summary>
        void DeviceNameValid(bool valid);
    }
}
