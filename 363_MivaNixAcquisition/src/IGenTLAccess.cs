/*
 * Reads and writes GenTL device features by string node name, with typed getters and setters for
 * string, double and unsigned integer values. Before access, callers can check a feature with
 * IsReadable, IsWriteable, IsReserved and GetFeatureType. They can list features with
 * GetAvailableFeatures and GetValidEnumValues.
 */
using Cognex.Rbbt;

namespace MivaNix.Acquisition
{
    public interface IGenTLAccess : Cognex.Rbbt.IObject
    {
        string TLType { get; }

        string DeterminePixelFormats();
        void ExecuteCommand(string node);
        string FindProducer();
        StringCollection GetAvailableFeatures(string category);
        string GetComment(string feature);
        double GetDoubleFeature(string node);
        string GetFeature(string node);
        CustomPropertyTypeConstants GetFeatureType(string feature);
        string GetFSFromCamera();
        /// <summary>
        /// Integer features are unsigned, so negative values cannot be passed or returned.
        /// </summary>
        uint GetIntegerFeature(string node);
        StringCollection GetValidEnumValues(string feature);
        bool IsReadable(string feature);
        bool IsReserved(string feature);
        bool IsWriteable(string feature);
        void SetDoubleFeature(string node, double value);
        void SetFeature(string node, string value);
        void SetIntegerFeature(string node, uint value);
    }
}
