namespace Cognex.Designer.Core.ObjectModel
{
    /// <summary>
    /// An object whose properties are registered notification properties (see <see cref="NotificationObject"/>).
    /// </summary>
    public interface INotifyObject
    {
    }
}
