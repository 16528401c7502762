/*
 * Objects that write themselves to an ITelvarenWriter; this interface has no read side.
 */
namespace Cognex.Telvaren.Serialization
{
	public interface ITelvarenSerializable
	{
		void Write(ITelvarenWriter writer);
	}
}
