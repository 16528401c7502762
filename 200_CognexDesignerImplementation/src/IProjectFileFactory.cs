/*
 * Contract for project files addressed by filename: open or create one with a password, read its
 * metadata, or check a password.
 */
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation.Project;

namespace Cognex.Designer.Implementation;

public interface IProjectFileFactory
{
	IProject Open(string filename, string password);

	IWriteableProject Create(string filename, string password);

	ProjectFileMetaData ReadMetaData(string filename);

	bool CheckPassword(string filename, string password);
}
