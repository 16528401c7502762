namespace Cognex.SupportUtility.Framework
{
    /// <summary>
    /// What an action is called, what it does, and which product it belongs to (the runner filters by it).
    /// </summary>
    public class ActionInfo
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public Category Category { get; set; }
    }
}
