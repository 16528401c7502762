using System.Threading.Tasks;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight
{
    /// <summary>Reads and writes the acquisition properties of a sensor's socket.</summary>
    public interface ICogSocketAcqProperties
    {
        Task SetPropertyValue<T>(UntypedDescribedProperty property, T value);

        Task<T> GetPropertyValue<T>(UntypedDescribedProperty property);
    }
}
