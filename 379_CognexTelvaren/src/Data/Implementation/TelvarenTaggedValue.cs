/*
 * Pairs a dynamic value with a numeric identity and an array of option strings, and exposes the
 * browse name given to the base as its tag.
 */
namespace Cognex.Telvaren.Data.Implementation
{
	public class TelvarenTaggedValue<T> : TelvarenDynamicValue<T>, ITelvarenTaggedValue<T>
	{
		private long _identity;

		public TelvarenTaggedValue(long id, string browseName) : this(id, new string[] { }, browseName) {}

		private string[] _options = new string[] { };
		public TelvarenTaggedValue(long id, string[] options, string browseName)
			: base(browseName)
		{
			// The array is kept as given, so Options returns the same one; the two-argument
			// constructor passes an empty array.
			_options = options;
			_identity = id;
		}

		public string Tag { get { return BrowseName; } }

		public string[] Options { get { return _options; } }

		public long Identity { get { return _identity; } }
	}
}
