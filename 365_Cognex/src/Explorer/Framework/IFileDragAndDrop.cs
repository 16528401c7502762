 namespace Cognex.Explorer.Framework
{
	/// <summary>
	/// An interface to allow drag and drop file operations from source to target.
	/// </summary>
	public interface IFileDragAndDrop
	{
		/// <summary>
		/// CanDrop answers whether the drop is accepted, and DoDragDrop carries it out.
		/// </summary>
		bool CanDrop(SolmetorFileDataObject fileDataObject);
		void DoDragDrop(SolmetorFileDataObject fileDataObject);
	}
}
