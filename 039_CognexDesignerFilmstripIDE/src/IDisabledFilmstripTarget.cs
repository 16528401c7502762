namespace Cognex.Designer.Filmstrip.IDE
{
	/// <summary>
	/// Marks a document in which recording and playback are not allowed.
	/// </summary>
	public interface IDisabledFilmstripTarget
	{
	}
}
