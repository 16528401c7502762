using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.GraphicsConsolidation;
using Cognex.Designer.VisionPro.Internal.Blocks.GraphicsConsolidation;
using System.Composition;
    
using System.ComponentModel;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.IDE.Internal;
using System.Windows;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
	#region [ Using ... ]

	#endregion

	/// <summary>
	///     Represents the <see cref="MergeGraphicsBlockViewModel"/> class.
	/// </summary>
	[ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(MergeGraphicsBlockViewModel), typeof(MergeGraphicsBlock))]
	[Shared]
	public class MergeGraphicsBlockViewModel : ToolBlockViewModel<MergeGraphicsBlock>
	{
		#region [ Properties ... ]

		/// <summary>
		///     Gets the icon of block.
		/// </summary>
		public override System.Windows.Media.ImageSource Icon => AssemblyResourceLoader.GetImage("Resources/Block48_CogDisplay.png", typeof(ToolBlockViewModel<>).Assembly);

        #endregion

		#region [ Constructors ... ]

		/// <summary>
		///     The constructor of <see cref="MergeGraphicsBlockViewModel"/>.
		/// </summary>
		public MergeGraphicsBlockViewModel()
			: this(null)
		{

		}

        /// <summary>
        ///     The constructor of <see cref="MergeGraphicsBlockViewModel"/>.
        /// </summary>
        /// <param name="model">The model of sequence context.</param>
        public MergeGraphicsBlockViewModel(MergeGraphicsBlock model)
			: base(model)
		{

		}
		#endregion
	    
    }
}
