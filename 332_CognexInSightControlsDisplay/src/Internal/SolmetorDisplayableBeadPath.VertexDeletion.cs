using System.Collections.Generic;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.Internal
{
    public partial class SolmetorDisplayableBeadPath
    {
        /// <summary>
        /// Deletes the selected vertices (as far as the path keeps its least number of vertices)
        /// and clears the selection.
        /// </summary>
        private void DeleteSelectedVertices()
        {
            HashSet<int> selected = new HashSet<int>(EditData.SelectedVertices);
            IReadOnlyList<SolmetorGraphicBeadPath.Vertex> vertices = VertexList;
            Dictionary<SolmetorGraphicBeadPath.Vertex, int> indices = new Dictionary<SolmetorGraphicBeadPath.Vertex, int>();
            for (int i = 0; i < vertices.Count; i++)
            {
                indices[vertices[i]] = i;
            }
            DeleteVertices(v => selected.Contains(indices[v]));
            EditData.ClearSelectedVertices();
        }
    }
}
