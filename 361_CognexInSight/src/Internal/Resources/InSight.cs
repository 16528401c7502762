namespace Cognex.InSight.Internal.Resources
{
    /// <summary>
    /// The InSight texts as the internal classes name them (Resources.InSight.X); they are the
    /// entries of <see cref="Cognex.InSight.Resources.InSight"/>.
    /// </summary>
    internal class InSight : Cognex.InSight.Resources.InSight
    {
    }
}
