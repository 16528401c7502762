namespace Cognex.Filmstrip
{
    /// <summary>
    /// A camera that acquisitions come from: what <see cref="AcquisitionSource"/> describes and what a burst and a
    /// frame read (its port is the burst's camera index).
    /// </summary>
    public interface IAcquisitionSource
    {
        string Name { get; }

        string ModelName { get; }

        string ProductFamilyName { get; }

        int Port { get; }
    }
}
