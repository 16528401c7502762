using System;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.EZBuilderView.Tools
{
    // Moved here from DiffMatchAndLogicTools.cs so that the composite region pages build without the logic tool.
    /// <summary>
    /// Reports the shape type and index of a subregion added to a composite region.
    /// </summary>
    public class SubregionInsertedEventArgs : EventArgs
    {
        public SolmetorCompositeShapeType Type { get; private set; }

        public int Index { get; private set; }

        public SubregionInsertedEventArgs(SolmetorCompositeShapeType type, int index)
        {
            Type = type;
            Index = index;
        }
    }
}
