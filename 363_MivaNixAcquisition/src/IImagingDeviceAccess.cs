/*
 * Provides feature access through strings only: values, commands, feature and enum listings, and
 * readable, writeable and reserved checks. It has no double or integer accessors.
 */
using Cognex.Rbbt;

namespace MivaNix.Acquisition
{
    public interface IImagingDeviceAccess : Cognex.Rbbt.IObject
    {
        void ExecuteCommand(string node);
        StringCollection GetAvailableFeatures(string category);
        string GetComment(string feature);
        string GetFeature(string node);
        CustomPropertyTypeConstants GetFeatureType(string feature);
        StringCollection GetValidEnumValues(string feature);
        bool IsReadable(string feature);
        bool IsReserved(string feature);
        bool IsWriteable(string feature);
        void SetFeature(string node, string value);
    }
}
