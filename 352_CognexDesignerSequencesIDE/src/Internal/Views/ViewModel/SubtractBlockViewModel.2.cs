/*
 * Connects the subtract math block to the numeric logic block view model; the parameterless
 * constructor passes a null model, and all behavior comes from the base class.
 */
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Math;
using Cognex.Designer.Themes.DarkStyle;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
	[ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(SubtractBlockViewModel), typeof(SubtractBlock))]
	[System.Composition.Shared]
	public class SubtractBlockViewModel : NumericLogicBlockViewModel<SubtractBlock>
	{
		public SubtractBlockViewModel():this(null)
		{
            
		}
		public SubtractBlockViewModel(SubtractBlock model) : base(model)
		{
			
		}
	}
}
