using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Cognex.Designer.Spreadsheet.ViDi.PropertySheet
{
    /// <summary>
    /// What a camera's deep-learning tool cell reports about itself (read from the cell's resource node): the
    /// workspace and stream it runs, its region's size and the fixtures its views are placed at.
    /// </summary>
    public class ViDiTool
    {
        public string WorkspaceName { get; set; }
        public bool IsUsingDefaultWorkspace { get; set; }
        public string StreamName { get; set; }
        public double RoiWidth { get; set; }
        public double RoiHeight { get; set; }
        public List<ViDiToolFixture> Fixtures { get; set; }
    }

    /// <summary>One fixture of the tool: a position, an angle (radians) and a scale.</summary>
    public class ViDiToolFixture
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Angle { get; set; }
        public double Scale { get; set; } = 1.0;

        /// <summary>The fixture as a matrix: rotation by Angle and scaling by Scale, then translation to (X, Y).</summary>
        public Matrix GetPose()
        {
            double c = Scale * Math.Cos(Angle), s = Scale * Math.Sin(Angle);
            return new Matrix(c, s, -s, c, X, Y);
        }
    }
}
