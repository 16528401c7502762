namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// Converts a numeric control's value between the property's units and the shown units
    /// (for example radians and degrees); ConvertFrom undoes ConvertTo.
    /// </summary>
    public interface ICogDoubleConverter
    {
        double ConvertTo(double sourceValue);

        double ConvertFrom(double destinationValue);
    }
}
