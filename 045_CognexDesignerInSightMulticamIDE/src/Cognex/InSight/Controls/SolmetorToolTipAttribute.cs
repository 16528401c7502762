namespace Cognex.InSight.Controls
{
    /// <summary>
    /// Names the tool tip of an action property: the key of the text in the resources of TargetType.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Property, AllowMultiple = false)]
    public sealed class SolmetorToolTipAttribute : global::System.Attribute
    {
        public string DefaultToolTipKey { get; set; }

        public global::System.Type TargetType { get; set; }
    }
}
