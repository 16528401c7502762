/*
 * Offers the same string-keyed feature access as IGenTLAccess, plus GigE network and timing
 * members. These are the current, persistent and host IP settings, the MAC address, the DHCP
 * state, a timestamp counter with its frequency, and a settable packet delay. Feature reads and
 * writes each have their own timeout, given as a double.
 */
using Cognex.Rbbt;

namespace MivaNix.Acquisition
{
    public interface IGigEAccess : Cognex.Rbbt.IObject
    {
        string CurrentIPAddress { get; }
        string CurrentSubnetMask { get; }
        string HostIPAddress { get; }
        string HostSubnetMask { get; }
        bool IsDHCPEnabled { get; }
        string MACAddress { get; }
        string PersistentIPAddress { get; }
        string PersistentSubnetMask { get; }
        ulong TimeStampCounter { get; }
        ulong TimeStampFrequency { get; }

        uint PacketDelay { get; set; }

        void ExecuteCommand(string node);
        StringCollection GetAvailableFeatures(string category);
        string GetComment(string feature);
        double GetDoubleFeature(string node);
        string GetFeature(string node);
        /// <summary>
        /// The read and write timeouts are separate, each with its own getter and setter.
        /// </summary>
        double GetFeatureReadTimeout();
        CustomPropertyTypeConstants GetFeatureType(string feature);
        double GetFeatureWriteTimeout();
        uint GetIntegerFeature(string node);
        StringCollection GetValidEnumValues(string feature);
        string GetXMLFromCamera();
        bool IsReadable(string feature);
        bool IsReserved(string feature);
        bool IsWriteable(string feature);
        void ResetTimeStamp();
        void SetDoubleFeature(string node, double value);
        void SetFeature(string node, string value);
        void SetFeatureReadTimeout(double value);
        void SetFeatureWriteTimeout(double value);
        void SetIntegerFeature(string node, uint value);
        /// <summary>
        /// Both IP setters take the address and mask as strings, the same form the IP getters
        /// return.
        /// </summary>
        void SetPersistentIPConfiguration(string iPAddress, string subnetMask);
        void SetTemporaryIPConfiguration(string iPAddress, string subnetMask);
    }
}
