namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// A communication card that speaks a factory protocol to a PLC: NDM notifications, discrete
    /// and prioritized IO.
    /// </summary>
    public interface IFactoryProtocolDevice : INDMProvider, IDiscreteIODevice, IConfigurablePrecisionIODevice
    {
    }
}
