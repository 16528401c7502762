namespace Cognex.Designer.Sequences.Internal.Regions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Cognex.Designer.Core;

    /// <summary>
    /// Region that only groups blocks: its blocks run once, one after the other in the order the
    /// region holds them; the region stops and fails at the first block that fails.
    /// (Part 352's GroupRegionViewModel shows it; no part held it.)
    /// </summary>
    [Category("Structure")]
    [Core.Internal.Attributes.Ignore]
    [Core.Internal.Attributes.Managed]
    [DisplayName("Group Region")]
    public class GroupRegion : ControlRegion
    {
        protected override void ExecuteBlocks(IEnumerable<IBlock> blocks)
        {
            foreach (var block in blocks.Where(b => b.Controller == this && b.Enabled).ToArray())
            {
                this.SetLinkValues(block);
                string error = null;
                try
                {
                    block.Execute();
                }
                catch (Exception ex)
                {
                    error = "Block " + this.Handle.ShortName + ":" + block.Handle.ShortName + " has exception: " + ex.Message;
                }

                if (error == null && block.Status != null && block.Status.Result == BlockResultStatus.Error)
                {
                    error = "Block " + block.Handle.ShortName + " has exception: " + block.Status.ErrorMessage;
                }

                if (error != null)
                {
                    throw new BlockExecutionException(error);
                }
            }
        }
    }
}
