using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using System.Composition;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
	#region [ Using ... ]

	#endregion

	/// <summary>
	///     Represents the <see cref="RecorderBlockViewModel"/> class.
	/// </summary>
	[ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(RecorderBlockViewModel), typeof(RecorderBlock))]
	[Shared]
	public class RecorderBlockViewModel : DataStorageBlockViewModel<RecorderBlock>
	{
	    #region [ Constructors ... ]

		/// <summary>
		///     The constructor of <see cref="RecorderBlockViewModel"/>.
		/// </summary>
		public RecorderBlockViewModel()
			: this(null)
		{

		}

        /// <summary>
        ///     The constructor of <see cref="RecorderBlockViewModel"/>.
        /// </summary>
        /// <param name="model">The model of sequence context.</param>
        public RecorderBlockViewModel(RecorderBlock model)
			: base(model)
		{

		}
		#endregion
	    
    }
}
