/*
 * Holds distance and angle limits as plain public fields, with no defaults or checks.
 */
namespace Cognex.InSight.Controls.Display.Internal
{    
    internal class LineSettings
    {        
        public double AverageDistance;
        public int MinDistance;
        public int MaxDistance;
        public double MaximumAngleBetweenLines;
        public double MaxDistanceAway;
    }    
}
