using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.Data;
using System.Composition;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
	#region [ Using ... ]

	#endregion

	/// <summary>
	///     Represents the <see cref="SendDataBlockViewModel"/> class.
	/// </summary>
	[ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(SendDataBlockViewModel), typeof(SendDataBlock))]
	[Shared]
	public class SendDataBlockViewModel : CommunicationBlockViewModel<SendDataBlock>
	{
	    #region [ Constructors ... ]

		/// <summary>
		///     The constructor of <see cref="SendDataBlockViewModel"/>.
		/// </summary>
		public SendDataBlockViewModel()
			: this(null)
		{

		}

        /// <summary>
        ///     The constructor of <see cref="SendDataBlockViewModel"/>.
        /// </summary>
        /// <param name="model">The model of sequence context.</param>
        public SendDataBlockViewModel(SendDataBlock model)
			: base(model)
		{

		}
		#endregion
	    
    }
}
