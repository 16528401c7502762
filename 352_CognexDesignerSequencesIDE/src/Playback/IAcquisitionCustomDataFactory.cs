/*
 * Creates custom data for an Acquisition, an untyped view model for an acquisition view model, and
 * a preview view model.
 */
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IAcquisitionCustomDataFactory
{
	object CreateViewModel(IAcquisitionViewModel acquisitionVM);

	IAcquisitionCustomData CreateData(Acquisition acquisition);

	IAcquisitionPreviewViewModel CreatePreviewViewModel();
}
