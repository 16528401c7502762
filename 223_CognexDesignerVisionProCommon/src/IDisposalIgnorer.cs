namespace Cognex.Designer.VisionPro.Common
{
	/// <summary>
	/// Implemented by objects whose image and graphic data must stay usable after other holders ask
	/// for it to be released.
	/// </summary>
	public interface IDisposalIgnorer
	{
		/// <summary>
		/// Makes the object ignore image and graphic data disposal requests
		/// </summary>
		void IgnoreDisposalRequests();
	}
}
