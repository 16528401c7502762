namespace Cognex.VisionPro
{
    /// <summary>
    /// Access to a camera's custom features by name (the fifo's frame grabber device), as the custom property
    /// list and its entries read and write them through CogCustomPropertyAccess.
    /// </summary>
    internal interface ICustomPropertyAccess
    {
        CogCustomPropertyTypeConstants GetFeatureType(string feature);
        string GetFeature(string node);
        void SetFeature(string node, string value);
        CogStringCollection GetValidEnumValues(string feature);
        bool IsReadable(string feature);
        bool IsWritable(string feature);
        bool IsReserved(string feature);
        bool IsSupported();
        string CustomPropsAsString { get; set; }
    }
}
