/*
 * Exports a shared view model for the XOR boolean block, with all behaviour coming from
 * BooleanLogicBlockViewModel.
 */
using System;
using System.Composition;

using Cognex.Designer.Sequences.Internal.Blocks.Composites;
using Cognex.Designer.Sequences.Internal.TreeGrid;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(XORBlockViewModel), typeof(Blocks.Logic.Boolean.XORBlock))]
    public class XORBlockViewModel : BooleanLogicBlockViewModel<Blocks.Logic.Boolean.XORBlock>
    {

        /// <summary>
        /// Chains with a null model, so the base gets no block.
        /// </summary>
        public XORBlockViewModel()
            : this(null)
        {
        }

        public XORBlockViewModel(Blocks.Logic.Boolean.XORBlock model) : base(model) { }
    }
}
