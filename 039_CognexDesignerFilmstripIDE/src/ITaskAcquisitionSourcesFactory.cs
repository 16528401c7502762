/*
 * Contract with one method that builds the IAcquisitionSources for a given Task.
 */
using Cognex.Designer.Sequences.Internal;
using Cognex.Filmstrip;

namespace Cognex.Designer.Filmstrip.IDE
{
	public interface ITaskAcquisitionSourcesFactory
	{
		IAcquisitionSources Create(Task task);
	}
}
