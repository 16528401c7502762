/*
 * Declares string-keyed access to an imaging device's features. Callers browse categories with
 * GetAvailableFeatures, starting from Root. They can query a feature's type, its valid enum
 * values, its comment and its readable, writable or reserved flags. They then read or write the
 * feature's value, or execute it as a command. Every value crosses this interface as text whatever
 * the feature's type, so GetFeatureType tells a caller how to convert it.
 */
namespace Cognex.VisionPro
{
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;

[CogDocRemarksAttribute("<include file='CognexImagingDevice.merged.xml' path='//interface[@name=\"ICogFeatureAccessImagingDevice\"]/CONTENT' />")]
[CogDocSummaryAttribute("Interface for accessing features and Imaging Device hardware info.")]
public interface ICogImagingDeviceAccess
{
    [CogDocSummaryAttribute("Read the feature identified by node.  Works with any data type.")]

    string GetFeature(string node);
    [CogDocSummaryAttribute("Write the feature identified by node.  Works with any data type.")]

    void SetFeature(string node, string value);
    [CogDocSummaryAttribute("Execute the command identified by node.")]

    void ExecuteCommand(string node);
    [CogDocSummaryAttribute("Get the child features of the specified category.  Use the Root category to get the top level features.")]

    CogStringCollection GetAvailableFeatures(string category);
    [CogDocSummaryAttribute("Get the type of this feature.")]

    CogCustomPropertyTypeConstants GetFeatureType(string feature);
    [CogDocSummaryAttribute("Get the valid settings for an enum feature.")]

    CogStringCollection GetValidEnumValues(string feature);
    [CogDocSummaryAttribute("Get a helpful comment describing the feature.")]

    string GetComment(string feature);
    /// <summary>
    /// MarshalAs U1 makes this bool cross to unmanaged code as a single byte rather than the
    /// default wider form. IsWriteable and IsReserved below use the same setting.
    /// </summary>
    [CogDocSummaryAttribute("Returns false if the feature is not readable.")]
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsReadable(string feature);
    [CogDocSummaryAttribute("Returns false if the feature is not writable.")]
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsWriteable(string feature);
    [CogDocSummaryAttribute("Returns true if the feature is reserved.")]
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsReserved(string feature);
}
}
