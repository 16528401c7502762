using Cognex.Designer.Core;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// A project component that is a communication card; the component picker and the card's
    /// document offer components of this type.
    /// </summary>
    public interface ICommunicationCardComponent : IApplicationComponent
    {
    }
}
