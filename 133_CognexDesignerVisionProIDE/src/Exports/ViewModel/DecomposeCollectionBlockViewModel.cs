using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.Collection;
using System.Composition;
using Cognex.Designer.VisionPro.Internal.Blocks.Collection;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
	#region [ Using ... ]

	#endregion

	/// <summary>
	///     Represents the <see cref="DecomposeCollectionBlockViewModel"/> class.
	/// </summary>
	[ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(DecomposeCollectionBlockViewModel), typeof(DecomposeCollectionBlock))]
	[Shared]
	public class DecomposeCollectionBlockViewModel : DataManipulationBlockViewModel<DecomposeCollectionBlock>
	{
	    #region [ Constructors ... ]

		/// <summary>
		///     The constructor of <see cref="DecomposeCollectionBlockViewModel"/>.
		/// </summary>
		public DecomposeCollectionBlockViewModel()
			: this(null)
		{

		}

        /// <summary>
        ///     The constructor of <see cref="DecomposeCollectionBlockViewModel"/>.
        /// </summary>
        /// <param name="model">The model of sequence context.</param>
        public DecomposeCollectionBlockViewModel(DecomposeCollectionBlock model)
			: base(model)
		{

		}
		#endregion
	    
    }
}
