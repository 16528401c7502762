using System;
using Cognex.Telvaren.UserInterface;

#pragma warning disable 1574
namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// A service provided by the standard system view or other views that exposes
	/// objects that implement <see cref="ITelvarenUIDocument"/>.
	/// </summary>
	public interface ITelvarenUIDocumentService
	{
		/// <summary>
		/// Allows the retrieval and creation of objects that provide special
		/// user interface features.
		/// </summary>
		ITelvarenUIDocument[] UIDocuments { get; set; }

		/// <summary>
		/// Raised when <see cref="ITelvarenUIDocument"/> objects are added or removed.
		/// </summary>
		event EventHandler UIDocumentsChanged;
	}
}
