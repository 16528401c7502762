namespace Cognex.Designer.Core
{
    /// <summary>
    /// What the running system offers.
    /// </summary>
    public interface ISystemInformation
    {
        /// <summary>Tells whether the named feature is available in this installation.</summary>
        bool IsFeatureSupported(string feature);
    }
}
