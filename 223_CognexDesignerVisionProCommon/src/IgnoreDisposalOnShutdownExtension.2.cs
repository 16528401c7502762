namespace Cognex.Designer.VisionPro.Common
{
    using System.Composition;

    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.VisionPro.Interfaces;

    using Cognex.ServiceLocator;

    /// <summary>
    /// An extension that causes all <see cref="IDisposalIgnorer"/> blocks to perform no operation when their
    /// <see cref="IDisposalIgnorer.IgnoreDisposalRequests"/> method is called. This happens at model shutdown to
    /// prevent warnings if blocks are disposed after that.
    /// </summary>
    [Export(typeof(IDevExtension))]
    [Export(typeof(IDeployedExtension))]
    [Shared]
    public class IgnoreDisposalOnShutdownExtension : IDevExtension, IDeployedExtension
    {
        /// <summary>
        /// Recursive method that disables all <see cref="IDisposalIgnorer"/> blocks within the specified block container.
        /// </summary>
        /// <param name="container">The block container.</param>
        private static void IgnoreDisposalRequestsForBlocksInContainer(IBlockContainer container)
        {
            // A block that is itself an IDisposalIgnorer is handled as a whole and its children
            // are not visited; only plain containers are descended into.
            foreach (var block in container.Blocks)
            {
                var disposableIgnorer = block as IDisposalIgnorer;
                if (disposableIgnorer != null)
                {
                    disposableIgnorer.IgnoreDisposalRequests();
                }
                else if (block is IBlockContainer)
                {
                    // Recursion depth follows the nesting depth of containers in the model.
                    IgnoreDisposalRequestsForBlocksInContainer(block as IBlockContainer);
                }
            }
        }

        /// <summary>
        /// Called during model shut-down.
        /// </summary>
        public void PreShuttingDown()
        {
            // Turn off disposal of blocks that may be left by the wizards since their editors have no way to
            // ignore or catch/re-throw disposal exceptions and won't dispose when their ability to do so is no longer
            // present.
            foreach (var c in Locator.Current.GetInstance<SequenceService>().ChildComponents)
            {
                // Only top-level components that are block containers are walked; other child
                // components of the sequence service are skipped.
                if (c is IBlockContainer bc)
                {
                    IgnoreDisposalRequestsForBlocksInContainer(bc);
                }
            }
        }

        /// <summary>
        /// Not used.
        /// </summary>
        public void PostDisplayed()
        {
            // Not used.
        }

        /// <summary>
        /// Not used.
        /// </summary>
        public void PostLoaded()
        {
            // Not used.
        }

        /// <summary>
        /// Not used.
        /// </summary>
        public void PostServices()
        {
            // Not used.
        }

        /// <summary>
        /// Not used.
        /// </summary>
        public void PreDisplayed()
        {
            // Not used.
        }
    }
}
