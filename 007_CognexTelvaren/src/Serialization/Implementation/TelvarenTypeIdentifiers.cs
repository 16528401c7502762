/*
 * Numeric ids for the built-in serializable types, plus an application-defined value. Every value
 * is set explicitly, so reordering members does not change any id.
 */
namespace Cognex.Telvaren.Serialization.Implementation
{
    public enum TelvarenTypeIdentifiers
    {
        TelvarenVector2F = 1,
        TelvarenRectangleF = 2,
        TelvarenColor = 3,
        ITelvarenImage = 4,
        ITelvarenImageBuffer = 5,
        ITelvarenTransform2DLinear = 6,
        TelvarenVector2 = 7,
        TelvarenRectangle = 8,
        ApplicationDefined = 1000
    }
}
