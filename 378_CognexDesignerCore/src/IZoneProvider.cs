namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// A component that names its own access zone.
    /// </summary>
    public interface IZoneProvider
    {
        string Zone { get; }
    }
}
