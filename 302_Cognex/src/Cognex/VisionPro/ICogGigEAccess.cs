using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro;

/// <summary>
/// &lt;include file='CognexGigE.merged.xml' path='//interface[@name="ICogFeatureAccessGigE"]/CONTENT' /&gt;
/// </summary>
[CogDocSummary("Interface for accessing features and GigE hardware info.")]
[CogDocRemarks("<include file='CognexGigE.merged.xml' path='//interface[@name=\"ICogFeatureAccessGigE\"]/CONTENT' />")]
public interface ICogGigEAccess
{
    /// <summary>
    /// Read the feature identified by node.  Works with any data type.
    /// </summary>
    [CogDocSummary("Read the feature identified by node.  Works with any data type.")]
    string GetFeature(string node);

    /// <summary>
    /// Write the feature identified by node.  Works with any data type.
    /// </summary>
    [CogDocSummary("Write the feature identified by node.  Works with any data type.")]
    void SetFeature(string node, string value);

    /// <summary>
    /// Execute the command identified by node.
    /// </summary>
    [CogDocSummary("Execute the command identified by node.")]
    void ExecuteCommand(string node);

    /// <summary>
    /// Read the integer feature identified by node.
    /// </summary>
    [CogDocSummary("Read the integer feature identified by node.")]
    uint GetIntegerFeature(string node);

    /// <summary>
    /// Write the integer feature identified by node.
    /// </summary>
    [CogDocSummary("Write the integer feature identified by node.")]
    void SetIntegerFeature(string node, uint value);

    /// <summary>
    /// Read the double feature identified by node.
    /// </summary>
    [CogDocSummary("Read the double feature identified by node.")]
    double GetDoubleFeature(string node);

    /// <summary>
    /// Write the double feature identified by node.
    /// </summary>
    [CogDocSummary("Write the double feature identified by node.")]
    void SetDoubleFeature(string node, double value);

    /// <summary>
    /// The IP address used to communicate with the camera.
    /// </summary>
    [CogDocSummary("The IP address used to communicate with the camera.")]
    string CurrentIPAddress { get; }

    /// <summary>
    /// The IP address of the host adapter the camera is connected to.
    /// </summary>
    [CogDocSummary("The IP address of the host adapter the camera is connected to.")]
    string HostIPAddress { get; }

    /// <summary>
    /// Returns the current subnet mask to be used for communicating with the camera.
    /// </summary>
    [CogDocSummary("Returns the current subnet mask to be used for communicating with the camera.")]
    string CurrentSubnetMask { get; }

    /// <summary>
    /// Returns the persistent IP address of the camera.
    /// </summary>
    [CogDocSummary("Returns the persistent IP address of the camera.")]
    string PersistentIPAddress { get; }

    /// <summary>
    /// Returns the persistent subnet mask of the camera.
    /// </summary>
    [CogDocSummary("Returns the persistent subnet mask of the camera.")]
    string PersistentSubnetMask { get; }

    /// <summary>
    /// Returns the subnet mask of the GigE adapter to which the camera is attached.
    /// </summary>
    [CogDocSummary("Returns the subnet mask of the GigE adapter to which the camera is attached.")]
    string HostSubnetMask { get; }

    /// <summary>
    /// Returns the MAC address (also known as physical address) of the camera.
    /// </summary>
    [CogDocSummary("Returns the MAC address (also known as physical address) of the camera.")]
    string MACAddress { get; }

    /// <summary>
    /// Whether true or false is determined by if the current IP address of the camera is set via DHCP or by its PersistentIPAddress.
    /// </summary>
    [CogDocSummary("Whether true or false is determined by if the current IP address of the camera is set via DHCP or by its PersistentIPAddress.")]
    bool IsDHCPEnabled { [return: MarshalAs(UnmanagedType.U1)] get; }

    /// <summary>
    /// Function to set the camera's temporary IP address and subnet mask.
    /// </summary>
    [CogDocSummary("Function to set the camera's temporary IP address and subnet mask.")]
    void SetTemporaryIPConfiguration(string IPAddress, string SubnetMask);

    /// <summary>
    /// Function to set the camera's persistent IP address and subnet mask.
    /// </summary>
    [CogDocSummary("Function to set the camera's persistent IP address and subnet mask.")]
    void SetPersistentIPConfiguration(string IPAddress, string SubnetMask);

    /// <summary>
    /// Reset the timestamp counter in the camera to 0.
    /// </summary>
    [CogDocSummary("Reset the timestamp counter in the camera to 0.")]
    void ResetTimeStamp();

    /// <summary>
    /// Read the current value of the camera's timestamp counter.
    /// </summary>
    [CogDocSummary("Read the current value of the camera's timestamp counter.")]
    ulong TimeStampCounter { get; }

    /// <summary>
    /// Read the frequency of the camera's timestamp counter.
    /// </summary>
    [CogDocSummary("Read the frequency of the camera's timestamp counter.")]
    ulong TimeStampFrequency { get; }

    /// <summary>
    /// Read the read feature timeout (in seconds).
    /// </summary>
    [CogDocSummary("Read the read feature timeout (in seconds).")]
    double GetFeatureReadTimeout();

    /// <summary>
    /// Write the read feature timeout (in seconds).
    /// </summary>
    [CogDocSummary("Write the read feature timeout (in seconds).")]
    void SetFeatureReadTimeout(double value);

    /// <summary>
    /// Read the write feature timeout (in seconds).
    /// </summary>
    [CogDocSummary("Read the write feature timeout (in seconds).")]
    double GetFeatureWriteTimeout();

    /// <summary>
    /// Write the write feature timeout (in seconds).
    /// </summary>
    [CogDocSummary("Write the write feature timeout (in seconds).")]
    void SetFeatureWriteTimeout(double value);

    /// <summary>
    /// Get the child features of the specified category.  Use the Root category to get the top level features.
    /// </summary>
    [CogDocSummary("Get the child features of the specified category.  Use the Root category to get the top level features.")]
    CogStringCollection GetAvailableFeatures(string category);

    /// <summary>
    /// Get the type of this feature.
    /// </summary>
    [CogDocSummary("Get the type of this feature.")]
    CogCustomPropertyTypeConstants GetFeatureType(string feature);

    /// <summary>
    /// Get the valid settings for an enum feature.
    /// </summary>
    [CogDocSummary("Get the valid settings for an enum feature.")]
    CogStringCollection GetValidEnumValues(string feature);

    /// <summary>
    /// Get a helpful comment describing the feature.
    /// </summary>
    [CogDocSummary("Get a helpful comment describing the feature.")]
    string GetComment(string feature);

    /// <summary>
    /// Returns false if the feature is not readable.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    [CogDocSummary("Returns false if the feature is not readable.")]
    bool IsReadable(string feature);

    /// <summary>
    /// Returns false if the feature is not writeable.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    [CogDocSummary("Returns false if the feature is not writeable.")]
    bool IsWriteable(string feature);

    /// <summary>
    /// Returns true if the feature is reserved.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    [CogDocSummary("Returns true if the feature is reserved.")]
    bool IsReserved(string feature);

    /// <summary>
    /// Return the raw XML data from the camera.
    /// </summary>
    [CogDocSummary("Return the raw XML data from the camera.")]
    string GetXMLFromCamera();
}
