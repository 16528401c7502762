namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// The CauseLine items of a prioritized IO event.
    /// </summary>
    public interface ICauseLineCollection : ICommunicationCardLines<ICauseLine>
    {
    }
}
