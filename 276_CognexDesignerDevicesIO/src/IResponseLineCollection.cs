namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// The ResponseLine items of a prioritized IO event.
    /// </summary>
    public interface IResponseLineCollection : ICommunicationCardLines<IResponseLine>
    {
    }
}
