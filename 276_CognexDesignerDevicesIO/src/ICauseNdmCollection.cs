namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// The CauseNdm items of a prioritized IO event.
    /// </summary>
    public interface ICauseNdmCollection : ICommunicationCardLines<ICauseNdm>
    {
    }
}
