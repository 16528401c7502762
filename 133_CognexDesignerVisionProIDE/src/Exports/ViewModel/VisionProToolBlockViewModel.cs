using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System.Composition;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
	#region [ Using ... ]

	#endregion

	/// <summary>
	///     Represents the <see cref="VisionProToolBlockViewModel"/> class.
	/// </summary>
	[ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(VisionProToolBlockViewModel), typeof(VisionProToolBlock))]
	[Shared]
	public class VisionProToolBlockViewModel : ToolBlockViewModel<VisionProToolBlock>
	{
	    #region [ Constructors ... ]

		/// <summary>
		///     The constructor of <see cref="VisionProToolBlockViewModel"/>.
		/// </summary>
		public VisionProToolBlockViewModel()
			: this(null)
		{

		}

        /// <summary>
        ///     The constructor of <see cref="VisionProToolBlockViewModel"/>.
        /// </summary>
        /// <param name="model">The model of sequence context.</param>
        public VisionProToolBlockViewModel(VisionProToolBlock model)
			: base(model)
		{

		}
		#endregion
	    
    }
}
