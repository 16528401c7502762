namespace Cognex.Designer.Controller.Utilities
{
    /// <summary>
    /// The base of the IDE host's target service (part 067's TargetService; its namespace is part 035's). No part holds it and no
    /// caller uses a member of it, so it declares none.
    /// </summary>
    public class ManagedTargets
    {
    }
}
