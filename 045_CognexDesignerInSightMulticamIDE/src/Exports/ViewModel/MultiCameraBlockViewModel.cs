/*
 * Registers a shared view model for MultiCameraBlock in the sequence editor. All of its behaviour
 * comes from CameraBlockViewModel. The parameterless constructor passes null as the model.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System.Composition;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.ViewModel
{
	[Shared]
	[ExportAsBlockViewModel( typeof( IBlockViewModel ), typeof( MultiCameraBlockViewModel ), typeof( MultiCameraBlock ) )]
	public class MultiCameraBlockViewModel : CameraBlockViewModel<MultiCameraBlock>
	{
		public MultiCameraBlockViewModel() : this( null ) { }
		public MultiCameraBlockViewModel( MultiCameraBlock model ) : base( model ) { }
	}
}
