/*
 * Extra acquisition data that can be copied into a directory, deleted, and listed by file name,
 * with property change notification.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IAcquisitionCustomData : INotifyPropertyChanged
{
	void CopyToDirectory(string directory);

	void Delete();

	IEnumerable<string> GetFileNames();
}
