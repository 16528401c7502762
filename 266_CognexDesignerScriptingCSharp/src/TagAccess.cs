using Cognex.Designer.Core.Types;
using Cognex.Designer.Scripting.CSharp.Internal;

namespace Cognex.Designer.Scripting.CSharp
{
	/// <summary>
	/// Class TagAccess.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class TagAccess<T>
	{
		/// <summary>
		/// The tag name
		/// </summary>
		private readonly string _tagName;

		/// <summary>
		/// Initializes a new instance of the <see cref="TagAccess{T}"/> class.
		/// </summary>
		/// <param name="tagName">Name of the tag.</param>
		public TagAccess(string tagName)
		{
			// The name is stored without checks.
			_tagName = tagName;
		}

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		public T Value
		{
			// Nothing is cached here. Every get and set goes through CSharpInvoker with the stored
			// name.
			get { return CSharpInvoker.ReadTag<T>(_tagName); }
			set { CSharpInvoker.WriteTag<T>(_tagName, value); }
		}
	}
}
