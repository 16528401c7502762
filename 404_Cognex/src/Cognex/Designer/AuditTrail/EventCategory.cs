namespace Cognex.Designer.AuditTrail
{
    /// <summary>
    /// The action an audit record is filed under, where no tag or object names it.
    /// </summary>
    public static class EventCategory
    {
        public const string General = "General";
    }
}
