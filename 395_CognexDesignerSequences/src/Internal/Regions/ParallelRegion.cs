using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.Sequences.Internal.Regions
{
    /// <summary>
    /// Region whose blocks run side by side, each on its own thread; the region ends when all of
    /// them have ended, and fails when any of them failed.
    /// </summary>
    [Category("Structure")]
    [Ignore]
    [Managed]
    [DisplayName("Parallel Region")]
    public class ParallelRegion : ControlRegion
    {
        protected override void ExecuteBlocks(IEnumerable<IBlock> blocks)
        {
            var runnable = blocks.Where(b => b.Controller == this && b.Enabled).ToArray();
            var errors = new List<string>();
            Parallel.ForEach(runnable, block =>
            {
                string error = null;
                try
                {
                    SetLinkValues(block);
                    block.Execute();
                    if (block.Status != null && block.Status.Result == BlockResultStatus.Error)
                    {
                        error = "Block " + block.Handle.ShortName + " has exception: " + block.Status.ErrorMessage;
                    }
                }
                catch (Exception ex)
                {
                    error = "Block " + Handle.ShortName + ":" + block.Handle.ShortName + " has exception: " + ex.Message;
                }
                if (error != null)
                {
                    lock (errors)
                    {
                        errors.Add(error);
                    }
                }
            });
            if (errors.Count > 0)
            {
                throw new BlockExecutionException(string.Join(Environment.NewLine, errors));
            }
        }
    }
}
