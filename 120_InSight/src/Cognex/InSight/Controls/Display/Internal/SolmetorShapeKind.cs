namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Specifies the kind of Shape contained by SolmetorShape.
    /// </summary>
    public enum SolmetorShapeKind {

        /// <summary>
        /// Ellipse or circle
        /// </summary>
        Ellipse = 0,

        /// <summary>
        /// Rectangle or square
        /// </summary>
        Rectangle = 4,
        
        /// <summary>
        /// Hexagon
        /// </summary>
        Hexagon = 6,
        
        /// <summary>
        /// Octagon
        /// </summary>
        Octagon = 8,
    }
}
