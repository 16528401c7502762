/*
 * Exposes one read-write setting, the GenTL buffer count.
 */
namespace MivaNix.Acquisition
{
    public interface IAcqGenTLBuffers : Cognex.Rbbt.IObject
    {
        int NumGenTLBuffers { get; set; }
    }
}
