using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.Data;
using System.Composition;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
	#region [ Using ... ]

	#endregion

	/// <summary>
	///     Represents the <see cref="EncodeBlockViewModel"/> class.
	/// </summary>
	[ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(EncodeBlockViewModel), typeof(EncodeBlock))]
	[Shared]
	public class EncodeBlockViewModel : CommunicationBlockViewModel<EncodeBlock>
	{
	    #region [ Constructors ... ]

		/// <summary>
		///     The constructor of <see cref="EncodeBlockViewModel"/>.
		/// </summary>
		public EncodeBlockViewModel()
			: this(null)
		{

		}

        /// <summary>
        ///     The constructor of <see cref="EncodeBlockViewModel"/>.
        /// </summary>
        /// <param name="model">The model of sequence context.</param>
        public EncodeBlockViewModel(EncodeBlock model)
			: base(model)
		{

		}
		#endregion
	    
    }
}
