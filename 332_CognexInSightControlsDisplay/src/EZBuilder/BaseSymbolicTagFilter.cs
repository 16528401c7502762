/*
 * Holds the shared system for the concrete symbolic-tag filters, which each decide area and tool
 * exposure and use the helpers here to look up a cell or test the cell's easy tags against marker
 * names.
 */
using System;
using System.Linq;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal abstract class BaseSymbolicTagFilter
    {
        private readonly EasyBuilderSystem mSystem;

        public BaseSymbolicTagFilter(EasyBuilderSystem system)
        {
            mSystem = system;
        }

        public abstract bool IsTagExposedToArea(SolmetorSymbolicTag tag);

        public abstract bool IsTagExposedToTool(EasyBuilderTool tool, SolmetorSymbolicTag tag);

        protected SolmetorCell GetCell(SolmetorCellLocation location)
        {
            return mSystem.GetCell(location);
        }

        /// <summary>
        /// Returns false when the location has no easy tag or none of the given markers is in its
        /// list, so an empty tagList always gives false.
        /// </summary>
        protected bool IsEasyTagAny(SolmetorCellLocation location, params string[] tagList)
        {
            var easyTag = mSystem.GetEasyTag(location);
            if (easyTag == null)
            {
                return false;
            }

            var tags = easyTag.GetList();
            return tagList.Any(tags.Contains);
        }

    }
}
