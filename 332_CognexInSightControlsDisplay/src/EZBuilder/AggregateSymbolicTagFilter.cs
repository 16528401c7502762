/*
 * Combines the OPC, EasyView and FFP tag filters: a tag counts as exposed to an area or tool when
 * any one of them exposes it.
 */
using System.Linq;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class AggregateSymbolicTagFilter : BaseSymbolicTagFilter
    {
        private readonly BaseSymbolicTagFilter[] mFilters;

        public AggregateSymbolicTagFilter(EasyBuilderSystem system)
            : base(system)
        {
            mFilters = new BaseSymbolicTagFilter[]
            {
                new OpcSymbolicTagFilter(system),
                new EasyViewSymbolicTagFilter(system),
                new FfpSymbolicTagFilter(system)
            };
        }

        /// <summary>
        /// A graphics cell tagged EZViewOnly fails the OPC and FFP checks yet passes EasyView, so
        /// it is exposed here; a MathOnly tag fails all three.
        /// </summary>
        public override bool IsTagExposedToArea(Cognex.InSight.SolmetorSymbolicTag tag)
        {
            return mFilters.Any(f => f.IsTagExposedToArea(tag));
        }

        /// <summary>
        /// With a null tool every member filter returns false, so this does too.
        /// </summary>
        public override bool IsTagExposedToTool(EasyBuilderTool tool, Cognex.InSight.SolmetorSymbolicTag tag)
        {
            return mFilters.Any(f => f.IsTagExposedToTool(tool, tag));
        }
    }
}
