namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// A service that holds one page of the project settings.
    /// </summary>
    public interface IProjectSettingHost
    {
        IProjectSetting GetSetting();
    }
}
