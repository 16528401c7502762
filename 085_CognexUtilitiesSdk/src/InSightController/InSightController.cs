namespace Cognex.Utilities.Sdk.InSightController
{
    /// <summary>
    /// A controller device of the utilities SDK. Only its user classes are needed so far.
    /// </summary>
    public class InSightController
    {
        /// <summary>
        /// Access a user has on the controller, from the most to the least (the order the launcher SDK's
        /// controller gives it; a user's access level is this value as an int).
        /// </summary>
        public enum UserClass
        {
            Full,
            Protected,
            Locked,
            None
        }
    }
}
