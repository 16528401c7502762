namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.ProxyTypes
{
	/// <summary>
	/// Stands for a JavaScript promise in code completion: a function that runs in another zone than the script is
	/// described as returning one. Only the type's name is read (scripts never get an instance of it from .NET).
	/// </summary>
	public sealed class Promise
	{
		private Promise()
		{
		}
	}
}
