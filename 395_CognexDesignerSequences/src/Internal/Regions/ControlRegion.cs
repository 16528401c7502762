using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.Internal.Regions
{
    /// <summary>
    /// A rectangle of the sequence canvas that takes over the blocks placed inside it: the
    /// sequence leaves those blocks to the region, which runs them its own way.
    /// </summary>
    public abstract class ControlRegion : Block, IControlRegion
    {
        private readonly List<IBlock> _blocks = new List<IBlock>();

        [Saved]
        public double Width { get; set; }

        [Saved]
        public double Height { get; set; }

        public IEnumerable<IBlock> Blocks
        {
            get
            {
                lock (_blocks)
                {
                    return _blocks.ToArray();
                }
            }
        }

        public void AddBlock(IBlock block)
        {
            lock (_blocks)
            {
                if (!_blocks.Contains(block))
                {
                    _blocks.Add(block);
                }
            }
            block.Controller = this;
        }

        public void RemoveBlock(IBlock block)
        {
            lock (_blocks)
            {
                _blocks.Remove(block);
            }
            if (block.Controller == this)
            {
                block.Controller = null;
            }
        }

        public void Clear()
        {
            foreach (var block in Blocks)
            {
                RemoveBlock(block);
            }
        }

        /// <summary>
        /// The region spans OffsetX..OffsetX+Width and OffsetY..OffsetY+Height, edges included.
        /// </summary>
        public bool Contains(double x, double y)
        {
            return x >= OffsetX && x <= OffsetX + Width && y >= OffsetY && y <= OffsetY + Height;
        }

        protected override void ExecuteSequence()
        {
            ExecuteBlocks(Blocks);
        }

        protected abstract void ExecuteBlocks(IEnumerable<IBlock> blocks);

        /// <summary>
        /// Copies the values of the links that end at the block, from the sequence that holds
        /// this region.
        /// </summary>
        protected void SetLinkValues(IBlock block)
        {
            (((IProjectComponent)this).Parent as Sequence)?.CopyLinkValues(block);
        }
    }
}
