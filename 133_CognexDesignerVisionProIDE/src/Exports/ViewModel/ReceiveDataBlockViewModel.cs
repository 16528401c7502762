using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.Data;
using System.Composition;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
	#region [ Using ... ]

	#endregion

	/// <summary>
	///     Represents the <see cref="ReceiveDataBlockViewModel"/> class.
	/// </summary>
	[ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(ReceiveDataBlockViewModel), typeof(ReceiveDataBlock))]
	[Shared]
	public class ReceiveDataBlockViewModel : CommunicationBlockViewModel<ReceiveDataBlock>
	{
	    #region [ Constructors ... ]

		/// <summary>
		///     The constructor of <see cref="ReceiveDataBlockViewModel"/>.
		/// </summary>
		public ReceiveDataBlockViewModel()
			: this(null)
		{

		}

        /// <summary>
        ///     The constructor of <see cref="ReceiveDataBlockViewModel"/>.
        /// </summary>
        /// <param name="model">The model of sequence context.</param>
        public ReceiveDataBlockViewModel(ReceiveDataBlock model)
			: base(model)
		{

		}
		#endregion
	    
    }
}
