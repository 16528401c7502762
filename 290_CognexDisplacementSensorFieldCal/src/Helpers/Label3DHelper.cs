using Cognex.VisionPro3D;
using System.Collections.Generic;
namespace Cognex.DisplacementSensorFieldCalibrator.Helpers
{
    /// <summary>
    /// Builds dot-matrix number graphics used to label subobjects in the 3D calibration view.
    /// </summary>
    public static class Label3DHelper
    {
        /// <summary>
        /// Create label 3D graphic for displaying
        /// </summary>
        /// <param name="subobjectLabels">subobjectLabels[i] = {number, {x, y, z}, is3pmModel, size }. Numbers are displayed in graphic at location (x, y, z), scaled by size</param>
        public static List<Cog3DGeometryGraphicBase> GetLabelGraphics(List<System.Tuple<int, List<double>, bool, double>> subobjectLabels)
        {
            var labelGraphics = new List<Cog3DGeometryGraphicBase>();
            // A null list throws; an empty list gives an empty result.
            foreach (var label in subobjectLabels)
            {
                // Scale is stepped from size: above 11 gives 8, 10 through 11 gives 4, otherwise
                // 3. For example, size 10.5 gives 4.
                double scale = 3;
                if (label.Item4 > 11)
                {
                    scale = 8;
                }
                else if (label.Item4 >= 10)
                {
                    scale = 4;
                }
                // Item2 must hold at least three values (x, y, z), or indexing throws.
                labelGraphics.AddRange(DotMatrix57.GetNumberGraphics(label.Item1.ToString(),
                    new Cog3DVect3(label.Item2[0], label.Item2[1], label.Item2[2]),
                    scale, label.Item3));
            }
            return labelGraphics;
        }
    }
}
