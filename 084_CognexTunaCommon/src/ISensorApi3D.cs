/*
 * Extends the base sensor API with two asynchronous operations that write mesh data to a
 * caller-supplied stream.
 */
namespace Cognex.Tuna.Common
{
	using System.IO;
	using System.Threading.Tasks;

	public interface ISensorApi3D : ISensorApiBase
	{
		Task SavePointcloud(IEmbeddedMeshDataDS2000 meshdata, Stream fs);
		Task SaveQuadMesh(IEmbeddedMeshDataDS2000 meshdata, Stream fs);
	}
}
