namespace Cognex.InSight.Controls.UI.Services
{
    /// <summary>
    /// A service that a service provider hands to the controls that consume it.
    /// </summary>
    public interface IService
    {
    }
}
