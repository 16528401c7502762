/*
 * Typed view of Pin: reads cast the stored object to T, and writes store it unchanged.
 */
namespace Cognex.Designer.Sequences
{
	public class GenericPin<T> : Pin
	{
		//--------------------------------------------------------
		//   PROPERTIES
		//--------------------------------------------------------

		new public T Value
		{
			get { return (T)base.Value; }
			set { base.Value = value; }
		}
	}
}
