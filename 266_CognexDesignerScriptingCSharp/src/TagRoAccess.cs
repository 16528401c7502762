using Cognex.Designer.Scripting.CSharp.Internal;

namespace Cognex.Designer.Scripting.CSharp
{
	/// <summary>
	/// Class TagRoAccess.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class TagRoAccess<T>
	{
		/// <summary>
		/// The tag name
		/// </summary>
		private readonly string _tagName;

		/// <summary>
		/// Initializes a new instance of the <see cref="TagRoAccess{T}"/> class.
		/// </summary>
		/// <param name="tagName">Name of the tag.</param>
		public TagRoAccess(string tagName)
		{
			// The name is stored without checks.
			_tagName = tagName;
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <value>The value.</value>
		public T Value
		{
			// There is no setter, so scripts can only read. Each get is a fresh ReadTag call.
			get { return CSharpInvoker.ReadTag<T>(_tagName); }
		}
	}
}
