using System;
using Cognex.Filmstrip;

namespace Cognex.Designer.Filmstrip.IDE
{
	/// <summary>
	/// Imports recorded filmstrip data from a zip archive, raising Importing and Imported events.
	/// </summary>
	public interface IFilmstripImporter
	{
		event EventHandler Importing;

		event EventHandler Imported;

		/// <summary>
		/// Extracts zipPath into tempDirectory and returns the files found there.
		/// </summary>
		string[] Import(string zipPath, string tempDirectory);

		INotifyValue<bool> CanImport { get; }
	}
}
