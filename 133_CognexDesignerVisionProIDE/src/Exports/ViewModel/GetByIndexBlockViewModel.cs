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
	///     Represents the <see cref="GetByIndexBlockViewModel"/> class.
	/// </summary>
	[ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(GetByIndexBlockViewModel), typeof(GetByIndexBlock))]
	[Shared]
	public class GetByIndexBlockViewModel : DataManipulationBlockViewModel<GetByIndexBlock>
	{
	    #region [ Constructors ... ]

		/// <summary>
		///     The constructor of <see cref="GetByIndexBlockViewModel"/>.
		/// </summary>
		public GetByIndexBlockViewModel()
			: this(null)
		{

		}

        /// <summary>
        ///     The constructor of <see cref="GetByIndexBlockViewModel"/>.
        /// </summary>
        /// <param name="model">The model of sequence context.</param>
        public GetByIndexBlockViewModel(GetByIndexBlock model)
			: base(model)
		{

		}
		#endregion
	    
    }
}
