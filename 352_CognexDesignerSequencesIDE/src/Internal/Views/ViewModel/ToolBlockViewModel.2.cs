/*
 * Base for tool block view models that gives every tool block the same icon and background color,
 * while derived classes pass their model straight through to BlockViewModel.
 */
using System.Windows.Media;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks.Tool;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.Internal.Executor;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Themes.DarkStyle;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Sequence;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
	public abstract class ToolBlockViewModel<TBlock> : BlockViewModel<TBlock> where TBlock : class, IBlock
	{
		protected ToolBlockViewModel(TBlock model) : base(model)
		{
		}

		public override ImageSource Icon
		{
			// The image is resolved in the assembly that defines BlockViewModel, not in the
			// derived type's assembly, so subclasses defined elsewhere load the same resource.
			get { return AssemblyResourceLoader.GetImage("Resources/ToolBlocks32x32.png", typeof(BlockViewModel<>).Assembly); }
		}

		public override Color BackgroundColor
		{
			get { return ColorConstants.ToolblockViewModelBackgroundColor; }
		}
	}
}
