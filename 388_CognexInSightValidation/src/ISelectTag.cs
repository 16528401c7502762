namespace Cognex.InSight.Validation
{
    /// <summary>
    /// A setup or test action control whose tag list the wizard sets: the symbolic tags the user may
    /// pick from.
    /// </summary>
    public interface ISelectTag
    {
        Cognex.InSight.SolmetorSymbolicTagCollection Tags { get; set; }
    }
}
