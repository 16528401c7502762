/*
 * Exposes the edited Sequence model and accepts notice of display elements that were added and
 * removed.
 */
using Cognex.Designer.Sequences.Internal;
using System.Collections;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;

public interface ITaskViewModel
{
	Sequence Model { get; }

	void NotifyDisplayElementsChanged(IList newElements, IList removedElements);
}
